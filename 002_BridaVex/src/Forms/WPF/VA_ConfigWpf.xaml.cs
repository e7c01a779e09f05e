using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BridaVex.commands;
using BridaVex.Forms.WPF.Controls;
using BridaVex.setup;

namespace BridaVex.Forms.WPF;

/// <summary>
/// Interaction logic for ConfigFormWpf.xaml
/// </summary>
public partial class ConfigFormWpf
{
    private bool _isUpdatingDayNightMode;
    
    private void restoreBtn_Click(object sender, RoutedEventArgs e)
    {
        var path = Path.Combine(Globals.FalconDir, "User", "Config");
        // Restore order: the selected key file first, then the xml files if backupXml is set, then
        // the configured cfg backups. All of them are restored from the same Config folder. With no
        // key file selected, only the xml and cfg backups are restored.
        var backuplist = new List<string>();
        if (keyFileList.SelectedItem != null) backuplist.Add($"{keyFileList.SelectedItem}.key");

        if (ConfigFile.IsTrue("backupXml"))
        {
            var backupXmlfiles = Directory.GetFiles(path, "*.xml"); //retrieve xml backups consisting of primary and BMS generated

            foreach (var bkFile in backupXmlfiles)
            {
                backuplist.Add(Path.GetFileName(bkFile));
            }
        }

        backuplist.AddRange(Globals.CfgBackupFiles);

        // The null-forgiving operator assumes the checkbox is never in the indeterminate state. A
        // null IsChecked would throw here.
        var readOnly = isBackupReadOnly.IsChecked!.Value;

        foreach (string g in backuplist)
        { 
            FileIo.RestoreFile(Path.Combine(path, g), readOnly);  
        }

        // The fvx library is restored only for this plugin name and only when its checkbox is
        // explicitly checked.
        if(Globals.PluginName == "DraroNo FV BMS F16" && BackupFvLibrary.IsChecked!= null && BackupFvLibrary.IsChecked.Value)
        {           
            FileIo.RestoreFile(Path.Combine(Globals.vaProxy.AppsDir,"DraroNo BMS F16.fvx"), readOnly);
        }

        Config.SaySomething("All set");
    }

    private void useRedBlueCountryNames_Changed(object sender, RoutedEventArgs e)
    {
        if (_isLoadingTheaterRedSideSettings) return;

        // The two handlers mirror each other, so exactly one of the colour modes stays enabled.
        // The loading flag stops this from running while saved settings are being applied.
        var state = sender is CheckBox cb && cb.IsChecked.HasValue && cb.IsChecked.Value;
        // Setting the opposite box raises its Changed handler, which sets this box back to the
        // same value. The two handlers therefore settle instead of looping.
        UseThreatColors.IsChecked = !state;
        SetCountryColorState(state);
    }

    private void UseThreatColors_Changed(object sender, RoutedEventArgs e)
    {
        if (_isLoadingTheaterRedSideSettings) return;

        var state = sender is CheckBox cb && cb.IsChecked.HasValue && cb.IsChecked.Value;
        useRedBlueCountryNames.IsChecked = !state;
        // The state is inverted because threat colours being on means country colours are off.
        SetCountryColorState(!state);
    }
    
    private void SetCountryColorState(bool state)
    {
        // Country
        redCountry1.IsEnabled = state;
        redCountry2.IsEnabled = state;
        redCountry3.IsEnabled = state;
        redCountry4.IsEnabled = state;
        
        
        // Threat
        SelectGray.IsEnabled = !state;
        SelectBrown.IsEnabled = !state;
        SelectOrange.IsEnabled = !state;
        SelectYellow.IsEnabled = !state;
        SelectRed.IsEnabled = !state;
        SelectGreen.IsEnabled = !state;
        SelectBlue.IsEnabled = !state;
        SelectWhite.IsEnabled = !state;
    }

