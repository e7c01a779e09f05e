/*
 * These are the option event handlers of the configuration form. Most handlers keep dependent
 * controls in step: paired check boxes are made exclusive or linked, and related inputs are
 * enabled or disabled. Browse buttons each open a file or folder dialog on a separate STA thread
 * and block until it closes, then copy the result into a text box and sometimes into ConfigFile.
 * The pilot callsign and name are read from the registry. The countermeasure program grid is wired
 * at run time and then filled from ConfigFile. Its text handlers colour each box and derive
 * _isCmdsDataLegit from those colours, so the colours hold the validation state.
 */
using BridaVex.BmsFile.Map;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;
using WinForms = System.Windows.Forms;


namespace BridaVex.setup.Forms
{
    public partial class ConfigurationForm : Form
    {
        //---------------------------------------\\
        //Operation methods

        #region MFD DefaultConfigsEvents

        private void dgftLeftOsb12_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each MFD preset selector passes the form's whole control tree and the changed box to
            // MfdConfig.CheckAndUpdate, so every OSB box in this region shares one handler body.
            MfdConfig.CheckAndUpdate(this.Controls, sender);
        }

        private void dgftRightOsb14_SelectedIndexChanged(object sender, EventArgs e)
        {
            MfdConfig.CheckAndUpdate(this.Controls, sender);
        }

        private void dgftRightOsb13_SelectedIndexChanged(object sender, EventArgs e)
        {
            MfdConfig.CheckAndUpdate(this.Controls, sender);
        }

        private void dgftRightOsb12_SelectedIndexChanged(object sender, EventArgs e)
        {
            MfdConfig.CheckAndUpdate(this.Controls, sender);
        }

        //*** MSL MFD presets
        private void mslLeftOsb14_SelectedIndexChanged(object sender, EventArgs e)
        {
            MfdConfig.CheckAndUpdate(this.Controls, sender);
        }
        private void mslLeftOsb13_SelectedIndexChanged(object sender, EventArgs e)
        {
            MfdConfig.CheckAndUpdate(this.Controls, sender);
        }

        private void mslLeftOsb12_SelectedIndexChanged(object sender, EventArgs e)
        {
            MfdConfig.CheckAndUpdate(this.Controls, sender);
        }
        private void mslRightOsb14_SelectedIndexChanged(object sender, EventArgs e)
        {
            MfdConfig.CheckAndUpdate(this.Controls, sender);
        }

        private void mslRightOsb13_SelectedIndexChanged(object sender, EventArgs e)
        {
            MfdConfig.CheckAndUpdate(this.Controls, sender);
        }

        private void mslRightOsb12_SelectedIndexChanged(object sender, EventArgs e)
        {
            MfdConfig.CheckAndUpdate(this.Controls, sender);
        }

        #endregion

