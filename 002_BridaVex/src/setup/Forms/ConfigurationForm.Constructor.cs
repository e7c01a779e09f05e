/*
 * Builds the settings window and fills every control from saved configuration, session state and
 * the host. After the designer layout and scaling, the constructor loads the key-file list, binds
 * the drop-downs, and sets each checkbox named in the two name arrays. It then sets the enabled
 * state of inputs that depend on those checkboxes, applies colors, and shows or hides controls by
 * license, registration and host version. Each checkbox name is both a control Name and a config
 * key, found with Controls.Find. Three helper methods fill list controls and fall back to a
 * default index when the stored value is not among the items.
 */
using BridaVex.BmsDb;
using BridaVex.keyStrokes;
using BridaVex.openKneeboards;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Speech.Synthesis;
using System.Windows.Forms;
using static BridaVex.setup.Licensing;
using Microsoft.Win32;
using WpfColor = System.Windows.Media.Color;
using FormColor = System.Drawing.Color;

namespace BridaVex.setup.Forms
{
    public partial class ConfigurationForm :Form
    {
        //color scheme
        private readonly Color _bckColor = Color.FromArgb(195, 220, 230);
        /// <summary>
        /// Background for drop-down and numeric inputs. It is applied to each configured combo, to
        /// the MFD selectors, the key filter combos, the volume inputs and the key-file list.
        /// </summary>
        private readonly Color _dPBckColor = Color.FromArgb(202, 225, 253);
        /// <summary>
        /// Warning background, used when the media player is not installed or when too few commands
        /// were read.
        /// </summary>
        private readonly Color _pinkColor = Color.Thistle;
        private bool _reloadKeyFile = true;
        private bool _isPrivateSet = false;
        private bool _briefingHtmlChanged = true;
        private bool _phraseDurationChanged = true;
        /// <summary>
        /// Becomes true only after the constructor has given most controls their stored values.
        /// </summary>
        private bool _frameLoaded = false;
        /// <summary>
        /// Background given to the create-key-file button.
        /// </summary>
        private Color _opCmd = Color.LightGreen;

        private bool _isCmdsDataLegit = true;
        private bool _isStptDataLegit = true;
        private bool _isStartupDataLegit = true;
        private bool _isSavedGameFolderLegit = true;

        public Color WpColorErr = Color.LightPink;
        public Color WpColorChk = Color.LightGreen;
        public Color WpColorBlank = Color.White;

        /// <summary>
        /// Each entry is both the Name of a CheckBox and the config key it reads. The constructor
        /// casts the first control found under that name to CheckBox, so every name here must match
        /// a checkbox somewhere on the form. FilterKeyCb_0 to FilterKeyCb_4 also decide which key
        /// filter combos PopulateFilterDp enables.
        /// </summary>
        private readonly string[] _cboxList =
        {
            //Cfg
            "IsCloseCanopy", "IsRwrTest", "TestClr", "DteLoad","FlcsReset", "IsRdrAlt","UseFreeSpeech", "CheckIfEngineIsOn",
            //DCS
            "RestrictToCallSign","PhraseOnTop", "ReturnToFalcon","UseRadioCallbacks",
            "IsAutoSave","EnableStatusReport",
            //AutoRadioCom
            "RadioComChecker",
            //AutoAVTR
            "AutoAVTR","EnableAVTR", "EnableEjecSeat",
            //AutoDisconnetJoy & readonly
            "EnableJoystickLoaded", "isJoystickReadOnly",
            //Fuel
            "EnableFuel",
            //SpeedBrake
            "EnableSpeedBrake",
            //Gear
            "EnableGearDown",
            //Lights
            "TaxiLights", "EnableLaseCode", "ExtLightsFlash","ExtLights", "FenceInLightsOff",
            //Default MFDs
            "LoadDefaultMfds", "navMfd", "aaMfd", "agMfd", "dgftMfd", "mslMfd", "useAlternateLauncher",
            //Default textures
            "nearestOnlyBlue",
            //DCC options
            "briefingHtml", "unPrepForRefuel", "toggleSpotlight",
            //phraseRepeater
            "RepeatPosition", "SelectPosition", "hmcsAlign", "ShowPhrasesIn3D", "repeatPhraseFilter", "userConfig",

            //New checks
            "CheckGearUp", "isSetEcm", "FlcsBit", "flirStby", "UseMusicFolder", "UseMusicPlaylist",
            "VlcShuffle", "SetDebugMode", "fenceOutLightsOn", 
            "checkCfg", "OK_UseIn3D", "OK_ChangeProfile", "OK_AutoHide", "OK_UseNightProfile", "setNavMode",
            "backupXml", "toggleSpotlightOff", "fenceInLaserCmbt", "OK_useNightBrightness", "useInternalTheaterData",
            "LoadDefaultCMDS",
            "FilterKeyCb_0", "FilterKeyCb_1", "FilterKeyCb_2", "FilterKeyCb_3", "FilterKeyCb_4","OK_copyAllCharts", 
            "autoGenMissingTheaters", "checkForUpdates", "extFuelTrans", "UseNewConfigUI","FilterUserCommands"
        };