    private void useGlobalGroundRange_Changed(object sender, RoutedEventArgs e)
    {
        var checkboxState = sender is CheckBox checkbox && checkbox.IsChecked.HasValue && checkbox.IsChecked.Value;
        globalGroundRange.IsEnabled = checkboxState;
    }
    
    private void enableAirWatch_Changed(object sender, RoutedEventArgs e)
    {
        var checkboxState = sender is CheckBox checkbox && checkbox.IsChecked.HasValue && checkbox.IsChecked.Value;
        showDynamicMapWithAirWatch.IsEnabled = checkboxState;
        airwatchInterval.IsEnabled = checkboxState;
    }
    
    private void UseFreeSpeech_Change(object sender, RoutedEventArgs e)
    {
        var checkboxState = sender is CheckBox checkbox && checkbox.IsChecked.HasValue && checkbox.IsChecked.Value;
        RestrictToCallSign.IsEnabled = checkboxState;   
        // When free speech is off, the call-sign restriction is cleared as well as disabled, so a
        // hidden true value is never kept.
        if (!checkboxState)
        {
            RestrictToCallSign.IsChecked = false;
        }            

        ShowRestartDueToVocalChanges();
    }

    private void ShowRestartDueToVocalChanges()
    {
        // The restart notice shows only while any vocal option differs from the value stored in
        // its matching field. Toggling an option back to its stored value hides the notice again.
        if (_useFreeSpeech != UseFreeSpeech.IsChecked!.Value || 
            _restrictToCallSign != RestrictToCallSign.IsChecked!.Value || 
            _fvUseCallSign != FvUseCallSign.IsChecked!.Value || 
            _fvMustSayCallSign != FvMustSayCallSign.IsChecked!.Value)
        {
            VocalRestartVa.Visibility = Visibility.Visible;
            VocalHazard.Visibility = Visibility.Visible;
        }
        else
        {
            VocalRestartVa.Visibility = Visibility.Hidden;
            VocalHazard.Visibility = Visibility.Hidden;
        }
    }
    
    /// <summary>
    /// These two handlers keep the rule that unPrepForRefuel needs RadioComChecker. Clearing the
    /// radio check clears refuel, and checking refuel turns the radio check on.
    /// </summary>
    private void RadioComChecker_OnUnchecked(object sender, RoutedEventArgs e)
    {
        unPrepForRefuel.IsChecked = false;
    }
    
    private void unPrepForRefuel_Checked(object sender, RoutedEventArgs e)
    {
        RadioComChecker.IsChecked = true;
    }

    private void EnableStatusReport_Changed(object sender, RoutedEventArgs e)
    {
        var checkboxState = sender is CheckBox checkbox && checkbox.IsChecked.HasValue && checkbox.IsChecked.Value;
        StatusReportInterval.IsEnabled = checkboxState;
    }

    private void EnableFuel_Changed(object sender, RoutedEventArgs e)
    {
        var checkboxState = sender is CheckBox checkbox && checkbox.IsChecked.HasValue && checkbox.IsChecked.Value;
        FuelFlowThreshold.IsEnabled = checkboxState;
    }
    
    private void EnableSpeedBrake_Changed(object sender, RoutedEventArgs e)
    {
        var checkboxState = sender is CheckBox checkbox && checkbox.IsChecked.HasValue && checkbox.IsChecked.Value;
        SpeedBrakeThreshold.IsEnabled = checkboxState;
    }
    
    private void EnableGearDown_Changed(object sender, RoutedEventArgs e)
    {
        var checkboxState = sender is CheckBox checkbox && checkbox.IsChecked.HasValue && checkbox.IsChecked.Value; 
        GearDownThreshold.IsEnabled = checkboxState;
    }