        private void useAlternateLauncher_CheckedChanged(object sender, EventArgs e)
        {
            CheckBmsFull();
        }
        private void BrowseForEditor_Click(object sender, EventArgs e)
        {
            // The dialog runs on its own thread, so the lambda only writes the captured locals,
            // and they are read after Join returns.
            var thisFile = selectedEditor.Text;
            var selectedFile = "";
            var staThread = new System.Threading.Thread(delegate ()
            {
                System.Windows.Forms.OpenFileDialog fd = new System.Windows.Forms.OpenFileDialog();
                fd.Title = "Select default text editor";
                fd.Filter = "exe file(*.exe)|*.exe";
                var result = fd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    selectedFile = fd.FileName;
                }
                else
                {
                    selectedFile = thisFile;
                }
            });
            // Common file dialogs need a single-threaded apartment. Join blocks the form's thread
            // until the user closes the dialog, which makes the call behave like a modal dialog.
            staThread.SetApartmentState(System.Threading.ApartmentState.STA);
            staThread.Start();
            staThread.Join();
            // On cancel selectedFile equals the current box text, so nothing changes and nothing
            // is saved.
            if (selectedFile == thisFile)
                return;
            var fileName = System.IO.Path.GetFileName(selectedFile);
            // The box shows only the file name, such as "notepad.exe". The full path is what gets
            // saved under "SelectedEditor".
            selectedEditor.Text = fileName;
            ConfigFile.AddEntry("SelectedEditor", selectedFile);
        }

        private void RadioComChecker_CheckedChanged(object sender, EventArgs e)
        {
            // unPrepForRefuel depends on RadioComChecker, so clearing the parent also clears the
            // dependent option.
            if(!RadioComChecker.Checked)
            {
                unPrepForRefuel.Checked = false;
            }
        }

        private void unPrepForRefuel_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the dependent option forces its parent on. That fires the other handler,
            // but the chain stops there because the parent is now checked.
            if(unPrepForRefuel.Checked)
            {
                RadioComChecker.Checked = true;
            }
        }
        private void ShowPhrasesIn3D_CheckedChanged(object sender, EventArgs e)
        {
            // ShowPhrasesIn3D and OK_UseIn3D are exclusive, though both may be off. Clearing the
            // other box runs its handler, so PhraseState can run twice for one click.
            if(ShowPhrasesIn3D.Checked)
            {
                OK_UseIn3D.Checked = false;
            }
            PhraseState();
        }

        private void OK_UseIn3D_CheckedChanged(object sender, EventArgs e)
        {
            if(OK_UseIn3D.Checked)
            {
                ShowPhrasesIn3D.Checked = false;
            }
            PhraseState();
        }

        /// <summary>
        /// PhraseState recomputes every kneeboard-related Enabled flag from the current check
        /// states. It is called after either phrase display box changes.
        /// </summary>
        private void PhraseState()
        {
            // Kneeboard options follow OK_UseIn3D; the profile boxes also need OK_ChangeProfile.
            // OK_Path is always read-only and is filled through OK_Browse.
            bool enable = OK_UseIn3D.Checked;
            OK_Path.Enabled = false;
            OK_Browse.Enabled = enable;
            OK_AutoHide.Enabled = enable;
            OK_ProfileNameDay.Enabled = enable && OK_ChangeProfile.Checked;
            OK_ProfileNameNight.Enabled = enable && OK_ChangeProfile.Checked && OK_UseNightProfile.Checked;
            OK_ChangeProfile.Enabled = enable;
            OK_UseNightProfile.Enabled = enable && OK_ChangeProfile.Checked;
            // The phrase filter is needed by either display mode, so it stays enabled while either
            // box is checked.
            repeatPhraseFilter.Enabled = ShowPhrasesIn3D.Checked || OK_UseIn3D.Checked;
            OK_nightBrightness.Enabled = enable;
            OK_useNightBrightness.Enabled = enable;

        }

        private void PhraseDuration_SelectedIndexChanged(object sender, EventArgs e)
        {
            // makesure2 is made visible when the duration changes while OK_UseIn3D is off, and is
            // never hidden here.
            if (!OK_UseIn3D.Checked)
            {
                makesure2.Visible = true;
            }
            // The change is recorded only after _frameLoaded is set, so filling the form at load
            // time is not counted as a user change.
            if (_frameLoaded)
            {
                _phraseDurationChanged = true;
            }

        }

        private void BmsMaxRows_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!OK_UseIn3D.Checked)
            {
                makesure1.Visible = true;
            }
        }


        private void GetGameNames()
        {
            string bmsVersion = Globals.BmsVersion;
            // The key lives under the 32-bit WOW6432Node view and includes Globals.BmsVersion, so
            // each BMS version reads its own callsign.
            string keyName = $@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Benchmark Sims\Falcon BMS {bmsVersion}";
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(keyName, true);

            try
            {
                // The values are read as raw byte arrays. A missing value returns the string
                // default, which cannot be cast to byte[], and a missing key returns null, which
                // fails inside ReadPilotCallsign; either way control reaches the catch.
                _callSign = ReadPilotCallsign((byte[])Registry.GetValue(keyName, "PilotCallsign", "Viper"));
                _pilotName = ReadPilotCallsign((byte[])Registry.GetValue(keyName, "PilotName", "Joe Pilot"));
            }
            catch (Exception ex)
            {
                ErrorLogger.LogError(ex);
                _callSign = "Viper";
                _pilotName = "Joe Pilot";
                Globals.vaProxy.WriteToLog("Could not read your Callsign. Make sure BMS has already been run once.", Globals.LogWarning);
                // The fallback names are set and a warning is logged before the exception is
                // rethrown, so on this path callSignLbl is not updated and the caller receives the
                // exception.
                throw;
            }
           
            callSignLbl.Text = "Call Sign: " + _callSign;
        }

        /// <summary>
        /// Copies bytes up to the first zero and decodes them as UTF-8. A buffer with three text
        /// bytes, then a zero, then padding yields a three-character string. With no zero the whole
        /// array is decoded, and an empty array gives an empty string.
        /// </summary>
        public string ReadPilotCallsign(byte[] bt)
        {
            int i;
            byte[] bs = new byte[0];
            for (i = 0; i < bt.Length; i++)
            {
                if (bt[i] == 0)
                {

                    return Encoding.UTF8.GetString(bs);
                }
                Array.Resize(ref bs, bs.Length + 1);
                bs[bs.Length - 1] = bt[i];
            }


            return Encoding.UTF8.GetString(bs);
        }

        private void briefingHtml_CheckedChanged(object sender, EventArgs e)
        {
            if (_frameLoaded)
            {
                _briefingHtmlChanged = true;
            }
        }

        private void isSetEcm_CheckedChanged(object sender, EventArgs e)
        {
            ecmMode.Enabled = isSetEcm.Checked;
        }

        private void button18_Click(object sender, EventArgs e)
        {
            Patcher.PatchBmsFile();
        }

        private void BrowseForFileButton(string title, string filter, string initDir, string relatedTextBox)
        {
            // The target box is looked up by name across all nested controls. Indexing [0] throws
            // if no control has that name.
            WinForms.TextBox relatedField = (WinForms.TextBox)Controls.Find(relatedTextBox, true)[0];
            var thisFile = relatedField.Text;
            var selectedFile = "";
            var staThread = new System.Threading.Thread(delegate ()
            {
                System.Windows.Forms.OpenFileDialog fd = new System.Windows.Forms.OpenFileDialog();
                fd.Title = title;
                fd.InitialDirectory = initDir;
                fd.Filter = filter;
                var result = fd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    selectedFile = fd.FileName;
                }
                else
                {
                    // Cancelling writes back the old text, so the box is left unchanged.
                    selectedFile = thisFile;
                }
            });
            staThread.SetApartmentState(System.Threading.ApartmentState.STA);
            staThread.Start();
            staThread.Join();
            relatedField.Text = selectedFile;
        }

        private void BrowseForPlayer_Click(object sender, EventArgs e)
        {
            var thisFolder = MusicFolder.Text;
            var selectedFolder = "";
            var staThread = new System.Threading.Thread(delegate ()
            {
                System.Windows.Forms.FolderBrowserDialog fb = new System.Windows.Forms.FolderBrowserDialog();
                fb.Description = "Select Music Folder";
                // The folder dialog opens at the current music folder. On cancel that same path is
                // written back.
                fb.SelectedPath = thisFolder;
                var result = fb.ShowDialog();
                if (result == DialogResult.OK)
                {
                    selectedFolder = fb.SelectedPath;
                }
                else
                {
                    selectedFolder = thisFolder;
                }
            });
            staThread.SetApartmentState(System.Threading.ApartmentState.STA);
            staThread.Start();
            staThread.Join();
            MusicFolder.Text = selectedFolder;
        }

        private void BrowseForPlaylist_Click(object sender, EventArgs e)
        {
            // These values go to the shared BrowseForFileButton, which fills the MusicPlaylistFile
            // box by name. An empty initDir leaves the starting folder to the dialog.
            const string title = "Play list file (*.xspf";
            const string filter = "play list file(*.xspf)|*.xspf";
            const string initDir = "";
            const string relatedTextBox = "MusicPlaylistFile";
            BrowseForFileButton(title, filter, initDir, relatedTextBox);
        }


        // Save/Load Music Presets
        private void MusicPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Populate the fields when the preset is changed
            PopulateMusicPresets(); // Populate text boxes with preset

        }

        /// <summary>
        /// The selected preset item is parsed as an integer, such as "2", and used as the index
        /// into the MusicPlaylistFile entry array. The index is kept in _musicPlaylistPreset.
        /// </summary>
        private void PopulateMusicPresets()
        {
            //*** Playlist
            _musicPlaylistPreset = Int32.Parse(MusicPlaylistFilePreset.SelectedItem.ToString());
            MusicPlaylistFile.Text = ConfigFile.GetEntryArray("MusicPlaylistFile", _musicPlaylistPreset);
        }

        //*** Music Folder
        private void MusicFolderPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Populate the fields when the preset is changed
            PopulateMusicFolderPresets(); // Populate text boxes with preset
        }

        private void PopulateMusicFolderPresets()
        {
            // This works the same way as the playlist preset, but uses the MusicFolder array and
            // _musicFolderPreset.
            _musicFolderPreset = Int32.Parse(MusicFolderPreset.SelectedItem.ToString());
            MusicFolder.Text = ConfigFile.GetEntryArray("MusicFolder", _musicFolderPreset);
        }


        //Select the use of one music device
        private void HandleMusicInputs()
        {
            // Folder and playlist are exclusive sources. Setting UseMusicPlaylist to the opposite
            // value fires its handler, which sets this box to the value it already has, so the
            // pair settles after one round.
            bool selection = UseMusicFolder.Checked;

            UseMusicPlaylist.Checked = !selection;
            MusicFolder.Enabled = selection;
            MusicPlaylistFile.Enabled = !selection;
        }

        private void UseMusicFolder_CheckedChanged(object sender, EventArgs e)
        {
            HandleMusicInputs();
        }

        private void UseMusicPlaylist_CheckedChanged(object sender, EventArgs e)
        {
            // This mirrors HandleMusicInputs from the playlist side, so whichever box the user
            // clicks, exactly one source is checked and enabled.
            bool selection = UseMusicPlaylist.Checked;

            UseMusicFolder.Checked = !selection;
            MusicFolder.Enabled = !selection;
            MusicPlaylistFile.Enabled = selection;
        }

        private void savePreset_Click(object sender, EventArgs e)
        {
            SaveMusicData();
        }

       
        private void SetDebugMode_CheckedChanged(object sender, EventArgs e)
        {
            if (SetDebugMode.Checked)
            {
                // The flag is stored in Globals.SessionState under "draronoDebug", so other code
                // can read debug mode without access to this form.
                Globals.SessionState["draronoDebug"] = true;
                Globals.vaProxy.WriteToLog("Running DraroNo BMS in debug mode", Globals.LogDebug);
                Globals.vaProxy.WriteToLog("Debug mode is enabled", Globals.LogDebug);
            }
            else
            {
                Globals.SessionState["draronoDebug"] = false;
                Globals.vaProxy.WriteToLog("Debug mode is disabled", Globals.LogDebug);
            }

        }

        private void openVAlog_Click(object sender, EventArgs e)
        {
            LogFile.ShowVaLogFile();
        }

        private void ClearLogFile_Click(object sender, EventArgs e)
        {
            LogFile.CreateLogEntryFile();
            Config.SaySomething("Cleared");
        }

        private void sharedMemoryBtn_Click(object sender, EventArgs e)
        {
            // The viewer is started from the plugin's folder inside the host's apps directory:
            // AppsDir\PluginName\F4SharedMemViewer.exe.
            string sharedMemorybaseFile = "{0}\\{1}\\F4SharedMemViewer.exe";
            string baseFile = string.Format(sharedMemorybaseFile,(string) Globals.vaProxy.AppsDir, Globals.PluginName);
            Misc.StartProcess(baseFile);
        }

        private void OK_Browse_Click(object sender, EventArgs e)
        {
            var thisFile = OK_Path.Text;
            var selectedFile = "";
            var staThread = new System.Threading.Thread(delegate ()
            {
                System.Windows.Forms.OpenFileDialog fd = new System.Windows.Forms.OpenFileDialog();
                fd.Title = "Select OpenKneeboard exe.";
                // The dialog starts in the usual OpenKneeboard install folder, and the filter
                // limits the choice to executables.
                fd.InitialDirectory = @"C:\Program Files\OpenKneeboard\bin\";
                fd.Filter = "exe file(*.exe)|*.exe";
                var result = fd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    selectedFile = fd.FileName;
                }
                else
                {
                    selectedFile = thisFile;
                }
            });
            staThread.SetApartmentState(System.Threading.ApartmentState.STA);
            staThread.Start();
            staThread.Join();
            var fileName = System.IO.Path.GetFileName(selectedFile);
            // Unlike the editor browse, the full path is shown and saved even when the dialog is
            // cancelled. In that case the current path is saved again.
            OK_Path.Text = selectedFile;
            ConfigFile.AddEntry("OK_Path", selectedFile);

        }

        private void OK_ChangeProfile_CheckedChanged(object sender, EventArgs e)
        {
            OK_ProfileNameDay.Enabled = OK_ChangeProfile.Checked;
            OK_UseNightProfile.Enabled = OK_ChangeProfile.Checked;
            // The night profile name needs both the profile change and the night profile option.
            OK_ProfileNameNight.Enabled = OK_ChangeProfile.Checked && OK_UseNightProfile.Checked;
        }

        private void OK_UseNightProfile_CheckedChanged(object sender, EventArgs e)
        {
            // This looks only at its own box. From the UI it is reached only while
            // OK_ChangeProfile is checked, because the box is disabled otherwise.
            OK_ProfileNameNight.Enabled = OK_UseNightProfile.Checked;
        }

        private void toggleSpotlight_CheckedChanged(object sender, EventArgs e)
        {
            toggleSpotlightOff.Enabled = toggleSpotlight.Checked;
        }

        private void OK_useNightBrightness_CheckedChanged(object sender, EventArgs e)
        {
            OK_nightBrightness.Enabled = OK_useNightBrightness.Checked;
        }

        private void blueCountry2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The two blue country boxes must differ. When the second one is changed to match the
            // first, it is reset to index 0. Setting SelectedIndex raises this event again.
            if (blueCountry1.SelectedItem == null) return;
            var selectedValue = blueCountry1.SelectedItem.ToString();
            var selected2ndValue = blueCountry2.SelectedItem.ToString();
            if (selectedValue == selected2ndValue)
            {
                blueCountry2.SelectedIndex = 0;
            }
        }

        private void blueCountry1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedValue = blueCountry1.SelectedItem;
            var selected2ndValue = blueCountry2.SelectedItem;

            // This is the mirror check for the first box. A missing second selection returns
            // before the values are compared.
            if (blueCountry2.SelectedItem == null)
                return;
            if (selectedValue.ToString() == selected2ndValue.ToString())
            {
                blueCountry1.SelectedIndex = 0;
            }
        }

        private void openErrorFile_Click(object sender, EventArgs e)
        {
            LogFile.ShowErrorFile();
        }

        private void nameRedBlueCountry_CheckedChanged(object sender, EventArgs e)
        {
            SetCountryColorState();
        }

        private void SetCountryColorState()
        {
            redCountry1.Enabled = useRedBlueCountryNames.Checked;
            redCountry2.Enabled = useRedBlueCountryNames.Checked;
            blueCountry1.Enabled = useRedBlueCountryNames.Checked;
            blueCountry2.Enabled = useRedBlueCountryNames.Checked;
        }

        private void addTheaterBtn_Click(object sender, EventArgs e)
        {
            string theaterFolder = "";
            var staThread = new System.Threading.Thread(delegate ()
            {
                // The folder dialog starts at the data folder under the FalconDir stored in the
                // session.
                string campDataPath = string.Format(@"{0}\data",Globals.SessionState["FalconDir"]);
               
                FolderBrowserDialog fb = new FolderBrowserDialog();
                fb.Description = "Select Theater Campaign root folder";
                fb.SelectedPath = campDataPath;
                DialogResult result = fb.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    theaterFolder = fb.SelectedPath;
                }
            });
            staThread.SetApartmentState(System.Threading.ApartmentState.STA);
            staThread.Start();
            staThread.Join();
            // Cancel leaves theaterFolder empty, so nothing is created. The theater name is the
            // last path segment without the "Add-On " prefix: a folder ending in "Add-On Israel"
            // gives "Israel".
            if (theaterFolder != "")
            {
                var theaterName = theaterFolder.Split('\\').Last().Replace("Add-On ", "");
                // For one specific Windows account, a folder named Data is mapped to "Korea KTO".
                if(theaterName == "Data" && Environment.UserName == "DevUser")
                {
                    theaterName = "Korea KTO";
                }
                TheaterChecker.CheckAndCreate(theaterName, true);
            }
        }

        private void button21_Click_1(object sender, EventArgs e)
        {
            ApplyClose();
        }

        private void button20_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void SetupCmdsFields()
        {
            // For each program from 1 to MaxProg, the check box and every text box named in
            // CmdsTextBoxName plus the number must exist, or Controls.Find(...)[0] throws.
            for(int i = 1; i <= MaxProg; i++)
            {
                WinForms.CheckBox cb = (WinForms.CheckBox)Controls.Find($"cmdsProg{i}", true)[0];
                // CheckStateChanged is wired to the shared handler, which takes the program number
                // from the box name.
                cb.CheckStateChanged += new EventHandler(cmdsProg_CheckedChanged);
                foreach(var tbName in CmdsTextBoxName)
                {
                    WinForms.TextBox tb = (WinForms.TextBox)Controls.Find($"{tbName}{i}", true)[0];
                    switch(tbName)
                    {
                        case "cmdsChaffSalvoQty":
                        case "cmdsChaffBurstQty":
                        case "cmdsFlareSalvoQty":
                        case "cmdsFlareBurstQty":
                            // Every numeric field gets the same key filter. The TextChanged
                            // validator chosen depends on the field kind: quantity, burst interval
                            // or salvo interval.
                            tb.KeyPress += new KeyPressEventHandler(this.WpDegDigitChecker);
                            tb.TextChanged += new EventHandler(this.cmdsQty_TextChanged);
                            break;
                        case "cmdsChaffBurstIntv":
                        case "cmdsFlareBurstIntv":
                            tb.KeyPress += new KeyPressEventHandler(this.WpDegDigitChecker);
                            tb.TextChanged += new EventHandler(this.cmdsBurstInterval_TextChanged);
                            break;
                        case "cmdsChaffSalvoIntv":
                        case "cmdsFlareSalvoIntv":
                            tb.KeyPress += new KeyPressEventHandler(this.WpDegDigitChecker);
                            tb.TextChanged += new EventHandler(this.cmdsSalvoInterval_TextChanged);
                            break;
                        default:
                            break;
                    }
                }

            }
            // The data is loaded only after the handlers are attached, so filling the boxes runs
            // their validators and colours them.
            PopulateCmdsData();
        }     

        //Only accepts digits and a decimal point
        private void WpDegDigitChecker(object sender, KeyPressEventArgs e)
        {
            // Each of the three checks can reject the key by setting Handled, and control keys
            // such as Backspace pass all of them.
            var txtBoxSender = sender as WinForms.TextBox;
            if (!char.IsControl(e.KeyChar)
            & !char.IsDigit(e.KeyChar) && !e.KeyChar.Equals('.'))
                e.Handled = true;

            // only allow one decimal point
            if (e.KeyChar == '.' && txtBoxSender.Text.Contains("."))
                e.Handled = true;

            //Code to ensure that user cannot enter text that is not a valid Double.
            string text = txtBoxSender.Text.Insert(txtBoxSender.SelectionStart, e.KeyChar.ToString());
            // The key is inserted at the caret and the result must parse as a double in the
            // current culture. In an empty box a leading "." gives ".", which fails to parse, so a
            // value has to start with a digit.
            if(!char.IsControl(e.KeyChar) && !double.TryParse(text, out double value))
                e.Handled = true;
        }


        private void WpMinDigitChecker(object sender, KeyPressEventArgs e)
        {
            // This is a looser filter than WpDegDigitChecker: digits, dots and control keys only,
            // with no single-dot or parse check.
            if (!char.IsControl(e.KeyChar)
            & !char.IsDigit(e.KeyChar) && !e.KeyChar.Equals('.'))
                e.Handled = true;
        }

        private void PopulateCmdsData()
        {
            for(int i = 1; i <= MaxProg; i++)
            {
                // Setting Checked raises CheckStateChanged when the value changes. EnCmdsLine is
                // also called below, so the line's enabled state is right even when the value
                // stays the same.
                var mission1Cmds = ConfigFile.IsTrue($"cmdsProg{i}");
                WinForms.CheckBox cb = (WinForms.CheckBox)Controls.Find($"cmdsProg{i}", true)[0];
                cb.Checked = mission1Cmds;
                foreach(var tbName in CmdsTextBoxName)
                {
                    var ctlName = $"{tbName}{i}";
                    WinForms.TextBox tb = (WinForms.TextBox)Controls.Find(ctlName, true)[0];
                    var strData = ConfigFile.GetEntry(ctlName);
                    tb.Text = strData;
                    // An empty entry is also given the blank colour here, in case its TextChanged
                    // validator did not run.
                    if(strData == "")
                    {
                        tb.BackColor = WpColorBlank;
                    }
                }
                EnCmdsLine(mission1Cmds, i.ToString());
            }
        }

        private void cmdsProg_CheckedChanged(object sender, EventArgs e)
        {
            WinForms.CheckBox chkBox = (WinForms.CheckBox) sender;
            // The program number is the rest of the box name, so "cmdsProg3" gives "3".
            var boxNum = chkBox.Name.Replace("cmdsProg", "");
            bool isCheked = chkBox.Checked;
            EnCmdsLine(isCheked, boxNum);
        }

        private void EnCmdsLine(bool isEn, string boxNum)
        {
            foreach(var item in CmdsTextBoxName)
            {
                // Each field name plus the number, such as "cmdsChaffSalvoQty3", must match an
                // existing text box.
                WinForms.TextBox tb = (WinForms.TextBox)Controls.Find(item+boxNum, true)[0];
                tb.Enabled = isEn;
            }
        }

        // Allows 0.02 to 19.999 seconds
        
        private void cmdsBurstInterval_TextChanged(object sender, EventArgs e)
        {

            var txtBoxSender = sender as WinForms.TextBox;
            // The interval must match one of the two patterns and also be at least 0.02. "0.01"
            // fits the format but fails the minimum, "19.999" passes, and "20" fails the format.
            string pattern1 =@"^([0-1])?([0-9])$"; //0-19
            string pattern2 =@"^([0-1])?([0-9])(\.)([0-9])([0-9])?([0-9])?$"; //0-19.999
            bool meetsMinimum = true;
            if(txtBoxSender.Text != "")
            {
                // Parsing uses the invariant culture, so "." is always the decimal separator here.
                meetsMinimum = double.TryParse(txtBoxSender.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double interval) && interval >= 0.02;
            }

            if ( txtBoxSender != null )
            {
                //if blank its ok.
                if (txtBoxSender.Text == "")
                {
                    // empty OK
                    txtBoxSender.BackColor = WpColorBlank;
                    // An empty field is valid, and the error state is recomputed over all fields.
                    _isCmdsDataLegit = IsCmdsDataValid();
                }
                // Check Format
                else if (!(System.Text.RegularExpressions.Regex.IsMatch(txtBoxSender.Text, pattern1, System.Text.RegularExpressions.RegexOptions.CultureInvariant)
                || System.Text.RegularExpressions.Regex.IsMatch(txtBoxSender.Text, pattern2, System.Text.RegularExpressions.RegexOptions.CultureInvariant))
                || !meetsMinimum)
                {
                    // One bad field makes the whole set invalid at once, without scanning the
                    // other fields.
                    txtBoxSender.BackColor = WpColorErr;
                    _isCmdsDataLegit = false;
                }
                else
                {
                    txtBoxSender.BackColor = WpColorChk;
                    // The colour is set before the scan, so IsCmdsDataValid sees this field as
                    // valid and still finds errors in any other field.
                    _isCmdsDataLegit = IsCmdsDataValid();
                }
            }
        }

        private void cmdsSalvoInterval_TextChanged(object sender, EventArgs e)
        {
            var txtBoxSender = sender as WinForms.TextBox;
            // These patterns allow up to three integer digits, from 0 to 159, with up to two
            // decimals. "159.99" passes and "160" fails.
            string pattern1 =@"^(0?[0-9]|1[0-5])?([0-9])$";
            string pattern2 =@"^(0?[0-9]|1[0-5])?([0-9])(\.)([0-9])([0-9])?$";
            // The minimum here is 0.5 seconds, so "0.4" fits the format but is marked as an error.
            bool meetsMinimum = true;
            if(txtBoxSender.Text != "")
            {
                meetsMinimum = double.TryParse(txtBoxSender.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double interval) && interval >= 0.5;
            }
            
            if ( txtBoxSender != null )
            {
                //if blank its ok.
                if (txtBoxSender.Text == "")
                {
                    // empty OK
                    txtBoxSender.BackColor = WpColorBlank;
                    // An empty field is valid, so the overall state is recomputed from every
                    // field's colour.
                    _isCmdsDataLegit = IsCmdsDataValid();
                }
                // Check Format
                else if (!(System.Text.RegularExpressions.Regex.IsMatch(txtBoxSender.Text, pattern1, System.Text.RegularExpressions.RegexOptions.CultureInvariant)
                || System.Text.RegularExpressions.Regex.IsMatch(txtBoxSender.Text, pattern2, System.Text.RegularExpressions.RegexOptions.CultureInvariant))
                || !meetsMinimum)
                {
                    txtBoxSender.BackColor = WpColorErr;
                    // One bad field makes the whole set invalid at once.
                    _isCmdsDataLegit = false;
                }
                else
                {
                    txtBoxSender.BackColor = WpColorChk;
                    _isCmdsDataLegit = IsCmdsDataValid();
                }
            }
        }

        private void cmdsQty_TextChanged(object sender, EventArgs e)
        {
            var txtBoxSender = sender as WinForms.TextBox;
            // Allows fields to be either 1-2 chars in length
            string pattern =@"^([0-9])?([0-9])$";
            if ( txtBoxSender != null )
            {
                //if blank its ok.
                if (txtBoxSender.Text == "")
                {
                    // empty OK
                    txtBoxSender.BackColor = WpColorBlank;
                    _isCmdsDataLegit = IsCmdsDataValid();
                }
                // Check Format
                else if (!System.Text.RegularExpressions.Regex.IsMatch(txtBoxSender.Text, pattern, System.Text.RegularExpressions.RegexOptions.CultureInvariant))
                {
                    // ERROR
                    txtBoxSender.BackColor = WpColorErr;
                    // Quantity fields have no numeric minimum, so the format check alone decides
                    // the error.
                    _isCmdsDataLegit = false;
                }
                else
                {
                    // Passed Checks
                    txtBoxSender.BackColor = WpColorChk;
                    // Overall validity is recomputed from the colours after this field is marked
                    // good.
                    _isCmdsDataLegit = IsCmdsDataValid();
                }
            }
        }

        /// <summary>
        /// Validity is read from the back colours that the validators set. The first box with
        /// WpColorErr in any program returns false, so a field that was never validated counts as
        /// valid.
        /// </summary>
        private bool IsCmdsDataValid()
        {
            for (int i = 1; i <= MaxProg; i++)
            {
                foreach (var tbName in CmdsTextBoxName)
                {
                    if (Controls.Find($"{tbName}{i}", true)[0].BackColor == WpColorErr)
                        return false;
                }
            }
            return true;
        }
    }
}
