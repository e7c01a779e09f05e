using BMSManualFinder;
using BridaVex.commands.other;
using BridaVex.Forms.WPF.Controls;
using BridaVex.keyStrokes;
using BridaVex.openKneeboards;
using BridaVex.setup;
using DraroNoSetup = BridaVex.setup;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Timers;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Effects;
using System.Windows.Input;
using System.Security.Cryptography;

namespace BridaVex.Forms.WPF
{
    public partial class ConfigFormWpf
    {

        private void PopulateFilterComboBox(int startBtn = 0)
        {
            // Keys to exclude
            List<string> Unavailable = new List<string>
        {
            "`", // Grave (replaced with Tilde in UI options)
            "\\", // Backslash
            "NumEnter",
            "Z",
            "Num-"
        };

            // Retrieve the entire list of keys as a List<string>
            List<string> keyList = Modifiers.ScanCodes.Keys.ToList();

            // Strip the first entry and the keys listed below
            // We do not need these keys for HOTAS Buttons, only keyboard buttons so these need to be there only just in case the user decides to use a keyboard to call commands instead of VA
            List<string> stringsToRemove = new List<string>
        {
            "KANA",
            "CONVERT",
            "NOCONVERT",
            "SCRLLOCK",
            "YEN",
            "KANJI",
            "STOP",
            "AX",
            "UNLABELED",
            "SysRQ", // This is the same as Print Screen
            "LShift",
            "RShift",
            "LCtrl",
            "RCtrl",
            "LAlt",
            "RAlt",
            "LWin",
            "RWin",
            "Apps",
            "Esc",
            "Tab",
            "End",
            "Delete"
        };

            // Remove specified entries
            keyList.RemoveAt(0);
            // This runs after RemoveAt(0) has already dropped the first entry by position, so an
            // excluded name that happened to be first is simply not found here.
            foreach (string key in stringsToRemove)
            {
                // RemoveAll drops every copy of the name, so a key listed more than once in
                // ScanCodes is gone entirely; names not in the list are ignored without error.
                keyList.RemoveAll(s => s == key);
            }

            // Look up the keys matching each entry of KeyFileMerger.KeyFilters
            foreach (string filter in KeyFileMerger.KeyFilters)
            {
                // Each ScanCodes entry whose value equals the filter is collected into a list that
                // lives only inside this loop body; keyList is not changed by this step.
                List<string> items = Modifiers.ScanCodes.Where(x => x.Value == filter).Select(x => x.Key).ToList();
            }

            // Replace '\\' with '\' in the entire List<string>
            keyList = keyList.Select(s => s == "\\\\" ? "\\" : s).ToList();

            // Initialize the list of saved keys
            var sortedList = new List<string>();

            // Loop from the startBtn index to the end of the combo boxes
            for (int i = startBtn; i <= Globals.MaxUserFilters - 1; i++)
            {
                // One saved value per combo from startBtn up to MaxUserFilters - 1, so
                // sortedList[i - startBtn] lines up with FilterKey_i; e.g. startBtn 3 puts
                // FilterKey_3's value at index 0.
                var key = ConfigFile.GetEntry($"FilterKey_{i}");
                sortedList.Add(key);
            }

            // Loop through the ComboBoxes and fill them with the keys
            for (int i = startBtn; i <= Globals.MaxUserFilters - 1; i++)
            {
                // Assumes every FilterKey_i from startBtn to MaxUserFilters - 1 exists in the
                // window; a missing one gives null and the ItemsSource assignment throws.
                ComboBox comboBox = this.FindName($"FilterKey_{i}") as ComboBox;

                // Sort the keys: digits first, then single capital letters, then the rest
                List<string> updatedList = keyList
                    .OrderBy(s => s.All(char.IsDigit) ? 0 : (s.All(char.IsLetter) && s.Length == 1 && char.IsUpper(s[0]) ? 1 : 2))
                    .ThenBy(s => s)
                    .ToList();

                // Create a ListCollectionView
                var listCollectionView = new ListCollectionView(updatedList);

                // Apply the sorted list to the combo boxes
                comboBox.ItemsSource = listCollectionView;

                // Set the selected item if within sortedList bounds
                if (i - startBtn < sortedList.Count)
                {
                    // A saved key that is not in the item list, such as one removed above, leaves
                    // the combo with no selection instead of adding it back.
                    comboBox.SelectedItem = sortedList[i - startBtn];
                }

                // Set FilterKey boxes enable or disable state based on adjacent checkbox.
                string nameFilterKeyCb = $"FilterKeyCb_{i}";
                // The enabled state is read from the checkbox currently on screen, so its checked
                // state must already be loaded before this runs.
                CheckBox chk = this.FindName(nameFilterKeyCb) as CheckBox;
                // IsChecked is a nullable bool, so a null (indeterminate) checkbox counts as
                // unchecked and disables the combo.
                comboBox.IsEnabled = chk.IsChecked == true;
            }
            // The modifier list is the closed set of saved values; the comparison below ignores
            // case, so a saved "shift" still selects "Shift".
            List<string> modifiers = new List<string> { "None", "Shift", "Ctrl", "Alt", "Shift Alt", "Shift Ctrl", "Ctrl Alt", "Shift Ctrl Alt", "All" };
            // Populate corresponding FilterMod_{i} combo boxes
            for (int i = 0; i < Globals.MaxUserFilters; i++)
            {
                // Get the ComboBox from the window
                ComboBox comboModifier = this.FindName($"FilterMod_{i}") as ComboBox;

                // Unlike the FilterKey loop, this loop always starts at 0 whatever startBtn is,
                // and it tolerates missing combos.
                if (comboModifier != null) // Only proceed if we found it
                {
                    // Populate the ComboBox items
                    comboModifier.ItemsSource = modifiers;

                    // Get value from config file (default to "None" if not found or invalid)
                    string configValue = ConfigFile.GetEntry($"FilterMod_{i}");
                    // Blank or unknown saved values fall back to "None" so the combo always has a
                    // selection.
                    if (string.IsNullOrWhiteSpace(configValue) ||
                        !modifiers.Contains(configValue, StringComparer.OrdinalIgnoreCase))
                    {
                        // "None" is in the list, so the FirstOrDefault below can never return null
                        // on this path.
                        configValue = "None";
                    }

                    // Set the selected item to the matching string
                    comboModifier.SelectedItem = modifiers
                        .FirstOrDefault(m => m.Equals(configValue, StringComparison.OrdinalIgnoreCase));

                    // Disable combo if corresponding checkbox is disabled in the config
                    comboModifier.IsEnabled = ConfigFile.IsTrue($"FilterKeyCb_{i}");
                }
            }
        }