    private void InitializeDayNightControls()
    {
        // Sun mode is used only when it is enabled and time mode is not. Any other combination in
        // the config, including both flags set, falls back to time mode.
        var useSunMode = ConfigFile.IsTrue("UseSunForDayNight") && !ConfigFile.IsTrue("UseTimeForDayNight");

        // Setting IsChecked here raises the Checked and Unchecked handlers. The flag stops them
        // from reacting to the initial load.
        _isUpdatingDayNightMode = true;
        UseTimeForDayNight.IsChecked = !useSunMode;
        UseSunForDayNight.IsChecked = useSunMode;
        _isUpdatingDayNightMode = false;

        UpdateDayNightModeVisibility();
        UpdateSunElevationLabels();
    }

    private void DayNightMode_Checked(object sender, RoutedEventArgs e)
    {
        if (!_isAppLoaded || _isUpdatingDayNightMode)
        {
            return;
        }

        // Setting the other box to false raises DayNightMode_Unchecked. The flag makes that
        // handler return early so it does not force the box back on.
        _isUpdatingDayNightMode = true;
        if (sender == UseTimeForDayNight)
        {
            UseSunForDayNight.IsChecked = false;
        }
        else
        {
            UseTimeForDayNight.IsChecked = false;
        }

        _isUpdatingDayNightMode = false;
        UpdateDayNightModeVisibility();
    }

    private void DayNightMode_Unchecked(object sender, RoutedEventArgs e)
    {
        if (!_isAppLoaded || _isUpdatingDayNightMode)
        {
            return;
        }

        // Unchecking the active mode would leave neither mode selected. Re-checking the other one
        // keeps exactly one mode on at all times.
        var otherMode = sender == UseTimeForDayNight ? UseSunForDayNight : UseTimeForDayNight;
        if (otherMode.IsChecked != true)
        {
            // The flag stops the re-check from re-entering DayNightMode_Checked, which would
            // otherwise uncheck this box again.
            _isUpdatingDayNightMode = true;
            otherMode.IsChecked = true;
            _isUpdatingDayNightMode = false;
        }

        UpdateDayNightModeVisibility();
    }

    private void UpdateDayNightModeVisibility()
    {
        var useSunMode = UseSunForDayNight.IsChecked == true;
        SunDayNightPanel.Visibility = useSunMode ? Visibility.Visible : Visibility.Hidden;
        TimeDayNightPanel.Visibility = useSunMode ? Visibility.Hidden : Visibility.Visible;
    }

