using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using Ookii.Dialogs.Wpf;

using System.Windows.Threading;


using BMSManualFinder;

using BridaVex.commands;
using BridaVex.commands.other;
using BridaVex.map;
using BridaVex.setup;

using Color = System.Windows.Media.Color;


namespace BridaVex.Forms.WPF
{
    /// <summary>
    /// Interaction logic for ConfigFormWpf.xaml
    /// </summary>
    public partial class ConfigFormWpf : Window
    {
        /// <summary>
        /// Loads the theater red side countries and the selected colors into the controls.
        /// </summary>
        private void LoadTheaterRedSideSettingsIntoControls()
        {
            // While this flag is set, change handlers raised by filling the controls below can
            // tell a load from a user edit. The finally block clears it even if a config read
            // throws.
            _isLoadingTheaterRedSideSettings = true;
            try
            {
                PopulateCountyComboBox(redCountry1, "redCountry1", 0);
                PopulateCountyComboBox(redCountry2, "redCountry2", 0);
                PopulateCountyComboBox(redCountry3, "redCountry3", 0);
                PopulateCountyComboBox(redCountry4, "redCountry4", 0);

                SelectGray.IsChecked = ConfigFile.IsTrue("SelectGray");
                SelectBrown.IsChecked = ConfigFile.IsTrue("SelectBrown");
                SelectOrange.IsChecked = ConfigFile.IsTrue("SelectOrange");
                SelectYellow.IsChecked = ConfigFile.IsTrue("SelectYellow");
                SelectRed.IsChecked = ConfigFile.IsTrue("SelectRed");
                SelectWhite.IsChecked = ConfigFile.IsTrue("SelectWhite");
                SelectGreen.IsChecked = ConfigFile.IsTrue("SelectGreen");
                SelectBlue.IsChecked = ConfigFile.IsTrue("SelectBlue");

                UseThreatColors.IsChecked = ConfigFile.IsTrue("UseThreatColors");
                
                useRedBlueCountryNames.IsChecked = ConfigFile.IsTrue("useRedBlueCountryNames");
            }
            finally
            {
                _isLoadingTheaterRedSideSettings = false;
            }
            // This runs after the flag is cleared, so the colour state it sets is treated as a
            // normal update.
            SetCountryColorState(ConfigFile.IsTrue("useRedBlueCountryNames"));
        }

        private void PopulateCountyComboBox(System.Windows.Controls.ComboBox comboBox, string configKey, int defaultIndexIfNotFound)
        {
            string currentTheater = Globals.DraroNoTheater;
            List<string> countries = BmsDb.Map.GetCountries(currentTheater);

            // "None" is always at index 0, so a default index of 0 means no country. The theater's
            // countries start at index 1.
            List<string> items = new List<string> { "None" };
            items.AddRange(countries);

            comboBox.ItemsSource = items;

            string savedValue = ConfigFile.GetEntry(configKey);
            // The match is exact and case-sensitive. A saved name that is missing from the current
            // theater, or a missing entry, gives -1 and falls back to the default.
            int selectedIndex = items.IndexOf(savedValue);

            comboBox.SelectedIndex = selectedIndex != -1 ? selectedIndex : defaultIndexIfNotFound;
        }

        private Dictionary<string, FrameworkElement> CollectAllNamedElements(DependencyObject parent)
        {
            var result = new Dictionary<string, FrameworkElement>();
            if (parent == null) return result;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child == null) continue;

                // Skip Image elements entirely
                if (child is Image) continue;

                if (child is FrameworkElement fe)
                {
                    // Blocks until the dispatcher has processed the queued work at Render priority
                    // or higher, so each element's pending layout and template work is done before
                    // its name is read.
                    fe.Dispatcher.Invoke(() => { }, DispatcherPriority.Render);
                    if (!string.IsNullOrEmpty(fe.Name) && !result.ContainsKey(fe.Name))
                    {
                        // CMDS and MfdControl are stored as a whole. The continue skips the tab
                        // scan and the descent below, so named controls inside them are never
                        // collected on their own.
                        if (fe.GetType().Name == "CMDS" || fe.GetType().Name == "MfdControl")
                        {
                            result[fe.Name] = fe;
                            continue;
                        }
                        else if (IsInputElement(fe))
                        {
                            result[fe.Name] = fe;
                        }
                    }
                }

