using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using BridaVex.keyStrokes;
using BridaVex.map;
using BridaVex.Forms.WPF.Controls;
using BridaVex.setup;
using Microsoft.Win32;
using UserControl = System.Windows.Controls.UserControl;

namespace BridaVex.Forms.WPF
{
    /// <summary>
    /// Interaction logic for ConfigFormWpf.xaml
    /// </summary>
    public partial class ConfigFormWpf : Window
    {
        #region MY_CUSTOM_EVENTS

        private void SettingsButton_Click_(object sender, RoutedEventArgs e)
        {
            if (UserOptions != null && PluginsTab != null)
            {
                UserOptions.SelectedItem = PluginsTab;
                // Moving focus to another element after switching the selected tab; the selection
                // itself is already set on the line above.
                SysTab.Focus(); // Focus another element first
            }
            else
            {

            }
        }      

        private void OK_Browse_Click(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                Title = "Select OpenKneeboard exe.",
                InitialDirectory = @"C:\Program Files\OpenKneeboard\bin\",
                Filter = "exe file (*.exe)|*.exe"
            };

            // ShowDialog returns a nullable bool, so cancel and close both leave the path and
            // config untouched.
            if (openFileDialog.ShowDialog() == true)
            {
                OK_Path.Text = openFileDialog.FileName;
                ConfigFile.AddEntry("OK_Path", openFileDialog.FileName);
            }
        }

        private void EZBoardsBrowse_Click(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                Title = "Select EZBoards BAT file",
                InitialDirectory = string.Empty,
                Filter = "BAT files (*.bat)|*.bat"
            };