    private void SunElevationSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
        UpdateSunElevationLabels();
    }

    private void UpdateSunElevationLabels()
    {
        // The slider ValueChanged event can fire while the XAML is still being built, before these
        // named elements exist, so every one is checked before use.
        if (SunsetAngle == null || SunriseAngle == null || SunsetHorizon == null || SunriseHorizon == null ||
            SunsetSlider == null || SunriseSlider == null)
        {
            return;
        }

        SunsetAngle.Text = $"{DegreesFromSunSlider(SunsetSlider.Value)}°";
        SunriseAngle.Text = $"{DegreesFromSunSlider(SunriseSlider.Value)}°";
        SunsetHorizon.Text = HorizonTextFromSunSlider(SunsetSlider.Value);
        SunriseHorizon.Text = HorizonTextFromSunSlider(SunriseSlider.Value);
    }

    private static int DegreesFromSunSlider(double sliderValue)
    {
        var index = (int)Math.Round(sliderValue, MidpointRounding.AwayFromZero);
        index = Math.Max(0, Math.Min(6, index));
        // Maps slider positions 0..6 to degrees 6, 4, 2, 0, -2, -4, -6, so position 3 is the
        // horizon and each step is 2 degrees. Values outside 0..6 are clamped first, so slider 8
        // reads as -6.
        return 6 - (index * 2);
    }

    private static string HorizonTextFromSunSlider(double sliderValue)
    {
        // Same rounding and clamp as DegreesFromSunSlider, so the angle text and the horizon text
        // always agree. For example, slider 2.5 rounds away from zero to 3, giving "0°" and
        // "Horizon".
        var index = (int)Math.Round(sliderValue, MidpointRounding.AwayFromZero);
        index = Math.Max(0, Math.Min(6, index));
        if (index < 3)
        {
            return "Above Horizon";
        }
        if (index > 3)
        {
            return "Below Horizon";
        }
        return "Horizon";
    }

    private void OK_UseIn3D_Changed(object sender, RoutedEventArgs e)
    {
        var checkboxState = sender is CheckBox checkbox && checkbox.IsChecked.HasValue && checkbox.IsChecked.Value; 
        // OK_UseIn3D and ShowPhrasesIn3D exclude each other. Turning one on clears the other.
        if (checkboxState)
        {
            ShowPhrasesIn3D.IsChecked = false;
        }

        SetOkState();
    }

    private void OK_ChangeProfile_Changed(object sender, RoutedEventArgs e)
    {
        var checkboxState = sender is CheckBox checkbox && checkbox.IsChecked.HasValue && checkbox.IsChecked.Value;
        OK_ChangeProfile_Changed_State(checkboxState);
    }
    
    private void OK_ChangeProfile_Changed_State(bool isChange)
    {
        OK_ProfileNameDay.IsEnabled = isChange;
        OK_UseNightProfile.IsEnabled = isChange;
        // The night profile name is enabled only if profile changes are allowed and a night
        // profile is chosen. When IsChecked is null, its enabled state is left unchanged.
        if (OK_UseNightProfile.IsChecked != null)
            OK_ProfileNameNight.IsEnabled = isChange && OK_UseNightProfile.IsChecked.Value;
    }

    private void ToggleSpotlight_OnCheckedChanged(object sender, RoutedEventArgs e)
    {
        var toggle = sender as ToggleSwitch;
        var isOn = toggle is { IsChecked: true };
        if (toggleSpotlightOff != null)
        {
            toggleSpotlightOff.IsEnabled = isOn;
        }
    }
    
    private void PhraseDuration_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        // The reminder appears only when OK_UseIn3D is explicitly unchecked. A null state does not
        // show it.
        if (OK_UseIn3D.IsChecked.HasValue && !OK_UseIn3D.IsChecked.Value)
        {
            makesure2.Visibility = Visibility.Visible;
        }

        // Selection changes made while loading are not counted as user edits.
        if (_isAppLoaded)
        {
            _phraseDurationChanged = true;
        }
    }

    private void BmsMaxRows_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        if (OK_UseIn3D.IsChecked.HasValue && !OK_UseIn3D.IsChecked.Value)
        {
            makesure1.Visibility = Visibility.Visible;
        }
    }

    private void ShowPhrasesIn3D_Changed(object sender, RoutedEventArgs e)
    {
        if (ShowPhrasesIn3D.IsChecked.HasValue && ShowPhrasesIn3D.IsChecked.Value)
        {
            OK_UseIn3D.IsChecked = false;
        }

        SetOkState();
    }

    private void YouTubeButton_Click(object sender, RoutedEventArgs e)
    {
        if (sender is System.Windows.Controls.Button button && 
            button.Tag is string tagString && 
            int.TryParse(tagString, out int linkIndex))
        {
            // The button's Tag must hold an integer key into _youtubeLinks. A Tag that is not an
            // integer is ignored with no message.
            if (_youtubeLinks.TryGetValue(linkIndex, out string? link))
            {
                try
                {
                    // UseShellExecute is required so the URL opens in the default browser instead
                    // of being started as an executable.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = link,
                        UseShellExecute = true
                    });
                }
                catch (Exception ex)
                {
                    WpfMessageBox.Show(
                        $"Failed to open link: {ex.Message}",
                        "Error",
                        WpfMessageBox.MessageBoxButtons.OK,
                        WpfMessageBox.MessageBoxIcon.Error);
                }
            }
            else
            {
                WpfMessageBox.Show(
                    $"No link found for index {linkIndex}.",
                    "Error",
                    WpfMessageBox.MessageBoxButtons.OK,
                    WpfMessageBox.MessageBoxIcon.Warning);
            }
        }
    }
    
    private void country_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        if (isUpdatingCountries) return;
        if (sender is not ComboBox changed) return;

        // Changing ItemsSource and SelectedItem below raises SelectionChanged on the other combos.
        // The flag and the finally block stop that recursion and always reset the flag.
        isUpdatingCountries = true;
        try
        {
            var allCombos = new[] { redCountry1, redCountry2, redCountry3, redCountry4 };
            var theater = Globals.DraroNoTheater;

            // Load full list
            var allCountries = BmsDb.Map.GetCountries(theater);
            var baseList = new List<string> { "None" };
            baseList.AddRange(allCountries);

            var currentSelections = new HashSet<string>();
            foreach (var cb in allCombos)
            {
                if (cb.SelectedItem is string val && val != "None" && !string.IsNullOrEmpty(val))
                    currentSelections.Add(val);
            }

            // Each combo's list is rebuilt so that a country picked in one box does not appear in
            // the others. "None" is always kept.
            foreach (var cb in allCombos)
            {
                // Copy of current selections
                var takenByOthers = new HashSet<string>(currentSelections);

                // Without removing its own selection, a box would filter out its current country,
                // and its selection would reset to "None".
                if (cb.SelectedItem is string current && current != "None")
                    takenByOthers.Remove(current); // unblock self

                var filtered = baseList.Where(c => c == "None" || !takenByOthers.Contains(c)).ToList();

                // The selection is saved before ItemsSource is replaced, because replacing it
                // clears the current selection.
                var selectedValue = cb.SelectedItem as string;
                cb.ItemsSource = filtered;

                // If the previous value is no longer offered, the box falls back to index 0, which
                // is "None".
                if (selectedValue != null && filtered.Contains(selectedValue))
                    cb.SelectedItem = selectedValue;
                else
                    cb.SelectedIndex = 0;
            }
        }
        finally
        {
            isUpdatingCountries = false;
        }
    }

    
    private void country_SelectionChangedOld(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        if (sender is not ComboBox comboBox || comboBox.SelectedItem == null)
            return;

        // Map each combo box to its paired counterpart
        ComboBox? linkedCountry;

        switch (comboBox.Name)
        {
            case "redCountry1":
                linkedCountry = redCountry2;
                break;
            case "redCountry2":
                linkedCountry = redCountry1;
                break;
            case "blueCountry1":
                linkedCountry = redCountry3;
                break;
            case "blueCountry2":
                linkedCountry = redCountry4;
                break;
            default:
                return;
        }

        // If the paired country is null or doesn't have a selection, exit
        if (linkedCountry?.SelectedItem == null)
            return;
        
        // Compare the selected items between the paired boxes
        string? selectedValue = comboBox.SelectedItem.ToString();
        string? pairedValue = linkedCountry.SelectedItem.ToString();

        if (selectedValue == pairedValue)
        {
            comboBox.SelectedIndex = 0;
        }
    }
    
    private void DragArea_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
        {
            try
            {
                // Get the window and call DragMove
                var window = GetWindow(this);
                window?.DragMove();
            }
            catch (InvalidOperationException)
            {
                // This exception may be thrown if DragMove is called in an invalid context
            }
        }
    }

    private void UseSearchWildCard_Checked(object sender, RoutedEventArgs e)
    {
        // Only changes made after load mark a restart as required, so initial binding does not
        // trigger the notice.
        if (_isAppLoaded)
        {
            _restartRequired = true;
        }
        ShowHideRestart();
    }


    private void SelectCmdTab(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        SelectTabByName("CmdTab");
    }
    
    private void RestrictToCallSign_Change(object sender, RoutedEventArgs e)
    {
        ShowRestartDueToVocalChanges();
    }

    private void FvUseCallSign_Change(object sender, RoutedEventArgs e)
    {
        var checkboxState = sender is CheckBox checkbox && checkbox.IsChecked.HasValue && checkbox.IsChecked.Value;
        if (!checkboxState)
        {
            FvMustSayCallSign.IsEnabled = false;
        }
        else
        {
            FvMustSayCallSign.IsEnabled = true;
        }

        ShowRestartDueToVocalChanges();
    }

    private void FvMustSayCallSign_Change(object sender, RoutedEventArgs e)
    {
        ShowRestartDueToVocalChanges();
    }
    
    private void SetFvMustSayState()
    {
        if (FvUseCallSign.IsChecked.HasValue)
            FvMustSayCallSign.IsEnabled = FvUseCallSign.IsChecked.Value;
    }
    
    private void registrationCode_GotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
    {
        // The placeholder text is cleared on focus, matched without regard to case or surrounding
        // spaces, so the user types into an empty box.
        if (registrationCode.Text.Trim().Equals("unregistered", StringComparison.OrdinalIgnoreCase))
        {
            registrationCode.Clear();
        }
    }
    
    private void PasteId_OnClick(object sender, RoutedEventArgs routedEventArgs)
    {
        if (System.Windows.Clipboard.ContainsText())
        {
            registrationCode.Clear();
            registrationCode.Text  = System.Windows.Clipboard.GetText();
        }
    }
    
    private void EnableResizableMessageBox_Changed(object sender, RoutedEventArgs e)
    {
        var checkBox = (CheckBox)sender;

        // Save the state to the config file
        if (checkBox.IsChecked!.HasValue && checkBox.IsChecked.Value)
        {
            ConfigFile.AddEntry("EnableResizableMessageBox", "True");
        }
        else ConfigFile.AddEntry("EnableResizableMessageBox", "False");
    }

    private void CheckBmsFull()
    {
        // With the alternate launcher, the key file is locked to "BMS - Auto". If that entry is
        // missing from the list, a warning is shown instead.
        if (useAlternateLauncher.IsChecked!.GetValueOrDefault())
        {
            keyFileList.IsEnabled = false;

            const string bmsFull = "BMS - Auto";

            if (_selectedKeyFile != bmsFull)
            {
                var index = keyFileList.Items.IndexOf(bmsFull);

                if (index != -1)
                {
                    keyFileList.SelectedIndex = index;
                    _selectedKeyFile = keyFileList.SelectedItem?.ToString();
                }
                else
                {
                    missingBmsFull.Visibility = Visibility.Visible;
                }
            }
            else
            {
                missingBmsFull.Visibility = Visibility.Hidden;
            }
        }
        else
        {
            missingBmsFull.Visibility = Visibility.Hidden;
            keyFileList.IsEnabled = true;
        }
    }

    private void SetPressKeyStyle(bool forceHideHighlight = false)
    {
        // The highlight is shown only while fewer commands have been read than the minimum, unless
        // forceHideHighlight is set.
        if (forceHideHighlight || !(Globals.CommandsRead < Globals.MinCommandsToRead))
        {
            PressKeystrokesBorder.BorderBrush = System.Windows.Media.Brushes.Transparent;
            PressKeystrokesBorder.BorderThickness = new Thickness(0);
            press_add_keystrokes.Visibility = Visibility.Hidden;            
        }
        else
        {
            PressKeystrokesBorder.BorderBrush = new System.Windows.Media.SolidColorBrush(
                System.Windows.Media.Color.FromRgb(253, 192, 43));
            PressKeystrokesBorder.BorderThickness = new Thickness(2);
            press_add_keystrokes.Visibility = Visibility.Visible;
        }
    }
    
    private void addHtmlBriefing(bool isAdd)
    {
        // The cfg entry is written as "1" or "0", not as True or False.
        var isAddStr = isAdd? "1": "0";
        FalconCfgFile.SetEntry("g_bBriefHTML", isAddStr, "");
    }
}