                if (child is TabControl tabControl)
                {
                    foreach (var tab in tabControl.Items.OfType<TabItem>())
                    {
                        tab.ApplyTemplate();
                        if (tab.ContentTemplate != null || tab.Content != null)
                        {
                            // Selecting each tab makes its content load into the visual tree so it
                            // can be walked. When the loop ends, the last tab with content is left
                            // selected.
                            tab.IsSelected = true;
                            tab.UpdateLayout();
                            if (tab.Content is DependencyObject tabContentRoot)
                            {
                                // Names are merged on a first-found-wins basis. A duplicate name
                                // from a later tab or a deeper level never replaces an earlier
                                // one.
                                var tabChildren = CollectAllNamedElements(tabContentRoot);
                                foreach (var kvp in tabChildren)
                                    if (!result.ContainsKey(kvp.Key)) result[kvp.Key] = kvp.Value;
                            }
                        }
                    }
                }

                var subChildren = CollectAllNamedElements(child);
                foreach (var kvp in subChildren)
                    if (!result.ContainsKey(kvp.Key)) result[kvp.Key] = kvp.Value;
            }

            return result;
        }

        private Dictionary<string, FrameworkElement> CollectAllNamedElementsAll(DependencyObject parent)
        {
            var result = new Dictionary<string, FrameworkElement>();
            if (parent == null) return result;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child == null || child is Image) continue;

                if (child is FrameworkElement fe)
                {
                    fe.Dispatcher.Invoke(() => { }, DispatcherPriority.Render);
                    if (!string.IsNullOrEmpty(fe.Name) && !result.ContainsKey(fe.Name))
                    {
                        // Unlike CollectAllNamedElements, there is no continue here, so a CMDS or
                        // MfdControl at this level is still descended into. The recursion below
                        // uses CollectAllNamedElements, so that difference only holds for this
                        // first level.
                        if (IsInputElement(fe) || fe.GetType().Name == "CMDS" || fe.GetType().Name == "MfdControl")
                        {
                            result[fe.Name] = fe;
                        }
                    }
                }

                if (child is TabControl tabControl)
                {
                    foreach (var tab in tabControl.Items.OfType<TabItem>())
                    {
                        tab.ApplyTemplate();
                        if (tab.ContentTemplate != null || tab.Content != null)
                        {
                            tab.IsSelected = true;
                            tab.UpdateLayout();
                            if (tab.Content is DependencyObject tabContentRoot)
                            {
                                // Tab content is walked with CollectAllNamedElements, which stops
                                // at CMDS and MfdControl controls.
                                var tabChildren = CollectAllNamedElements(tabContentRoot);
                                foreach (var kvp in tabChildren)
                                    if (!result.ContainsKey(kvp.Key)) result[kvp.Key] = kvp.Value;
                            }
                        }
                    }
                }

                var subChildren = CollectAllNamedElements(child);
                foreach (var kvp in subChildren)
                    if (!result.ContainsKey(kvp.Key)) result[kvp.Key] = kvp.Value;
            }

            return result;
        }

        private void CheckSupportedTheater()
        {
            var theaterId = Globals.DraroNoTheater;

            // An unsupported theater is highlighted with a coloured border and the add-theater
            // image.
            if (!AirportsData.SupportedTheaters.ContainsKey(theaterId))
            {
                addTheaterImageBorder.BorderBrush = new SolidColorBrush(Color.FromRgb(253, 192, 43));
                addTheaterImageBorder.BorderThickness = new Thickness(2);
                addTheaterImage.Visibility = Visibility.Visible;
            }
            else
            {
                addTheaterImageBorder.BorderBrush = Brushes.Transparent;
                addTheaterImageBorder.BorderThickness = new Thickness(0);
                addTheaterImage.Visibility = Visibility.Hidden;
            }
        }

        private void GetGameNames()
        {
            string version = Globals.BmsVersion;
            string keyPath = @"SOFTWARE\WOW6432Node\Benchmark Sims\Falcon BMS " + version;

            RegistryKey localMachineKey = Registry.LocalMachine;
            try
            {
                using (RegistryKey key = localMachineKey.OpenSubKey(keyPath))
                {
                    if (key != null)
                    {
                        byte[] registryCallsignValue = (key.GetValue("PilotCallsign")) as byte[];
                        byte[] registryPoilotNameValue = (key.GetValue("PilotName")) as byte[];
                        
                        // A missing value falls back to the default names, as does a missing key
                        // or any exception below, so the label always gets a callsign.
                        _callSign = registryCallsignValue != null ? ReadPilotCallsign(registryCallsignValue) : "Viper";
                        _pilotName = registryPoilotNameValue != null ? ReadPilotCallsign(registryPoilotNameValue) : "Joe Pilot";
                    }
                    else
                    {
                        WellaVo.WriteToVaLog("Registry key not found. Has BMS been run once?", "orange");
                        _callSign = "Viper";
                        _pilotName = "Joe Pilot";
                    }
                }
            }
            catch (Exception ex)
            {
                WellaVo.LogError(ex);
                _callSign = "Viper";
                _pilotName = "Joe Pilot";
                WellaVo.WriteToVaLog("Could not read call sign. Ensure BMS has run at least once.", "orange");
            }

            callSignLbl.Text = "Callsign: " + _callSign;
        }

        /// <summary>
        /// Bytes are kept up to the first zero byte and then decoded as UTF-8. For example, "Viper"
        /// followed by padding zeros gives "Viper". With no zero byte, the whole array is decoded,
        /// and an empty array gives an empty string.
        /// </summary>
        public string ReadPilotCallsign(byte[] bt)
        {
            byte[] resultArray = Array.Empty<byte>();

            for (int count1 = 0; count1 < bt.Length; ++count1)
            {
                if (bt[count1] == (byte)0)
                {
                    return Encoding.UTF8.GetString(resultArray);
                }

                Array.Resize(ref resultArray, resultArray.Length + 1);
                resultArray[resultArray.Length - 1] = bt[count1];
            }

            return Encoding.UTF8.GetString(resultArray);
        }

        private bool CheckRegKey(bool isFirst = true)
        {
            string license = productID.Text;

            // The 5-character prefix is removed only when the whole text is 44 characters long,
            // which leaves 39 characters. Any other length is used exactly as entered.
            if (license.Length == 44 && license.Substring(0, 5) == "JBMS-")
            {
                license = license.Substring(5, license.Length - 5);
            }

            // One key is generated per tier. The entered code is checked against all three, and
            // the if chain below decides which tier applies.
            string correctLicense = Licensing.GenerateLicenseKey(license, "normal");
            string correctLicenseSp = Licensing.GenerateLicenseKey(license, "sp");
            string correctLicensePro = Licensing.GenerateLicenseKey(license, "pro");

            string regKey = registrationCode.Text;

            if (regKey == correctLicense || regKey == correctLicenseSp || regKey == correctLicensePro)
            {
                confirmationLabel.Text = "DraroNo Plugin is registered";
                confirmationLabel.Foreground = new SolidColorBrush(Colors.CornflowerBlue);
                registerButton.IsEnabled = true;

                Globals.IsDraroNoBmsRegistered = true;

                RegLabelTop.Text = "";

                if (regKey == correctLicense)
                {
                    RegLabel.Visibility = Visibility.Hidden;
                    RegLabel.Text = "";
                    Globals.LicenseType = Licensing.LicenseType.Normal;


                }
                else if (regKey == correctLicenseSp)
                {
                    // _isPrivateSet only changes from false to true, and only when the tier held
                    // before this check was neither Special nor Pro.
                    if (!_isPrivateSet && Globals.LicenseType != Licensing.LicenseType.Special && Globals.LicenseType != Licensing.LicenseType.Pro)
                    {
                        _isPrivateSet = true;
                    }
                    RegLabel.Visibility = Visibility.Visible;
                    RegLabel.Text = "Sp";
                    Globals.LicenseType = Licensing.LicenseType.Special;
                    RegLabel.Foreground = new SolidColorBrush(Colors.Green);

                }
                else if (regKey == correctLicensePro)
                {
                    if (!_isPrivateSet && Globals.LicenseType != Licensing.LicenseType.Special && Globals.LicenseType != Licensing.LicenseType.Pro)
                    {
                        _isPrivateSet = true;
                    }
                    RegLabel.Visibility = Visibility.Visible;
                    RegLabel.Text = "Pro";
                    RegLabel.Foreground = new SolidColorBrush(Colors.CornflowerBlue);
                    Globals.LicenseType = Licensing.LicenseType.Pro;
                }

                return true;
            }
            else
            {
                // isFirst only picks the message. The registration state is cleared either way.
                confirmationLabel.Text = isFirst ? "Unregistered" : "Wrong license key.";
                confirmationLabel.Foreground = new SolidColorBrush(Colors.Red);
                Globals.IsDraroNoBmsRegistered = false;
                RegLabelTop.Text = "Unregistered";
                return false;
            }
        }

        private void PopulateCombo(ComboBox combo, string cfgName, List<string> valuesList)
        {
            if (combo == null) throw new ArgumentNullException(nameof(combo));

            // Only file names without folder or extension are shown and compared. For example, the
            // path of korea.txt shows as "korea", so a saved entry matches whatever folder it came
            // from.
            var shortNames = valuesList
                .Select(Path.GetFileNameWithoutExtension)
                .ToList();

            combo.ItemsSource = shortNames;
            
            var currentName = Path.GetFileNameWithoutExtension(
                ConfigFile.GetEntry(cfgName)
            );

            int idx = shortNames.IndexOf(currentName);
            // An unknown or missing saved entry selects the first item.
            if (idx == -1) idx = 0;
            combo.SelectedIndex = idx;
        }

        private void downloadVlsBtn_Click(object sender, RoutedEventArgs e)
        {
            VlcInstallerWpf.InstallVlc(this);
            
            // Installation is checked again afterwards, so the button reflects the real result,
            // including a cancelled install.
            _isVlcInstalled = VLCInstaller.CheckIfIsInstalled();

            SetVlcDownloadBtnState();
        }

        private void SetVlcDownloadBtnState()
        {
            if (!_isVlcInstalled)
            {
                installVlsImageBorder.BorderBrush = new SolidColorBrush(Color.FromRgb(253, 192, 43));
                installVlsImageBorder.BorderThickness = new Thickness(2);
                installVlcArrow.Visibility = Visibility.Visible;
                downloadVlsBtn.Content = "Install VLC player";
            }
            else
            {
                installVlsImageBorder.BorderBrush = Brushes.Transparent;
                installVlsImageBorder.BorderThickness = new Thickness(0);
                installVlcArrow.Visibility = Visibility.Hidden;
                downloadVlsBtn.Content = "Reinstall VLC player";
            }
            SetCbColor(VlcDelete);
        }

        private void SetBmsManual()
        {
            if (!_isBmsManualReady)
            {
                BuildIndexBorder.BorderBrush = new SolidColorBrush(Color.FromRgb(253, 192, 43));
                BuildIndexBorder.BorderThickness = new Thickness(2);
                BuildIndexImg.Visibility = Visibility.Visible;
                BuildIndexBtn.Content = "Build index";
                UseSearchWildCard.IsEnabled = false;
            }
            else
            {
                BuildIndexBorder.BorderBrush = Brushes.Transparent;
                BuildIndexBorder.BorderThickness = new Thickness(0);
                BuildIndexImg.Visibility = Visibility.Hidden;
                BuildIndexBtn.Content = "Rebuild index";
                UseSearchWildCard.IsEnabled = true;
            }
        }

        private void ShowHideRestart()
        {
            if (_restartRequired)
            {
                bmsSearchHazard.Visibility = Visibility.Visible;
                bmsSearchRestartVA.Visibility = Visibility.Visible;
            }
            else
            {
                bmsSearchHazard.Visibility = Visibility.Hidden;
                bmsSearchRestartVA.Visibility = Visibility.Hidden;
            }
        }

        private void BmsVersion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _selectedVersion = BmsVersion.SelectedItem?.ToString();
            // The global version changes at once, before anything is saved. GetGameNames and the
            // map file name both read it.
            Globals.BmsVersion = _selectedVersion;
            UpdateBmsVersionWarning();
        }

        private void UpdateBmsVersionWarning()
        {
            // The restart warning shows when the chosen version differs from the saved one or the
            // theater countries differ from the config.
            if (_selectedVersion != ConfigFile.GetEntry("BmsVersion") || HasTheaterCountriesChangedFromConfig())
            {
                BmsVersionHazard.Visibility = Visibility.Visible;
                BmsVersionRestartVA.Visibility = Visibility.Visible;
            }
            else
            {
                BmsVersionHazard.Visibility = Visibility.Hidden;
                BmsVersionRestartVA.Visibility = Visibility.Hidden;
            }
        }

        public void SaveMusicData()
        {
            // int.Parse throws if either preset combo has no selection or holds a non-numeric
            // item. The parsed numbers pick the array slot that the texts are written to.
            _musicPlaylistPreset = int.Parse(MusicPlaylistFilePreset.SelectedItem.ToString());
            _musicFolderPreset = int.Parse(MusicFolderPreset.SelectedItem.ToString());

            ConfigFile.AddEntry("MusicPlaylistFilePreset", MusicPlaylistFilePreset.SelectedItem.ToString());
            ConfigFile.AddEntryArray("MusicPlaylistFile", MusicPlaylistFile.Text, _musicPlaylistPreset);
            ConfigFile.AddEntry("MusicFolderPreset", MusicFolderPreset.SelectedItem.ToString());
            ConfigFile.AddEntryArray("MusicFolder", MusicFolder.Text, _musicFolderPreset);
        }

        private void BrowseForFileButton(string title, string filter, string initDir, TextBox relatedTextBox)
        {
            string savedPath = relatedTextBox.Text;
            string selectedFile = savedPath;

            // The file dialog runs on its own STA thread. Join blocks the calling thread until the
            // dialog closes, and selectedFile is read only after Join returns.
            Thread staThread = new Thread(() =>
            {
                var dlg = new OpenFileDialog
                {
                    Title = title,
                    Filter = filter,
                    InitialDirectory = Directory.Exists(initDir) ? initDir : Environment.CurrentDirectory
                };
                // A cancelled dialog leaves selectedFile as the original text, so the text box
                // keeps its value.
                if ((bool)dlg.ShowDialog())
                {
                    selectedFile = dlg.FileName;
                }
            });
            staThread.SetApartmentState(ApartmentState.STA);
            staThread.Start();
            staThread.Join();

            relatedTextBox.Text = selectedFile;
        }

        private void BrowseForPlayer_Click(object sender, RoutedEventArgs e)
        {
            string folderPath = MusicFolder.Text;
            string selectedFolder = folderPath;

            // This uses the same STA-thread-and-Join pattern as BrowseForFileButton, with the
            // current text as the starting folder.
            Thread staThread = new Thread(() =>
            {
                var dlg = new VistaFolderBrowserDialog
                {
                    Description = "Select Music Folder",
                    UseDescriptionForTitle = true,
                    SelectedPath = folderPath,
                    ShowNewFolderButton = true
                };
                if ((bool)dlg.ShowDialog())
                {
                    selectedFolder = dlg.SelectedPath;
                }
            });
            staThread.SetApartmentState(ApartmentState.STA);
            staThread.Start();
            staThread.Join();

            MusicFolder.Text = selectedFolder;
        }

        private void BrowseForManualFolder_Click(object sender, RoutedEventArgs e)
        {
            string savedPath = BmsManualFolder.Text;
            string folderPath = BmsManualFolder.Text;
            string selectedFolder = folderPath;

            Thread staThread = new Thread(() =>
            {
                var dlg = new VistaFolderBrowserDialog
                {
                    Description = "Select Documents Folder",
                    UseDescriptionForTitle = true,
                    SelectedPath = folderPath,
                    ShowNewFolderButton = true
                };
                if ((bool)dlg.ShowDialog())
                {
                    selectedFolder = dlg.SelectedPath;
                }
            });
            staThread.SetApartmentState(ApartmentState.STA);
            staThread.Start();
            staThread.Join();

            BmsManualFolder.Text = selectedFolder;

            // Choosing a different documents folder marks the search index as not ready until it
            // is rebuilt.
            if (savedPath != selectedFolder)
            {
                _isBmsManualReady = false;
                SetBmsManual();
            }
        }

        private void BrowseForPlaylist_Click(object sender, RoutedEventArgs e)
        {
            BrowseForFileButton("Play list file (*.xspf)", "Playlist file (*.xspf)|*.xspf", "", MusicPlaylistFile);
        }

        private void MusicPreset_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PopulateMusicPresets();
        }

        private void PopulateMusicPresets()
        {
            // A missing or non-numeric selection leaves the preset number and the text box
            // unchanged.
            if (int.TryParse(MusicPlaylistFilePreset.SelectedItem?.ToString(), out int presetValue))
            {
                _musicPlaylistPreset = presetValue;
                MusicPlaylistFile.Text = ConfigFile.GetEntryArray("MusicPlaylistFile", _musicPlaylistPreset);
            }
        }

        private void MusicFolderPreset_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PopulateMusicFolderPresets();
        }

        private void PopulateMusicFolderPresets()
        {
            if (int.TryParse(MusicFolderPreset.SelectedItem?.ToString(), out int presetValue))
            {
                _musicFolderPreset = presetValue;
                MusicFolder.Text = ConfigFile.GetEntryArray("MusicFolder", _musicFolderPreset);
            }
        }

        private void HandleMusicInputs()
        {
            bool useFolderChecked = UseMusicFolder.IsChecked == true;
            // Exactly one of the two music sources stays checked.
            UseMusicPlaylist.IsChecked = !useFolderChecked;
        }


        // ui events
        #region ui events
        private void SavePreset_Click(object sender, RoutedEventArgs e)
        {
            SaveMusicData();
        }

        private void UseMusicPlaylist_Changed(object sender, EventArgs e)
        {
            bool isChecked = UseMusicPlaylist.IsChecked.HasValue && UseMusicPlaylist.IsChecked.Value;
            // The two handlers set each other's checkbox. Because setting a checkbox to the value
            // it already has raises no further change, the toggling stops after one round.
            UseMusicFolder.IsChecked = !isChecked;
        }

        private void UseMusicFolder_Changed(object sender, EventArgs e)
        {
            bool isChecked = UseMusicFolder.IsChecked.HasValue && UseMusicFolder.IsChecked.Value;
            UseMusicPlaylist.IsChecked = !isChecked;
        }

        private async void BuildIndexBtn_OnClick(object sender, RoutedEventArgs e)
        {
            SpinnerImage.Visibility = Visibility.Visible;
            Storyboard rotateStoryboard = (Storyboard)FindResource("SpinnerRotateAnimation");
            rotateStoryboard.Begin();

            try
            {
                string folderPath = BmsManualFolder.Text;

                BuildIndexBtn.Content = "Please wait...";

                Config.SaySomething("Building search terms. Please hold on");

                // Indexing runs off the UI thread. The folder is saved to the config only if both
                // builds finish without throwing.
                await Task.Run(() =>
                {
                    var engine = new SearchEngine();
                    engine.BuildDatabaseSilent(folderPath); ;
                    BmsManualSearch.BuildWordDataTable(folderPath);
                    ConfigFile.AddEntry("BmsManualFolder", folderPath);
                });
            }
            catch (Exception ex)
            {
                WellaVo.WriteToVaLog($"Error during update: {ex.Message}", "red");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
            }

            // This runs after both success and failure. The ready flag comes from the actual index
            // state, not from whether the try block succeeded.
            rotateStoryboard.Stop();
            SpinnerImage.Visibility = Visibility.Collapsed;

            _isBmsManualReady = SearchDocs.IsBmsManualIndexed();
            // These CSV writes run outside the try block, so an exception here is not caught by
            // the handler above.
            BmsManualSearch.WriteUniqueTermsCsv();
            BmsManualSearch.WriteSmartTermsCSV();

            SetBmsManual();
        }

        private void ShowManualSearchForm_OnClick(object sender, RoutedEventArgs e)
        {
            Helper.SendSearchForm.Create(BmsManualFolder.Text);
        }

        private void CopyId_OnClick(object sender, RoutedEventArgs e)
        {
            string id = productID.Text;

            ClipboardHelper.SafeSetClipboard(id);
        }

        private void OpenSharedMem_Click(object sender, RoutedEventArgs e)
        {
            SendSharedMemoryViewer.Create();
        }

        private void BrowseForEditor_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog
            {
                Title = "Select Text editor",
                InitialDirectory = string.Empty,
                Filter = "EXE files (*.exe)|*.exe"
            };
            if ((bool)dlg.ShowDialog())
            {
                SelectedEditor.Text = dlg.FileName;
                ConfigFile.AddEntry("SelectedEditor", dlg.FileName);
            }
        }

        private void OpenTheaterMapConfigFile(object sender, RoutedEventArgs routedEventArgs)
        {
            // The file name includes the selected version. For example, version X gives
            // theater_maps_X.txt in the theater data folder.
            string mapFilePath = Path.Combine(Globals.TheaterDataFolder, "theater_maps_" + Globals.BmsVersion + ".txt");
            Config.ShowTextFile(mapFilePath);
        }

        private void UseInternalTheaterMap_Checked(object sender, RoutedEventArgs e)
        {
            SetInternalMapTypeComboState();
        }

        private void SetInternalMapTypeComboState()
        {
            InternalMapType.IsEnabled = UseInternalTheaterMap.IsChecked == true;
        }

        private void GroundThreatType_Changed(object sender, RoutedEventArgs e)
        {
            UpdateGroundThreatTypesButtonText();
        }

        private void LoadSavedGroundThreatTypes()
        {
            var savedSelected = new HashSet<string>(ConfigFile.GetSelectedGroundThreatTypes(), StringComparer.OrdinalIgnoreCase);
            foreach (var item in GroundThreatTypes)
                item.IsSelected = !item.CanEdit || savedSelected.Contains(item.Name);
            // The list is redrawn so that the changed IsSelected values show up.
            groundThreatTypesItems.Items.Refresh();
        }

        private void groundThreatTypesButton_Click(object sender, RoutedEventArgs e)
        {
            groundThreatTypesPopup.IsOpen = true;
        }

        private void UpdateGroundThreatTypesButtonText()
        {
            var selectedNames = GroundThreatTypes.Where(x => x.IsSelected).Select(x => x.Name).ToList();
            // Up to three names are listed in full. Four or more collapse to a count, for example
            // "5 types selected".
            if (selectedNames.Count == 0)
                groundThreatTypesButton.Content = "None selected";
            else if (selectedNames.Count <= 3)
                groundThreatTypesButton.Content = string.Join(", ", selectedNames);
            else
                groundThreatTypesButton.Content = $"{selectedNames.Count} types selected";
        }

        private void GroundThreatsSelectAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in GroundThreatTypes)
                item.IsSelected = true;
            groundThreatTypesItems.Items.Refresh();
            UpdateGroundThreatTypesButtonText();
        }

        private void GroundThreatsSelectNone_Click(object sender, RoutedEventArgs e)
        {
            // Non-editable types stay selected, so "none" can still leave some types selected.
            foreach (var item in GroundThreatTypes)
                if (item.CanEdit)
                    item.IsSelected = false;
            groundThreatTypesItems.Items.Refresh();
            UpdateGroundThreatTypesButtonText();
        }

        #endregion
    }
}
