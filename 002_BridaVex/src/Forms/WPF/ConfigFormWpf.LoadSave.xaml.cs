/*
 * Builds the settings window, fills its controls from the config once the window is shown, and
 * writes them back when Apply is clicked. The constructor registers the key filter controls by
 * name, creates the spinner storyboards and the check-box item templates, and leaves the loading
 * to LoadForm on Loaded. LoadForm first collects the named input controls into _elementCache.
 * Apply_Click then walks that cache and saves each control under its own name, converting values
 * by control type. Before it overwrites the stored entries, Apply_Click compares a few of them
 * with the current choices, and it uses those comparisons after closing to decide whether to
 * reload the key file or reset the profile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BridaVex.Forms.WPF.Controls;
using BridaVex.keyStrokes;
using BridaVex.setup;

namespace BridaVex.Forms.WPF
{
    /// <summary>
    /// The settings window's state, its start (constructor and load chain) and its save.
    /// </summary>
    public partial class ConfigFormWpf : Window
    {
        private readonly ConfigValues _comboList = new ConfigValues();
        /// <summary>
        /// Maps control names to controls. It is replaced in LoadForm and read by Apply_Click, and
        /// when two controls share a name, the first one found is kept.
        /// </summary>
        private Dictionary<string, FrameworkElement> _elementCache = new Dictionary<string, FrameworkElement>();
        /// <summary>
        /// Set by the BmsVersion combo handler and compared with the stored BmsVersion both in the
        /// warning check and on Apply.
        /// </summary>
        private string _selectedVersion;
        private string _version;
        private string _phraseDuration;
        private string _callSign;
        private string _pilotName;
        private string _selectedKeyFile;
        private bool _isVlcInstalled;
        private bool _isBmsManualReady;
        /// <summary>
        /// Set by CheckRegKey when the tier rises from below Special to Special or Pro. While it is
        /// true, Apply leaves the red side entries unsaved.
        /// </summary>
        private bool _isPrivateSet;
        private bool _restartRequired;
        private bool _isLoadingTheaterRedSideSettings;
        private bool _reloadKeyFile;
        private bool _useFreeSpeech;
        private bool _restrictToCallSign;
        private bool _fvUseCallSign;
        private bool _fvMustSayCallSign;
        private bool _isAppLoaded;
        /// <summary>
        /// Forces the 3D phrase scroll time to be written on Apply even when the chosen value
        /// equals the saved one.
        /// </summary>
        private bool _phraseDurationChanged;
        private bool isUpdatingCountries;
        private int _musicPlaylistPreset;
        private int _musicFolderPreset;
        private readonly Dictionary<int, string> _youtubeLinks = new Dictionary<int, string>();
        /// <summary>
        /// Saved only when it holds at least one entry, under a key suffixed with the current
        /// theater.
        /// </summary>
        private readonly List<TheaterCountryItem> TheaterCountries = new List<TheaterCountryItem>();
        /// <summary>
        /// Parsed once from the default options by splitting on '|' and dropping empty parts, so
        /// "A|B||C" gives three items. Every item starts editable.
        /// </summary>
        private readonly List<GroundThreatTypeItem> GroundThreatTypes =
            DefaultConfigurationJson.ConfigOptions["groundThreatTypes"].ToString()
                .Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(name => new GroundThreatTypeItem { Name = name })
                .ToList();

        /// <summary>
        /// Controls saved on their own (key file, music preset arrays) or kept elsewhere (the
        /// licence fields, in the registry).
        /// </summary>
        private static readonly string[] NotSavedByName =
            { "keyFileList", "MusicFolder", "MusicPlaylistFile", "productID", "registrationCode" };

        public ConfigFormWpf()
        {
            InitializeComponent();

            // The layout is built in code, so the names that FindName looks up are registered here.
            NameScope.SetNameScope(this, new NameScope());
            // Each FrameworkElement in every StackPanel row of keyFilters_GR is registered, so
            // SaveKeyFiltersToCfg can find FilterKey_0, FilterKeyCb_0 and FilterMod_0 through
            // FindName.
            foreach (var row in keyFilters_GR.Children.OfType<StackPanel>())
                foreach (var element in row.Children.OfType<FrameworkElement>())
                    RegisterName(element.Name, element);

            // BuildIndexBtn_OnClick fetches the first storyboard again by this resource key.
            Resources["SpinnerRotateAnimation"] = SpinnerStoryboard(SpinnerImage);
            Resources["SpinnerRotateThrAnimation"] = SpinnerStoryboard(SpinnerImageThr);

            // Only the ground threat template binds IsEnabled to CanEdit, so a non-editable threat
            // type cannot be unticked by the user.
            theaterCountriesItems.ItemTemplate = CheckItemTemplate(TheaterCountry_Changed, false);
            groundThreatTypesItems.ItemTemplate = CheckItemTemplate(GroundThreatType_Changed, true);
            groundThreatTypesItems.ItemsSource = GroundThreatTypes;

            // The control values exist in the visual tree only once the window is shown.
            Loaded += (s, e) => LoadForm();
        }

        private void LoadForm()
        {
            // The cache is built before anything reads it. The walk also selects each tab in turn
            // so that its content enters the visual tree.
            _elementCache = CollectAllNamedElements(this);
            LoadSavedValuesForAllElements();
            LoadDefaults();
            OK_init();
            PopulateBmsVersionComboBox();
            PopulateKeyFileComboBox();
            PopulateFilterComboBox();
            LoadTheaterCountries();
            LoadSavedGroundThreatTypes();
            UpdateGroundThreatTypesButtonText();
            InitializeDayNightControls();
            CheckSupportedTheater();
            SetFvMustSayState();
            SetVlcDownloadBtnState();
            SetBmsManual();
            SetPressKeyStyle();
            CheckBmsFull();
            SetInternalMapTypeComboState();

            // The vocal options as saved: a change from these asks for a restart.
            _useFreeSpeech = UseFreeSpeech.IsChecked == true;
            _restrictToCallSign = RestrictToCallSign.IsChecked == true;
            _fvUseCallSign = FvUseCallSign.IsChecked == true;
            _fvMustSayCallSign = FvMustSayCallSign.IsChecked == true;
            ShowRestartDueToVocalChanges();
            UpdateBmsVersionWarning();
            ShowHideRestart();

            // These flags are set only after every loader above has run, so they stay false for
            // the whole load chain.
            _isAppLoaded = true;
            RotaryKnob.IsAppLoaded = true;
            ToggleSwitch.IsAppLoaded = true;
            Switch3Pos.IsAppLoaded = true;
        }

        /// <summary>A storyboard that turns the spinner image round once a second, for ever.</summary>
        private static Storyboard SpinnerStoryboard(UIElement spinner)
        {
            // One turn is 0 to 360 degrees in one second, and RepeatBehavior.Forever keeps it
            // going until Stop is called.
            var turn = new DoubleAnimation(0, 360, new Duration(TimeSpan.FromSeconds(1)))
            {
                RepeatBehavior = RepeatBehavior.Forever
            };
            Storyboard.SetTarget(turn, spinner);
            // The path resolves to RenderTransform then RotateTransform.Angle, so the target image
            // needs a RotateTransform as its RenderTransform for the storyboard to begin.
            Storyboard.SetTargetProperty(turn,
                new PropertyPath("(0).(1)", RenderTransformProperty, RotateTransform.AngleProperty));
            var storyboard = new Storyboard();
            storyboard.Children.Add(turn);
            return storyboard;
        }

        /// <summary>
        /// One check box per popup item, bound to its Name and IsSelected; each tick runs the handler.
        /// </summary>
        private static DataTemplate CheckItemTemplate(RoutedEventHandler changed, bool bindCanEdit)
        {
            var box = new FrameworkElementFactory(typeof(CheckBox));
            box.SetBinding(ContentControl.ContentProperty, new Binding("Name"));
            // TwoWay means a tick writes IsSelected straight back to the bound item, and the save
            // code reads those items.
            box.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsSelected") { Mode = BindingMode.TwoWay });
            if (bindCanEdit)
                box.SetBinding(IsEnabledProperty, new Binding("CanEdit"));
            // Both events share one handler, so ticking and unticking both refresh the summary.
            box.AddHandler(ToggleButton.CheckedEvent, changed);
            box.AddHandler(ToggleButton.UncheckedEvent, changed);
            return new DataTemplate { VisualTree = box };
        }

        private static bool IsInputElement(FrameworkElement element)
        {
            // CMDS and MfdControl are not in this list. The collectors add them by type name, and
            // Apply saves them under several derived keys.
            return element is CheckBox || element is ComboBox || element is TextBox || element is Slider ||
                   element is RotaryKnob || element is ToggleSwitch || element is Switch3Pos;
        }

        /// <summary>
        /// Saves every named control to the config by its name (the counterpart of
        /// LoadSavedValuesForAllElements), then closes and applies the side effects.
        /// </summary>
        private void Apply_Click(object sender, RoutedEventArgs e)
        {
            // With key directory "dir\" and selection "Foo", this gives "dir\Foo.key". A change in
            // either the version or this path makes the key file reload after closing.
            string keyFile = $"{Globals.FalconKeyDir}{_selectedKeyFile}.key";
            if (_selectedVersion != ConfigFile.GetEntry("BmsVersion") || keyFile != ConfigFile.GetEntry("KeyFile"))
                _reloadKeyFile = true;
            // Taken before the save below overwrites the stored values.
            bool chFree = ConfigFile.IsTrue("UseFreeSpeech") != (UseFreeSpeech.IsChecked == true);
            bool chAuto = ConfigFile.IsTrue("RestrictToCallSign") != (RestrictToCallSign.IsChecked == true);
            bool chBriefing = ConfigFile.IsTrue("briefingHtml") != (briefingHtml.IsChecked == true);
            // Red side options are saved only for the Special and Pro tiers whose values were loaded.
            bool savePrivate = (Globals.LicenseType == Licensing.LicenseType.Special ||
                                Globals.LicenseType == Licensing.LicenseType.Pro) && !_isPrivateSet;

            ConfigFile.AddEntry("BmsVersion", _selectedVersion);
            ConfigFile.AddEntry("ConfigVersion", _version);
            ConfigFile.AddEntry("KeyFile", keyFile);

            // Names starting with PART_ are skipped along with the listed names, and red side
            // settings are skipped unless savePrivate is true.
            foreach (var pair in _elementCache)
            {
                string name = pair.Key;
                if (name.StartsWith("PART_") || NotSavedByName.Contains(name) ||
                    (!savePrivate && ConfigFile.IsTheaterRedSideSetting(name)))
                    continue;

                switch (pair.Value)
                {
                    case CheckBox checkBox:
                        ConfigFile.AddEntry(name, (checkBox.IsChecked == true).ToString());
                        break;
                    case ToggleSwitch toggleSwitch:
                        ConfigFile.AddEntry(name, toggleSwitch.IsChecked.ToString());
                        break;
                    case RotaryKnob knob:
                        // The inverse of the offsets applied on load.
                        int offset = name == "IdleRpm" ? 20 : name == "nightEnd" ? 4 : name == "nightStart" ? 16 : 0;
                        // For example, IdleRpm at knob value 5 is stored as "25".
                        ConfigFile.AddEntry(name, (knob.Value + offset).ToString());
                        break;
                    case Switch3Pos switch3Pos:
                        // The stored value is one higher than the switch position, so position 0
                        // is saved as "1".
                        ConfigFile.AddEntry(name, (switch3Pos.Value + 1).ToString());
                        break;
                    case TextBox textBox:
                        ConfigFile.AddEntry(name, textBox.Text);
                        break;
                    case ComboBox comboBox:
                        // With no selection, nothing is written and the earlier stored entry stays
                        // as it was.
                        if (comboBox.SelectedItem != null)
                            ConfigFile.AddEntry(name, comboBox.SelectedItem.ToString());
                        break;
                    case Slider slider:
                        ConfigFile.AddEntry(name, slider.Value.ToString());
                        break;
                    case CMDS cmds:
                        // Any name not starting with "flare" is treated as chaff, and the last
                        // character is the slot index. For example, "flare3" writes
                        // cmdsFlareBurstQty3, cmdsFlareBurstIntv3, cmdsFlareSalvoQty3 and
                        // cmdsFlareSalvoIntv3.
                        string baseKey = name.StartsWith("flare") ? "cmdsFlare" : "cmdsChaff";
                        string index = name.Substring(name.Length - 1);
                        ConfigFile.AddEntry($"{baseKey}BurstQty{index}", cmds.BQValue);
                        ConfigFile.AddEntry($"{baseKey}BurstIntv{index}", cmds.BIValue);
                        ConfigFile.AddEntry($"{baseKey}SalvoQty{index}", cmds.SQValue);
                        ConfigFile.AddEntry($"{baseKey}SalvoIntv{index}", cmds.SIValue);
                        break;
                    case MfdControl mfd:
                        // The first four characters are dropped, so a control named abcdNav writes
                        // NavLeftOsb12 and the related keys.
                        string mfdName = name.Substring(4);
                        ConfigFile.AddEntry(mfdName + "LeftOsb12", Convert.ToString(mfd.LeftOsb12.SelectedItem));
                        ConfigFile.AddEntry(mfdName + "LeftOsb13", Convert.ToString(mfd.LeftOsb13.SelectedItem));
                        ConfigFile.AddEntry(mfdName + "LeftOsb14", Convert.ToString(mfd.LeftOsb14.SelectedItem));
                        ConfigFile.AddEntry(mfdName + "RightOsb12", Convert.ToString(mfd.RightOsb12.SelectedItem));
                        ConfigFile.AddEntry(mfdName + "RightOsb13", Convert.ToString(mfd.RightOsb13.SelectedItem));
                        ConfigFile.AddEntry(mfdName + "RightOsb14", Convert.ToString(mfd.RightOsb14.SelectedItem));
                        // Slot 14 is the fallback when neither the 12 nor the 13 flag is set.
                        ConfigFile.AddEntry(mfdName + "LeftSelected",
                            mfd.IsLeftPrimary12 ? "12" : mfd.IsLeftPrimary13 ? "13" : "14");
                        ConfigFile.AddEntry(mfdName + "RightSelected",
                            mfd.IsRightPrimary12 ? "12" : mfd.IsRightPrimary13 ? "13" : "14");
                        break;
                }
            }

            SaveKeyFiltersToCfg();
            SaveMusicData();
            // Joined with '|', the same separator the default list is split on. When nothing is
            // selected, an empty string is written.
            ConfigFile.AddEntry("groundThreatTypes",
                string.Join("|", GroundThreatTypes.Where(x => x.IsSelected).Select(x => x.Name)));
            if (TheaterCountries.Count > 0)
                ConfigFile.AddEntry("theaterCountries_" + Globals.DraroNoTheater,
                    string.Join("|", TheaterCountries.Where(x => x.IsSelected).Select(x => x.Name)));

            // The briefing is only added or removed when the box differs from the value stored
            // before this save.
            if (chBriefing)
                addHtmlBriefing(briefingHtml.IsChecked == true);
            // The scroll time goes to the simulator's config only with 3D phrases on and a change made.
            string phrase = PhraseDuration.SelectedValue?.ToString();
            if (ShowPhrasesIn3D.IsChecked == true && phrase != null && (phrase != _phraseDuration || _phraseDurationChanged))
                FalconCfgFile.SetEntry("g_nMessageScrollTime", phrase, "Set By DraroNo");

            Globals.SessionState["DraroNoIsStatusReport"] = EnableStatusReport.IsChecked == true;
            // The dynamic checks flag is written as the inverse of the status report box.
            Globals.vaProxy.SetBoolean(">draronoDisableDynamicChecks", EnableStatusReport.IsChecked != true);
            Globals.SessionState["DraroNoIsAutoSave"] = IsAutoSave.IsChecked == true;

            // The window closes before the key file reload and the profile reset, so both run
            // after the settings are stored.
            Close();

            if (_reloadKeyFile)
                ImportKeys.ReadBmsKeyFile();
            // A reset follows when free speech was toggled, or when it is on and the call sign
            // restriction changed.
            if (chFree || (UseFreeSpeech.IsChecked == true && chAuto))
            {
                Config.SetAllVars();
                Globals.vaProxy.Profile.Reset();
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the plug-in's manual from its Data folder with the shell; nothing happens when it is missing.
        /// </summary>
        private void OpenDocBtn_Click(object sender, RoutedEventArgs e)
        {
            string file = $"{Globals.vaProxy.AppsDir}\\{Globals.PluginName}\\Data\\DraroNo VA n FV plugin for Falcon BMS.pdf";
            if (File.Exists(file))
                Process.Start(new ProcessStartInfo { FileName = file, UseShellExecute = true });
        }

        /// <summary>
        /// Writes FilterKey_i, FilterKeyCb_i and FilterMod_i for every user filter row, so that
        /// KeyFileMerger reads the current choices.
        /// </summary>
        private void SaveKeyFiltersToCfg()
        {
            for (int i = 0; i < Globals.MaxUserFilters; i++)
            {
                var key = (ComboBox)FindName($"FilterKey_{i}");
                var check = (CheckBox)FindName($"FilterKeyCb_{i}");
                var mod = (ComboBox)FindName($"FilterMod_{i}");
                // Convert.ToString turns a missing selection into an empty string instead of
                // throwing.
                ConfigFile.AddEntry($"FilterKey_{i}", Convert.ToString(key.SelectedItem));
                ConfigFile.AddEntry($"FilterKeyCb_{i}", (check.IsChecked == true).ToString());
                ConfigFile.AddEntry($"FilterMod_{i}", Convert.ToString(mod.SelectedItem));
            }
        }
    }
}