        /// <summary>
        /// Generic filler for combos described in _comboList: it sets the items, then selects the
        /// saved value, else the default index, else the first item.
        /// </summary>
        private void PopulateComboBox(System.Windows.Controls.ComboBox combo)
        {
            // List of control names to ignore (these are handled elsewhere)
            List<string> excludedNames = new List<string>
            {
                "keyFileList", "OK_ProfileNameDay", "OK_ProfileNameNight", "BmsVersion",
                "FilterKey_0", "FilterKey_1", "FilterKey_2", "FilterKey_3", "FilterKey_4",
                "FilterMod_0", "FilterMod_1", "FilterMod_2", "FilterMod_3", "FilterMod_4",
                "FilterKey_5", "FilterKey_6", "FilterKey_7", "FilterKey_8", "FilterKey_9",
                "FilterMod_5", "FilterMod_6", "FilterMod_7", "FilterMod_8", "FilterMod_9"
            };

            // Exclusion is by control name; these combos are filled by their own methods, and
            // populating them here would overwrite that work.
            string comboName = combo.Name;

            // Skip unwanted combos
            if (excludedNames.Contains(comboName))
                return;

            // Find the control in _comboList matching this ControlName
            var thisControl = _comboList.GetControlByControlName(comboName);

            // A combo with no _comboList entry is logged and left empty, not treated as fatal.
            if (thisControl == null)
            {
                DraroNoSetup.WellaVo.WriteToVaLog("Could not populates value for " + combo.Name + " combo", "red");
                PluginSounds.PlayUiSound(DraroNoSetup.PluginSounds.UiSound.Error);
                return;
            }

            // Set the ItemsSource of the ComboBox to the object's ComboItems
            combo.ItemsSource = thisControl.Value;

            // Find selected value from config file
            var selectedItem = combo.Items
                .Cast<object>()
                .FirstOrDefault(item => item?.ToString() == ConfigFile.GetEntry(thisControl.ControlName));

            // -1 matches what IndexOf returns for "not found", so both paths share the fallback
            // below.
            int selectedIndex = -1;

            if (selectedItem != null)
            {
                selectedIndex = combo.Items.IndexOf(selectedItem);
            }

            // If no match found, select the default index from object and make sure it doesnt error if default is out of range
            if (selectedIndex == -1)
            {
                // DefaultIndex comes from the control data and may exceed this combo's item count,
                // hence the bounds check.
                selectedIndex = thisControl.DefaultIndex;

                // Ensure the default index is valid for this combo
                if (selectedIndex >= 0 && selectedIndex < combo.Items.Count)
                {
                    combo.SelectedIndex = selectedIndex;
                }
                else
                {
                    // An empty item list leaves SelectedIndex unset, because setting 0 on an empty
                    // combo is out of range.
                    if (combo.Items.Count > 0)
                        combo.SelectedIndex = 0;  // fallback to first item
                }
            }
            else
            {
                combo.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Lists only BMS versions whose registry entry exists and whose baseDir folder is present
        /// on disk.
        /// </summary>
        private void PopulateBmsVersionComboBox()
        {
            string[] bmsVariants = new string[] { "Falcon BMS 4.37", "Falcon BMS 4.38" };
            // The WOW6432Node path is the 32-bit registry view under 64-bit Windows.
            string rootPath = @"SOFTWARE\WOW6432Node\Benchmark Sims";

            bool matchFound = false;

            BmsVersion.Items.Clear();

            foreach (string variant in bmsVariants)
            {
                try
                {
                    // OpenSubKey returns null for a missing key, which is handled below; the using
                    // block disposes the key after each variant.
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Path.Combine(rootPath, variant)))
                    {
                        if (key != null)
                        {
                            string baseDir = key.GetValue("baseDir") as string;
                            if (!string.IsNullOrEmpty(baseDir) && Directory.Exists(baseDir))
                            {
                                // Index 2 of "Falcon BMS 4.38" split on spaces is "4.38"; this
                                // depends on the fixed three-word format of the entries.
                                string versionOnly = variant.Split(' ')[2]; // "4.37" or "4.38"
                                BmsVersion.Items.Add(versionOnly);

                                if (versionOnly == _selectedVersion)
                                {
                                    BmsVersion.SelectedItem = versionOnly;
                                    matchFound = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one variant is logged and the loop carries on with the next.
                    DraroNoSetup.WellaVo.WriteToVaLog("Failed to read registry for " + variant + ": " + ex.Message, "red");
                    Console.Beep();
                }
            }

            // If the saved version is not installed, the first found version is selected; with
            // none found the combo stays empty.
            if (!matchFound && BmsVersion.Items.Count > 0)
            {
                BmsVersion.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// The combo holds bare file names, so the saved KeyFile is reduced the same way before it
        /// is compared.
        /// </summary>
        private void PopulateKeyFileComboBox()
        {
            keyFileList.Items.Clear(); // Clear previous items

            List<string> keyFiles = DraroNoSetup.Config.GetKeyFileList();

            foreach (string file in keyFiles)
            {
                keyFileList.Items.Add(Path.GetFileNameWithoutExtension(file));
            }

            // Auto-select the currently loaded keyfile
            string currentKeyFile = ConfigFile.GetEntry("KeyFile");

            // A saved name missing from the list falls back to index 0; with no files nothing is
            // selected.
            if (currentKeyFile != null)
            {
                string selectedFile = Path.GetFileNameWithoutExtension(currentKeyFile);
                int selectedIndex = keyFileList.Items.IndexOf(selectedFile);

                // Default to first entry if not found
                if (selectedIndex == -1 && keyFileList.Items.Count > 0)
                {
                    selectedIndex = 0;
                }

                if (selectedIndex != -1)
                {
                    keyFileList.SelectedIndex = selectedIndex;
                }
            }
            else if (keyFileList.Items.Count > 0)
            {
                // Default to first entry if no current file is specified
                keyFileList.SelectedIndex = 0;
            }
        }

        private void SetOkState()
        {
            bool useIn3DChecked = OK_UseIn3D.IsChecked == true;

            if (useIn3DChecked)
            {
                OK_PhraseSettingsButton.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                OK_PhraseSettingsButton.Visibility = System.Windows.Visibility.Hidden;
            }
            // Both nullable values are checked before the casts so an indeterminate checkbox
            // cannot throw; the filter is enabled when either box is checked.
            if (OK_UseIn3D.IsChecked != null) if (ShowPhrasesIn3D.IsChecked != null) repeatPhraseFilter.IsEnabled = (bool)ShowPhrasesIn3D.IsChecked || (bool)OK_UseIn3D.IsChecked;
        }

        /// <summary>
        /// Sets up state after load; the control values must already be loaded, since dependent
        /// enabled states are taken from them.
        /// </summary>
        private void LoadDefaults()
        {

            _isVlcInstalled = VLCInstaller.CheckIfIsInstalled();

            _version = Globals.PluginVersion;

            _selectedVersion = Globals.BmsVersion;

            _isBmsManualReady = SearchDocs.IsBmsManualIndexed();

            SpinnerImage.Visibility = System.Windows.Visibility.Collapsed;

            SpinnerImageThr.Visibility = System.Windows.Visibility.Collapsed;

            GetGameNames();

            toggleSpotlightOff.IsEnabled = toggleSpotlight.IsChecked;
            ExtLightsFlash.IsEnabled = ExtLights.IsChecked;

            // Throws if PhraseDuration has no selection, so it relies on its combo having been
            // populated first.
            _phraseDuration = PhraseDuration.SelectedValue.ToString();

            // Disable fields if ChangeProfile is unchecked
            OK_ChangeProfile_Changed_State(OK_ChangeProfile.IsChecked == true);

            // Disable fields if UseIn3D is unchecked
            SetOkState();

            // With no saved manual folder, the Docs folder under the Falcon directory is shown.
            if (ConfigFile.GetEntry("BmsManualFolder") == "")
            {
                BmsManualFolder.Text = DraroNoSetup.Globals.FalconDir + "\\Docs";
            }
            else
            {
                BmsManualFolder.Text = ConfigFile.GetEntry("BmsManualFolder");
            }

            string productId = DraroNoSetup.Licensing.GenProductId("DraroNo_BMS", "normal");
            productID.Text = "JBMS-" + productId;

            string regCode = DraroNoSetup.MyRegistry.GetRegKeyVal("productCode");
            registrationCode.Text = regCode;

            // A valid registration opens the setup tab; otherwise the registration tab is opened
            // and marked.
            if (CheckRegKey(true))
            {
                SelectTabByName("SetupTab");
                RegLabelTop.Text = "";
            }
            else
            {

                SelectTabByName("RegTab");
                RegLabelTop.Text = "Unregistered";
            }

            EnableInMp.Visibility = Visibility.Hidden;

            if (Globals.LicenseType == DraroNoSetup.Licensing.LicenseType.Normal)
            {
                SetTabVisibility("SkyGuardTab", true);
            }

            else if (Globals.LicenseType == DraroNoSetup.Licensing.LicenseType.Pro)
            {
                EnableInMp.Visibility = Visibility.Visible;
            }

            VersionLabel.Text = "V" + _version;


            // Reads the value only when VoiceAttack has it set, so an unset variable leaves the
            // checkbox unchanged.
            if (DraroNoSetup.Globals.vaProxy.GetBoolean(">draronoBmsDebug") != null)
            {
                SetDebugMode.IsChecked = DraroNoSetup.Globals.vaProxy.GetBoolean(">draronoBmsDebug");
                Globals.DraroNoDebug = (bool)SetDebugMode.IsChecked;
            }

            if (ConfigFile.IsTrue("UseFreeSpeech"))
            {
                UseFreeSpeech.IsChecked = true;
                RestrictToCallSign.IsEnabled = true;
            }

            // These casts throw if a checkbox is indeterminate; they assume two-state boxes.
            FuelFlowThreshold.IsEnabled = (bool)EnableFuel.IsChecked;
            SpeedBrakeThreshold.IsEnabled = (bool)EnableSpeedBrake.IsChecked;
            GearDownThreshold.IsEnabled = (bool)EnableGearDown.IsChecked;

            globalGroundRange.IsEnabled = (bool)useGlobalGroundRange.IsChecked;

            airwatchInterval.IsEnabled = (bool)enableAirWatch.IsChecked;
            showDynamicMapWithAirWatch.IsEnabled = (bool)enableAirWatch.IsChecked;

            ecmMode.IsEnabled = (bool)isSetEcm.IsChecked;

            makesure1.Visibility = Visibility.Hidden;

            makesure2.Visibility = Visibility.Hidden;

            SetCountryColorState(ConfigFile.IsTrue("useRedBlueCountryNames"));
        }

        private void OK_init()
        {
            if (ConfigFile.GetEntry("OK_Path") == "")
            { OK_Path.Text = OpenKneeboards.GetPathToExe(); }
            else
            { OK_Path.Text = ConfigFile.GetEntry("OK_Path"); }
            ProfilesList profilesList = new ProfilesList();

            // Both day and night combos are filled from the same profile list.
            PopulateCombo(OK_ProfileNameDay, "OK_ProfileNameDay", profilesList.ProfileNames);
            PopulateCombo(OK_ProfileNameNight, "OK_ProfileNameNight", profilesList.ProfileNames);

            PopulateMusicPresets();
            PopulateMusicFolderPresets();
            HandleMusicInputs();
        }

        private void LoadSavedValuesForAllElements()
        {
            // Read the config file
            Dictionary<string, string> config = ConfigFile.ReadConfFile();

            // Dispatches on the control type; the order matters only because CheckBox is tested
            // before the derived types further down.
            foreach (var control in _elementCache)
            {
                var element = control.Value;
                string controlName = control.Key;

                // Skip the theater red side settings, they are loaded separately
                if (ConfigFile.IsTheaterRedSideSetting(controlName))
                    continue;

                if (element is System.Windows.Controls.CheckBox checkBox)
                {
                    checkBox.IsChecked = ConfigFile.IsTrue(controlName);
                }
                else if (element is RotaryKnob rotaryKnob)
                {
                    if (int.TryParse(ConfigFile.GetEntry(controlName), out int intValue))
                    {

                        if (controlName == "IdleRpm")
                        {
                            // The knob position is the saved value minus 20; e.g. a saved IdleRpm
                            // of 70 shows as 50.
                            rotaryKnob.Value = (int)(intValue - 20);
                        }
                        else if (controlName == "nightEnd")
                        {
                            // nightEnd is offset by 4; e.g. a saved 6 gives knob position 2.
                            rotaryKnob.Value = (int)(intValue - 4);
                        }
                        else if (controlName == "nightStart")
                        {
                            // nightStart is offset by 16; e.g. a saved 20 gives knob position 4.
                            rotaryKnob.Value = (int)(intValue - 4 - 12);
                        }
                        else
                        {
                            rotaryKnob.Value = intValue;
                        }

                    }
                    else
                    {
                        DraroNoSetup.WellaVo.WriteToVaLog($"Warning: Could not parse '{ConfigFile.GetEntry(controlName)}' as an integer for {controlName}", "orange"); PluginSounds.PlayUiSound(DraroNoSetup.PluginSounds.UiSound.Error);
                    }
                }
                else if (element is Switch3Pos switch3pos)
                {
                    if (int.TryParse(ConfigFile.GetEntry(controlName), out int intValue))
                    {
                        // Saved switch values are 1-based and the control is 0-based; e.g. 3 gives
                        // position 2.
                        switch3pos.Value = (int)(intValue - 1);
                    }
                    else
                    {
                        DraroNoSetup.WellaVo.WriteToVaLog($"Warning: Could not parse '{ConfigFile.GetEntry(controlName)}' as an integer for {controlName}", "orange"); PluginSounds.PlayUiSound(DraroNoSetup.PluginSounds.UiSound.Error);
                    }
                }
                else if (element is System.Windows.Controls.TextBox textBox)
                {
                    textBox.Text = ConfigFile.GetEntry(controlName);
                }
                else if (element is System.Windows.Controls.ComboBox comboBox)
                {
                    switch (comboBox.Name)
                    {
                        case "redCountry1":
                            // Country combos take a third argument; only redCountry1 passes 1, the
                            // others pass 0.
                            PopulateCountyComboBox(redCountry1, "redCountry1", 1);
                            break;
                        case "redCountry2":
                            PopulateCountyComboBox(redCountry2, "redCountry2", 0);
                            break;
                        case "redCountry4":
                            PopulateCountyComboBox(redCountry4, "redCountry4", 0);
                            break;
                        case "redCountry3":
                            PopulateCountyComboBox(redCountry3, "redCountry3", 0);
                            break;
                        default:
                            PopulateComboBox(comboBox);
                            break;
                    }
                }
                else if (element is System.Windows.Controls.Slider slider)
                {
                    if (double.TryParse(ConfigFile.GetEntry(controlName), out double sliderValue))
                    {
                        slider.Value = sliderValue;
                    }
                    else
                    {
                        DraroNoSetup.WellaVo.WriteToVaLog($"Warning: Could not parse '{ConfigFile.GetEntry(controlName)}' as a double for {controlName}", "orange"); PluginSounds.PlayUiSound(DraroNoSetup.PluginSounds.UiSound.Error);
                    }
                }
                else if (element is CMDS cmds)
                {
                    // Extract index (last character) and group from the control name
                    string btnName = cmds.Name;
                    // Names end in the preset digit after a one-character separator; e.g.
                    // "flare_2" gives index "2" and group "flare", and any other group reads the
                    // chaff keys.
                    string index = btnName.Substring(btnName.Length - 1);
                    string group = btnName.Substring(0, btnName.Length - 2);

                    string baseKey = (group == "flare") ? "cmdsFlare" : "cmdsChaff";

                    string bqVal = ConfigFile.GetEntry($"{baseKey}BurstQty{index}");
                    string biVal = ConfigFile.GetEntry($"{baseKey}BurstIntv{index}");
                    string sqVal = ConfigFile.GetEntry($"{baseKey}SalvoQty{index}");
                    string siVal = ConfigFile.GetEntry($"{baseKey}SalvoIntv{index}");

                    // Assign on the UI thread
                    this.Dispatcher.InvokeAsync(() =>
                    {
                        // The values are set on a later dispatcher pass, so they arrive after this
                        // loop has finished.
                        cmds.BQValue = bqVal;
                        cmds.BIValue = biVal;
                        cmds.SQValue = sqVal;
                        cmds.SIValue = siVal;
                    });
                }
                else if (element is MfdControl mfdControl)
                {
                    // Extract MFD number from control name (MFD1, MFD2, etc.)
                    // Result will be like "MFD1", "MFD2", etc. because our config file uses it.
                    string mfdNumber = mfdControl.Name.Substring(4);

                    // Assign MFD settings
                    string rightValue = ConfigFile.GetEntry(mfdNumber + "RightSelected");
                    // A primary value other than 12, 13 or 14 sets no flag.
                    string leftValue = ConfigFile.GetEntry(mfdNumber + "LeftSelected");
                    mfdControl.LeftOsb12.SetSelectedItemByText(ConfigFile.GetEntry(mfdNumber + "LeftOsb12"));
                    mfdControl.LeftOsb13.SetSelectedItemByText(ConfigFile.GetEntry(mfdNumber + "LeftOsb13"));
                    mfdControl.LeftOsb14.SetSelectedItemByText(ConfigFile.GetEntry(mfdNumber + "LeftOsb14"));

                    mfdControl.RightOsb12.SetSelectedItemByText(ConfigFile.GetEntry(mfdNumber + "RightOsb12"));
                    mfdControl.RightOsb13.SetSelectedItemByText(ConfigFile.GetEntry(mfdNumber + "RightOsb13"));
                    mfdControl.RightOsb14.SetSelectedItemByText(ConfigFile.GetEntry(mfdNumber + "RightOsb14"));

                    // Apply right side primary
                    switch (rightValue)
                    {
                        case "14":
                            mfdControl.IsRightPrimary14 = true;
                            break;
                        case "13":
                            mfdControl.IsRightPrimary13 = true;
                            break;
                        case "12":
                            mfdControl.IsRightPrimary12 = true;
                            break;
                    }

                    // Apply left side primary
                    switch (leftValue)
                    {
                        case "14":
                            mfdControl.IsLeftPrimary14 = true;
                            break;
                        case "13":
                            mfdControl.IsLeftPrimary13 = true;
                            break;
                        case "12":
                            mfdControl.IsLeftPrimary12 = true;
                            break;
                    }
                }
                else if (element is ToggleSwitch toggleSwitch)
                {
                    // Read value from config file
                    toggleSwitch.IsChecked = ConfigFile.IsTrue(controlName);
                }
            }
            // Runs last, so the red side settings loaded here are not overwritten by the generic
            // pass.
            LoadTheaterRedSideSettingsIntoControls();
        }
    }
}