            if (openFileDialog.ShowDialog() == true)
            {
                EzBoardsPath.Text = openFileDialog.FileName;
                ConfigFile.AddEntry("EzBoardsPath", openFileDialog.FileName);
            }
        }

        private void extFuelTrans_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ToggleSwitch ts = sender as ToggleSwitch;
            // The label follows the switch state: checked reads "WING FIRST", unchecked reads
            // "NORM".
            ts.Text = ts.IsChecked ? "WING FIRST" : "NORM";
        }

        private void checkForUpdateBtn_Click(object sender, RoutedEventArgs e)
        {
            UpdateChecker.CheckForUpdate(true);
        }

        public void SelectTabByName(string tabName)
        {
            foreach (var item in UserOptions.Items)
            {
                if (item is TabItem tab && tab.Name == tabName)
                {
                    UserOptions.SelectedItem = tab;
                    return;
                }
            }
            

            // Reached only when no tab has the given name; the selection is left unchanged.
            WellaVo.WriteToVaLog($"Tab '{tabName}' not found.", "blue");
            PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
        }

        private void SetTabVisibility(string tabName, bool isHide)
        {
            foreach (var item in UserOptions.Items)
            {
                if (item is TabItem tab && tab.Name == tabName)
                {
                    // Hiding stops at the first matching tab, while showing keeps scanning and
                    // makes every tab with that name visible.
                    if (isHide)
                    {
                        tab.Visibility = Visibility.Collapsed;
                        return;
                    }
                    else
                    {
                        tab.Visibility = Visibility.Visible;
                    }
                }
            }
        }


        private void keyFileList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem can be null when the list is cleared or refilled, and ToString would
            // then throw.
            if (keyFileList.SelectedItem == null)
                return;
            _selectedKeyFile = keyFileList.SelectedItem.ToString();
            var keyFileFullPath = $"{Globals.FalconKeyDir}{_selectedKeyFile}.key";
            // The reload flag is only ever set here, never cleared, so picking a different file
            // and then going back to the original still leaves it set.
            if (keyFileFullPath != ConfigFile.GetEntry("KeyFile"))
                _reloadKeyFile = true;
            ConfigFile.AddEntry("KeyFile", keyFileFullPath);

        }

        private void useAlternateLauncher_Changed(object sender, RoutedEventArgs e)
        {
            CheckBmsFull();
            
        }

        private void CreateKeyFileButton_Click(object sender, RoutedEventArgs e)
        {
            // Filters are written to the config before merging so KeyFileMerger sees the current
            // choices; the key file path is pushed to the host and to the plugin config for the
            // same reason.
            SaveKeyFiltersToCfg();
            var keyFileName = $"{Globals.FalconKeyDir}{_selectedKeyFile}.key";
            ((dynamic)Globals.vaProxy).SetText("KeyFile", keyFileName);
            ConfigFile.AddEntry("KeyFile", keyFileName); //-Write to BMS Plugin config

            ConfigFile.AddEntry("BmsVersion", _selectedVersion); //-Write to BMS Plugin config

            //Generate keyfile for selected Version

            var mergeOk = KeyFileMerger.Create(true);
            // The button style reflects whether the merge succeeded.
            SetPressKeyStyle(mergeOk);
        }

        private void cb_FilterKey_Changed(object sender, RoutedEventArgs e)
        {
            var cbFilterKey = (CheckBox)sender;

            var cbName = cbFilterKey.Name;
            // Relies on a naming rule: the checkbox "ch5FilterKeyCb" pairs with the combo box
            // "ch5FilterKey" and the modifier combo "ch5FilterMod". A checkbox that breaks this
            // pattern makes FindName return null and the next assignment throw.
            var comboBoxName = cbName.Replace("Cb", ""); //cbFilterKey name is like ch5FilterKeyCb so here is ch5FilterKey
            var cbVal = this.FindName(comboBoxName) as ComboBox; //find comobx by name

           // IsChecked.Value assumes a two-state checkbox; a three-state one left indeterminate
           // would throw here.
           cbVal.IsEnabled = cbFilterKey.IsChecked.Value; //only if chekcbox is checked should we enable cb
           var modName = cbName.Replace("KeyCb", "Mod"); //cb name is like ch5FilterKeyCb so here is ch5FilterMod
           var cbMod = this.FindName(modName) as ComboBox;

            cbMod.IsEnabled = cbFilterKey.IsChecked.Value;

        }


        private async void addTheaterBtn_Click(object sender, RoutedEventArgs e)
        {
            // Saved before the build because GenTheaterData may change the active theater and the
            // finally-style restore below depends on this value.
            string curTheater = Globals.DraroNoTheater; //User selected theater just in case we fail

            SpinnerImageThr.Visibility = Visibility.Visible; //Show Loading spinner

            var rotateStoryboard = (Storyboard)FindResource("SpinnerRotateThrAnimation");
            rotateStoryboard.Begin();

            try
            {
      
                // GenTheaterData runs on a worker thread so the spinner keeps animating; only the
                // returned tuple crosses back, and every control update after the await runs on
                // the UI thread again.
                var (isCreatedAsy, theaterAsy) = await Task.Run(() =>
                {
                    var (isCreated, theater) = Config.GenTheaterData();
                    return (isCreated, theater);
                });

                if (isCreatedAsy)
                {
                    Globals.DraroNoTheater = theaterAsy;

                    addTheaterImageBorder.BorderBrush = Brushes.Transparent;
                    addTheaterImageBorder.BorderThickness = new Thickness(0);
                }
            }
            catch (Exception ex)
            {
                //No need to give up, default data is all we need
                WellaVo.WriteToVaLog("Error creatign theater data:\n " + ex.Message, "red");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
            }

            // The add-theater image is hidden on success and on failure alike, since this line
            // sits outside the try.
            addTheaterImage.Visibility = Visibility.Hidden;

            rotateStoryboard.Stop();
            SpinnerImageThr.Visibility = Visibility.Collapsed; //close loading spinner

            //Reload the data for the correct theater
            Globals.DraroNoTheater = curTheater;
            AirportsData.DefineTheater(curTheater);
        }

        private void showTheaterBtn_Click(object sender, RoutedEventArgs e)
        {
            Helper.SendTheaterForm.Create(null);
        }

        private void showAllphrasesBtn_Click(object sender, RoutedEventArgs e)
        {
            Helper.SendPhraseForm.Create();
        }

        private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
        }

        private void DonationButton_Click(object sender, RoutedEventArgs e)
        {
            string url = "https://www.paypal.com/paypalme/sampledonations";
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }

        private void SetDebugMode_Changed(object sender, RoutedEventArgs e)
        {
            var cb = (CheckBox)sender;
            // An indeterminate checkbox counts as unchecked, so debug mode turns off.
            if (cb.IsChecked.HasValue && cb.IsChecked.Value)
            {
                Globals.DraroNoDebug = true;
                WellaVo.WriteToVaLog($"Running DraroNo BMS in debug mode", "purple");
                WellaVo.WriteToVaLog("Debug mode is enabled", "purple");
            }
            else
            {
                Globals.DraroNoDebug = false;
                WellaVo.WriteToVaLog("Debug mode is disabled", "purple");
            }  
        }

        private void draronoDummyMode_Changed(object sender, RoutedEventArgs e)
        {
            var cb = (CheckBox)sender;
            // A null state counts as unchecked, so real commands are sent.
            if (cb.IsChecked ?? false)
            {
                Globals.DraroNoDummyMode = true;
                WellaVo.WriteToVaLog("🛠 DraroNo BMS is now running in **DUMMY MODE** — No keys will be sent to the simulator.", "blue");
                WellaVo.WriteToVaLog("All keypresses will be logged only.", "blue");
            }
            else
            {
                Globals.DraroNoDummyMode = false;
                WellaVo.WriteToVaLog("Dummy mode is now disabled. Plugin will send real commands.", "blue");
            }
        }

        private void VlcDelete_Checked(object sender, RoutedEventArgs e)
        {
            var cb = (CheckBox)sender;
            SetCbColor(cb);
        }

        private void EnableInMp_Checked(object sender, RoutedEventArgs e)
        {
            var cb = (CheckBox)sender;
            SetCbColor(cb);
        }

        private void SetVlcDeleteCbColor(CheckBox cb)
        {
            var isChecked = (cb.IsChecked.HasValue && cb.IsChecked.Value);

            if (isChecked)
            {
                cb.Background = Brushes.DarkSalmon;
            }
            else
            {
                cb.Background = Brushes.White;
            }
        }
        private void SetCbColor(CheckBox cb)
        {
            var isChecked = (cb.IsChecked.HasValue && cb.IsChecked.Value);

            if (isChecked)
            {
                cb.Background = Brushes.DarkSalmon;
            }
            else
            {
                cb.Background = Brushes.White;
            }
        }

        private void openLog_Click(object sender, RoutedEventArgs e)
        {
            WellaVo.ShowLogFile("logFile");
        }

        private void openErrLog_Click(object sender, RoutedEventArgs e)
        {
            WellaVo.ShowLogFile("errorLogFile");

        }

        private void ClearLogFile_Click(object sender, RoutedEventArgs e)
        {
            WellaVo.CreateLogFile("logFile", true);

            Config.SaySomething("Cleared",true,70);
        }

        private void ClearErrLogFile_Click(object sender, RoutedEventArgs e)
        {
            WellaVo.CreateLogFile("errorLogPath", true);

            Config.SaySomething("Cleared", true, 70);

        }
        #endregion

        private void cmdsProg_CheckedChanged(object sender, RoutedEventArgs e)
        {
            var cb = (ToggleSwitch)sender;
            var cbName = cb.Name;
            // Only the last character of the switch name is used as the program number, so names
            // must end in a single digit 1 to 6; any other ending is rejected below with an error
            // sound.
            var id = cbName.Substring(cbName.Length - 1);

            CMDS flareDeploy;
            CMDS chaffDeploy;

            switch (id)
            {
                case "1":
                    chaffDeploy = chaff_1;
                    flareDeploy = flare_1;
                    break;
                case "2":
                    chaffDeploy = chaff_2;
                    flareDeploy = flare_2;
                    break;
                case "3":
                    chaffDeploy = chaff_3;
                    flareDeploy = flare_3;
                    break;
                case "4":
                    chaffDeploy = chaff_4;
                    flareDeploy = flare_4;
                    break;
                case "5":
                    chaffDeploy = chaff_5;
                    flareDeploy = flare_5;
                    break;
                case "6":
                    chaffDeploy = chaff_6;
                    flareDeploy = flare_6;
                    break;
                default:
                    chaffDeploy = null;
                    flareDeploy = null;
                    break;
            }

            if (flareDeploy is null || chaffDeploy is null) 
            {
                WellaVo.WriteToVaLog($"Cannot toggle CMDS for {cb.Name}", "red");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
                return;
            }

            if (cb.IsChecked)
            {
               chaffDeploy.IsEnabled = true;
                flareDeploy.IsEnabled = true;
            }
            else
            {
                chaffDeploy.IsEnabled = false;
                flareDeploy.IsEnabled = false;
            }

          
        }

        private void mfdSel_CheckedChanged(object sender, RoutedEventArgs e)
        {
            var cb = (ToggleSwitch)sender;
            var cbName = cb.Name;
            // Strips a three-character suffix, so a switch named "navSel" maps to "nav"; names of
            // any other shape fall to the default and are ignored silently.
            var mfdType = cbName.Remove(cbName.Length - 3);

            MfdControl mfd;

            switch (mfdType)
            {
                case "nav":
                    mfd = mfd_nav;
                    break;
                case "aa":
                    mfd = mfd_aa;
                    break;
                case "ag":
                    mfd = mfd_ag;
                    break;
                case "dgft":
                    mfd = mfd_dgft;
                    break;
                case "msl":
                    mfd = mfd_msl;
                    break;
                default:
                    mfd = null;
                    break;

            }

            if (mfd is null)
            {
                return;
            }

            if (cb.IsChecked == true)
            {
                mfd.IsEnabled = true;
            }
            else
            {
                mfd.IsEnabled = false;
            }
        }

        private void registerButton_Click(object sender, RoutedEventArgs e)
        {
                // The product code is stored in the registry only when the key validates; an
                // invalid key leaves the stored value unchanged.
                var isValid = CheckRegKey(false);
                if (isValid)
                {
                    MyRegistry.SetRegKeyVal("productCode", registrationCode.Text);
                }

           
        }

        private void backupBtn_Click(object sender, RoutedEventArgs e)
        {
            BackupFiles();
            Config.SaySomething("All saved", true, 70);
        }

        private void BackupFiles()
        {
            var savedGamesViperDir =
                Path.Combine(Globals.FalconDir, "User", "Config");

            var backupAppFolder = Path.Combine(((dynamic)Globals.vaProxy).AppsDir, Globals.PluginName, "bck");

            // The backup folder is emptied on every run, so only the latest backup is kept.
            if (Directory.Exists(backupAppFolder))
                Directory.Delete(backupAppFolder, true);

            Directory.CreateDirectory(backupAppFolder);

            // The selected key file is always backed up, even if no key file is selected, in which
            // case the name becomes just ".key".
            var keyName = $"{keyFileList.SelectedItem}.key";

            var filesForBackup = new List<string>{ keyName};

            if (ConfigFile.IsTrue("backupXml"))
            {
                // With backupXml set, every XML file at the top level of the config folder is
                // added; subfolders are not searched.
                string[] fileList = Directory.GetFiles(savedGamesViperDir, "*.xml");

                foreach (string file in fileList)
                {
                    filesForBackup.Add(Path.GetFileName(file));
                }
            }

            // All names are relative to the config folder, so entries in CfgBackupFiles must be
            // file names inside it.
            filesForBackup.AddRange(Globals.CfgBackupFiles);

            foreach (var file in filesForBackup)
            {
                FileIo.Backup(Path.Combine(savedGamesViperDir, file));
            }

            // The voice library file is backed up only for this one plugin name and only when its
            // checkbox is ticked; a null state counts as unticked.
            if (Globals.PluginName == "DraroNo FV BMS F16" && BackupFvLibrary.IsChecked.HasValue && BackupFvLibrary.IsChecked.Value)
            {
                var fvFile = Path.Combine(((dynamic)Globals.vaProxy).AppsDir, "DraroNo BMS F16.fvx");
                FileIo.Backup(fvFile);
            }
        }
    }
}