        /// <summary>
        /// Uses the same name and key contract as _cboxList. The constructor loads it in its own
        /// loop right after the main list.
        /// </summary>
        private readonly string[] _cboxListPrivate =
        {
            "useGlobalGroundRange", "selectGroundWP", "enableAirWatch", "showDynamicMapWithAirWatch",
            "northUp", "airShowBlue", "groundShowBlue", "DrawThreatCircle",
            "FillThreatCircle", "useNativeBmsIcons", "DrawMapWp", "useRedBlueCountryNames","highResMap",
            "DrawMapBullseye"
        };

        private System.ComponentModel.IContainer components = null;

        public ConfigurationForm()
        {
            // Read once, near the end of the constructor, to decide the not-installed notice and
            // the install button's color and label.
            _isVlcInstalled = VLCInstaller.CheckIfIsInstalled();

            _selectedVersion = Globals.BmsVersion;


            // Read here but used only for the version label further down.
            var version = Globals.SessionState["DraroNo_Version"];

            Debug.Print("InitializeComponent...");

            // Must run before any control is touched, because everything below finds or sets
            // designer-created controls.
            InitializeComponent();
            FormHelper.ApplyUIScaling(this);
            var baseSimKey = "SOFTWARE\\WOW6432Node\\Benchmark Sims";
            // OpenSubKey returns null when the key is missing, so the GetSubKeyNames call below
            // is skipped then. The names it reads are never used.
            using (var regKey = Registry.LocalMachine.OpenSubKey(baseSimKey))
            {
                var keys = regKey?.GetSubKeyNames();
            }

            Debug.Print("GenKeyFileList...");
            // Selects the stored key file, or the first file when the stored one is not listed.
            GenKeyFileList();

            Debug.Print("CheckBmsFull...");
            CheckBmsFull();

            var generalConfig = new ConfigValues();
            Debug.Print("Setting comoboes...");
            // Each combo definition supplies the values to bind and a fallback. IndexOf returns -1
            // when the stored text is not among the values, for example an empty or outdated
            // entry, and DefaultIndex is used then.
            foreach (Combo c in generalConfig.Combos)
            {
                // With searchAllChildren true, Find also looks inside tab pages and panels.
                // Indexing [0] takes the first match, so the named control must exist.
                var cb = (ComboBox) Controls.Find(c.ControlName, true)[0];
                cb.DataSource = c.Value;

                var idx = cb.Items.IndexOf(ConfigFile.GetEntry(c.ControlName));
                if (idx == -1) idx = c.DefaultIndex;

                cb.SelectedIndex = idx;
                cb.BackColor = _dPBckColor;
            }

            Debug.Print("Setting cx...");
            foreach (string c in _cboxList)
            {
                var cb = (CheckBox) Controls.Find(c, true)[0];
                cb.Checked = ConfigFile.IsTrue(c);
            }

            foreach (string c in _cboxListPrivate)
            {
                var cb = (CheckBox) Controls.Find(c, true)[0];
                cb.Checked = ConfigFile.IsTrue(c);
            }

            // GetBoolean returns a nullable bool. The host variable overrides the saved
            // SetDebugMode box only when it has a value, and that value is then copied into
            // session state as well.
            if ( Globals.vaProxy.GetBoolean(">draronoBmsDebug") !=null)
            {
                SetDebugMode.Checked = Globals.vaProxy.GetBoolean(">draronoBmsDebug");
                Globals.SessionState["draronoDebug"] = SetDebugMode.Checked;
            }

            Debug.Print("Setting MFDs...");
            MfdConfig.FillSelected(Controls, _dPBckColor);

            // The checkbox itself was already set by the loop above. This block only adds enabling
            // RestrictToCallSign; when the setting is off, RestrictToCallSign keeps whatever state
            // the designer gave it.
            if (ConfigFile.IsTrue("UseFreeSpeech"))
            {
                UseFreeSpeech.Checked = true;
                RestrictToCallSign.Enabled = true;
            }

            // Each threshold input can be edited only while its feature box is checked.
            FuelFlowThreshold.Enabled = EnableFuel.Checked;
            SpeedBrakeThreshold.Enabled = EnableSpeedBrake.Checked;
            GearDownThreshold.Enabled = EnableGearDown.Checked;

            
            // Monitor choices are screen indexes as text. With two screens the choices are "0" and
            // "1"; a stored "2", or no stored value, falls back to 0.
            var screens = new List<string>();

            for (var i = 0; i < Screen.AllScreens.Length; i++)
            {
                screens.Add(i.ToString());
            }

            // Binding two combos to one list object would make them share a single binding
            // position in WinForms, so each combo gets its own array.
            ConfigDefaultMonitor.DataSource = screens.ToArray();
            var index = ConfigDefaultMonitor.Items.IndexOf(ConfigFile.GetEntry("ConfigDefaultMonitor"));
            if (index == -1) index = 0;
            ConfigDefaultMonitor.SelectedIndex = index;

            PhraseDefaultMonitor.DataSource = screens.ToArray();
            index = PhraseDefaultMonitor.Items.IndexOf(ConfigFile.GetEntry("PhraseDefaultMonitor"));
            if (index == -1) index = 0;
            PhraseDefaultMonitor.SelectedIndex = index;

            //red1
            var theater = Globals.SessionState["DraroNo_Theater"];
            // Each country combo gets its own list, with "None" at index 0 followed by the
            // theater's countries. When the stored name is not found, red1 and blue1 fall back to
            // index 1, the first country, while red2 and blue2 fall back to 0, "None". For
            // example, with countries A and B, red1 defaults to A and red2 to None.
            var clist = new List<string>();
            clist.Add("None");
            clist.AddRange(Map.GetCountries(theater));
            redCountry1.DataSource = clist;
            index = redCountry1.Items.IndexOf(ConfigFile.GetEntry("redCountry1"));
            if (index == -1) index = 1;
            redCountry1.SelectedIndex = index;

            //red2
            var clist2 = new List<string>();
            clist2.Add("None");
            clist2.AddRange(Map.GetCountries(theater));
            redCountry2.DataSource = clist2;
            index = redCountry2.Items.IndexOf(ConfigFile.GetEntry("redCountry2"));
            if (index == -1) index = 0;
            redCountry2.SelectedIndex = index;

            //blue1
            var clist3 = new List<string>();
            clist3.Add("None");
            clist3.AddRange(Map.GetCountries(theater));
            blueCountry1.DataSource = clist3;
            index = blueCountry1.Items.IndexOf(ConfigFile.GetEntry("blueCountry1"));
            if (index == -1) index = 1;
            blueCountry1.SelectedIndex = index;

            //blue2
            var clist4 = new List<string>();
            clist4.Add("None");
            clist4.AddRange(Map.GetCountries(theater));
            blueCountry2.DataSource = clist4;
            index = blueCountry2.Items.IndexOf(ConfigFile.GetEntry("blueCountry2"));
            if (index == -1) index = 0;
            blueCountry2.SelectedIndex = index;

            // These three boxes are also in _cboxListPrivate and were already set. The lines below
            // use them to enable the ground range and the air-watch range, interval, count and map
            // options.
            useGlobalGroundRange.Checked = ConfigFile.IsTrue("useGlobalGroundRange");
            selectGroundWP.Checked = ConfigFile.IsTrue("selectGroundWP");
            enableAirWatch.Checked = ConfigFile.IsTrue("enableAirWatch");

            globalGroundRange.Enabled = useGlobalGroundRange.Checked;
            airwatchRange.Enabled = enableAirWatch.Checked;
            airwatchInterval.Enabled = enableAirWatch.Checked;
            airwatchCount.Enabled = enableAirWatch.Checked;
            showDynamicMapWithAirWatch.Enabled = enableAirWatch.Checked;

            BackColor = _bckColor;
            headerPanel.BackColor = _bckColor;
            KeyPanel.BackColor = _bckColor;
            startupPanel.BackColor = _bckColor;
            helpPanel.BackColor = _bckColor;
            CreateDescription.BackColor = _bckColor;
            addTheaterDescription.BackColor = _bckColor;
            discordServerIntro.BackColor = _bckColor;
            richTextBox3.BackColor = _bckColor;
            GoogleDocIntro.BackColor = _bckColor;
            RestrictionBox1.BackColor = _bckColor;
            StatusReportBox1.BackColor = _bckColor;
            RestrictText1.BackColor = _bckColor;
            FreeSpeechText.BackColor = _bckColor;
            backupPanel.BackColor = _bckColor;
            mapPanel.BackColor = _bckColor;

            // Numeric inputs and the key-file list take the input background rather than the panel
            // color.
            IdleRpm.BackColor = _dPBckColor;
            Com1Volume.BackColor = _dPBckColor;
            Com2Volume.BackColor = _dPBckColor;
            IlsVolume.BackColor = _dPBckColor;
            keyFileList.BackColor = _dPBckColor;

            versionLabel.Text = "V" + version;
            GetGameNames();
            const string tabText =
                @"
Please select your key-file from the list below.
If you wish to change these setting in the future use any of the profile commands to invoke it. For details see the plugin doc.";
            const string kneeboardTab =
                @"
For DraroNo plugin to run properly, most callbacks should have keystrokes assigned to them.
You should add all the missing keystrokes to your existing keyfile.
Clicking ""Add keystrokes"" will add ALL missing keystrokes to your keyfile.
It will not change your existing keystrokes assignments.
It will create a backup <fileName>_bck.key.";
            const string gDocText =
                @"
On DraroNo discord server you can find helpful information, ask for help or help others, suggest improvements report bugs and more.
Use the link below to join the chanel
";
            const string reportBugText =
                @"
You can add requests for new commands and report bugs directly in the doc below.
";
            const string discordText =
                @"Enables using free speech in Radio Commands.
E.g. instead of saying: ""request QNH"", you can now say: ""Viper 1-2, request QNH"". You could also say ""Micky mouse, declare""...";
            const string restrictText = @"Restrict phrase before radio command to #. e.g. viper 3 say fuel, or say fuel";
            const string donationText =
                @"
Both BMS & DCS plugins are free and I keep updating and improving them.
decided to share them and allow others to enjoy using them.
After using this plugin for some time now, I can't think of flying without it, especially in VR.
All donations will be used to improve the plugins and purchase new model for DCS, expanding the plugin to other model.
Feel free to donate here:
";

            PluginName.Text = @"DraroNo " + Globals.ModelName + ". BMS " + Globals.BmsVersion + " " +
                              Globals.BmsSubVersion;
            // The product ID is shown with its prefix. The registration code stored in the
            // registry is shown in its text box.
            var productId = Licensing.GenProductId("DraroNo_BMS", "normal");
            productID.Text = @"JBMS-" + productId;
            var myCode = MyRegistry.GetRegKeyVal("productCode");
            registrationCode.Text = myCode;

            SetCountryColorState();

            // The registration check decides which tab opens first. When registered, the setup tab
            // opens and the top label is cleared; otherwise the registration tab opens and the
            // label reads "Unregistered".
            if (CheckRegKey(this, true))
            {
                regTab.SelectedTab = setupTab;
                RegLableTop.Text = "";
            }
            else
            {
                regTab.SelectedTab = Reg;
                RegLableTop.Text = "Unregistered";
            }

            // A Normal license removes the SkyGuard tab and a Pro license reveals two extra
            // controls. Any other license type leaves the designer defaults.
            switch (Globals.LicenseType)
            {
                case Licensing.LicenseType.Normal:
                    regTab.TabPages.Remove(SkyGuard);
                    break;

                case Licensing.LicenseType.Pro:
                    sharedMemoryBtn.Visible = true;
                    enableSGinMP.Visible = true;
                    break;
            }

            // The indexes are taken from the items these combos hold at this point, before the
            // populate calls below run. IndexOf gives -1 when the stored name is not listed.
            _musicPlaylistPreset = MusicPlaylistFilePreset.Items.IndexOf(ConfigFile.GetEntry("MusicPlaylistFilePreset"));
            _musicFolderPreset = MusicFolderPreset.Items.IndexOf(ConfigFile.GetEntry("MusicFolderPreset"));


            PopulateMusicPresets();
            PopulateMusicFolderPresets();
            HandleMusicInputs();

            SetupCmdsFields();

            // ToString is called directly on SelectedValue, so PhraseDuration must have a
            // selection by this point.
            _phraseDuration = PhraseDuration.SelectedValue.ToString();

            ExtLightsFlash.Enabled = ExtLights.Checked;
            // Only the file name of the stored editor path is shown.
            selectedEditor.Text = Path.GetFileName(ConfigFile.GetEntry("SelectedEditor"));

//OK tab

            if (ConfigFile.GetEntry("OK_Path") == "")
            {
                // Reached when the stored path is empty; the box then shows the executable path
                // that GetPathToExe finds.
                OK_Path.Text = OpenKneeboards.GetPathToExe();
            }
            else
            {
                OK_Path.Text = ConfigFile.GetEntry("OK_Path");
            }

            // PopulateCombo further down clears these combos' items and reselects the stored
            // profile, or the first profile when the stored one is not found.
            OK_ProfileNameDay.Text = ConfigFile.GetEntry("OK_ProfileNameDay");
            OK_ProfileNameNight.Text = ConfigFile.GetEntry("OK_ProfileNameNight");

            PhraseState();
            makesure1.Visible = false;
            makesure2.Visible = false;
            
            ecmMode.Enabled = isSetEcm.Checked;
            _frameLoaded = true;
            CreateKeyFileButton.BackColor = _opCmd;

            Debug.Print("Setting OKPL...");
            var okProfilesList = new ProfilesList();
            PopulateCombo(OK_ProfileNameDay, "OK_ProfileNameDay", okProfilesList.ProfileNames);
            PopulateCombo(OK_ProfileNameNight, "OK_ProfileNameNight", okProfilesList.ProfileNames);
            // The night profile combo is usable only when both profile switching and the night
            // profile are on. The night profile checkbox itself depends only on profile switching.
            OK_ProfileNameDay.Enabled = OK_ChangeProfile.Checked;
            OK_ProfileNameNight.Enabled = OK_UseNightProfile.Checked && OK_ChangeProfile.Checked;
            OK_UseNightProfile.Enabled = (OK_ChangeProfile.Checked);
            toggleSpotlightOff.Enabled = toggleSpotlight.Checked;
            OK_nightBrightness.Enabled = OK_useNightBrightness.Checked;

            vlcIsNotinstalled.Visible = !_isVlcInstalled;
            if (_isVlcInstalled)
            {
                InstallVlcColor.BackColor = _bckColor;
                downloadVlsBtn.Text = "Reinstall Player";
            }
            else
            {
                InstallVlcColor.BackColor = _pinkColor;
            }

            PopulateFilterDp();

            // When fewer commands were read than the minimum, the keystroke label turns pink and
            // the add-keystrokes hint and missing-callbacks message are shown.
            if (Globals.CommandsRead < Globals.MinCommandsToRead)
            {
                AddKeystrokesLabel.BackColor = _pinkColor;
                press_add_keystrokes.Visible = true;
                MissingCallbacksMsg.Visible = true;
            }
            else
            {
                AddKeystrokesLabel.BackColor = _bckColor;
                MissingCallbacksMsg.Visible = false;
                press_add_keystrokes.Visible = false;
            }

            var expectedVaVersion = new Version(2, 0, 0, 0);
            var vaVersion = Globals.vaProxy.VAVersion;
            if (vaVersion < expectedVaVersion)
            {
                va2ScalingGroup.Visible = false;
            }

            if (Globals.IsVa == false)
            {
                openVAlog.Visible = false;
            }

        }

        /// <summary>
        /// Forwards to Form.BackColor unchanged. Sealing it means the BackColor assignment in the
        /// constructor cannot reach an override in a derived class.
        /// </summary>
        public sealed override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Builds the list of choosable filter keys from the scan-code names. It removes the first
        /// name, a fixed set of unusable keys, and the keys already taken by the merger's default
        /// filters. Each filter slot from startBtn to MaxUserFilters-1 is then bound to its own
        /// copy of that list and given its stored key. A slot is enabled only when its FilterKeyCb_
        /// setting is true.
        /// </summary>
        private void PopulateFilterDp(int startBtn = 0)
        {
            List<string> _uselessKeys = new List<string>
            {
                "`", "\\", "NumEnter", "Z", "Num-"
            };

            var scaned = Modifiers.ScanCodes.Keys.ToList();
            List<string> _badKeys = new List<string>
            {
                "KANA", "CONVERT", "NOCONVERT", "YEN", "KANJI", "STOP", "0x95", "AX", "UNLABELED", "SysRQ"
            };
            // Drops the first name in the dictionary's enumeration order.
            scaned.RemoveAt(0);
            foreach (var filter in _badKeys)
            {
                scaned.RemoveAll(s => s == filter);
            }

            // For each default filter value, this finds the scan-code names mapped to it and
            // removes only the first of them from the choices. Each filter value therefore needs
            // at least one name in ScanCodes.
            foreach (var filter in KeyFileMerger.KeyFilters)
            {
                var defaultFlters =
                    Modifiers.ScanCodes.Where(x => x.Value == filter)
                        .Select(x => x.Key)
                        .ToList();
                scaned.RemoveAll(s => s == defaultFlters[0]);
            }

            // The literal "\\\\" is two backslash characters, and entries equal to it are shown as
            // a single backslash.
            scaned = scaned.Select(s => s == "\\\\" ? @"\" : s).ToList();

            // eFilters[0] belongs to slot startBtn, which is why the loop below reads eFilters[i -
            // startBtn]. For example, with startBtn 2 and MaxUserFilters 5, FilterKey_2 to
            // FilterKey_4 are read into eFilters[0] to eFilters[2].
            var eFilters = new List<string>();
            for (var i = startBtn; i <= Globals.MaxUserFilters - 1; i++)
            {
                var cfg = ConfigFile.GetEntry($"FilterKey_{i}");
                eFilters.Add(cfg);
            }


            for (var i = startBtn; i <= Globals.MaxUserFilters - 1; i++)
            {
                var cb = (ComboBox)Controls.Find($"FilterKey_{i}", true)[0];
                // A new list per combo keeps each combo's selection independent of the others.
                cb.DataSource = new List<string>(scaned);
                cb.SelectedItem = eFilters[i - startBtn];
                cb.BackColor = _dPBckColor;
                cb.Enabled = ConfigFile.IsTrue($"FilterKeyCb_{i}");
            }
        }

        /// <summary>
        /// Clearing the items first means repeated calls do not duplicate entries. Both the listed
        /// files and the stored KeyFile are compared without their extensions.
        /// </summary>
        private void GenKeyFileList()
        {
            keyFileList.Items.Clear();
            var keyList = Config.GetKeyFileList();
            foreach (string k in keyList)
            {
                keyFileList.Items.Add(Path.GetFileNameWithoutExtension(k));
            }

            var fileName = Path.GetFileNameWithoutExtension(ConfigFile.GetEntry("KeyFile"));
            var index = keyFileList.Items.IndexOf(fileName);
            if (index == -1) index = 0;
            keyFileList.SelectedIndex = index;
        }

        /// <summary>
        /// Works like GenKeyFileList for any combo. Both the items and the stored entry are
        /// compared without extensions, so a stored "Day.json" matches the item "Day".
        /// </summary>
        private void PopulateCombo(ComboBox combo, string cfgName, List<string> valuesList)
        {
            combo.Items.Clear();
            foreach (string k in valuesList)
            {
                combo.Items.Add(Path.GetFileNameWithoutExtension(k));
            }

            var fileName = Path.GetFileNameWithoutExtension(ConfigFile.GetEntry(cfgName));
            var index = combo.Items.IndexOf(fileName);
            if (index == -1) index = 0;
            combo.SelectedIndex = index;
        }
    }
}
