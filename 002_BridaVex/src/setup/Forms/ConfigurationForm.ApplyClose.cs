/*
 * Saves the configuration dialog's control states into ConfigFile, applies the side effects of
 * those changes, and closes the form. ApplyClose is reached from both close buttons. It first
 * compares the chosen version and key file with the stored entries to decide whether keys must be
 * reloaded. It then writes combos and checkboxes, gated by licence tier and _isPrivateSet, closes
 * the form, reloads keys or resets the profile as needed, and saves filters, music and command
 * data. CheckRegKey sets the tier and _isPrivateSet that those gates read, and the key-file
 * handlers write KeyFile and set _reloadKeyFile ahead of ApplyClose.
 */
using BridaVex.keyStrokes;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.Json;
using System.Windows.Forms;
using System.Xml.XPath;

namespace BridaVex.setup.Forms {
    public partial class ConfigurationForm : System.Windows.Forms.Form {

        private void ApplyClose() {
            string prevVersion = _selectedVersion;
            // Despite its name, this holds the newly chosen key file path, built from the session
            // key directory, the selected name and a ".key" suffix.
            string prevKeyFile = $"{Globals.SessionState["FalconKeyDir"]}{_selectedKeyFile}" + ".key";
            // The comparison must run before the AddEntry calls below overwrite these entries.
            // keyFileList_SelectedIndexChanged already stores KeyFile on selection, so a key-file
            // change is mostly carried by the _reloadKeyFile flag that handler sets.
            if(prevVersion != ConfigFile.GetEntry("BmsVersion") ||
               prevKeyFile != ConfigFile.GetEntry("KeyFile")) {
                _reloadKeyFile = true;
            }
            ConfigFile.AddEntry("BmsVersion", _selectedVersion);
            ConfigFile.AddEntry("ConfigVersion", Globals.SessionState["DraroNo_Version"]);
            ConfigFile.AddEntry("KeyFile", prevKeyFile);

            // SelectedItem.ToString() throws when no item is selected, so every combo saved here
            // needs a selection.
            ConfigFile.AddEntry("ConfigDefaultMonitor", ConfigDefaultMonitor.SelectedItem.ToString());
            ConfigFile.AddEntry("PhraseDefaultMonitor", PhraseDefaultMonitor.SelectedItem.ToString());
            // Private checkboxes and the mission and country combos are saved only for Special or
            // Pro licences, and only while _isPrivateSet is false.
            if((Globals.LicenseType == Licensing.LicenseType.Special ||
                Globals.LicenseType == Licensing.LicenseType.Pro) && !_isPrivateSet) {
                foreach (string cb in _cboxListPrivate) {
                    // Controls.Find searches child controls recursively; indexing [0] throws if no
                    // control carries that name.
                    CheckBox ccb = (CheckBox)Controls.Find(cb, true)[0];
                    ConfigFile.AddEntry(cb, ccb.Checked.ToString());
                }
                ConfigFile.AddEntry("threatsMission", threatsMission.SelectedItem.ToString());
                ConfigFile.AddEntry("redCountry1", redCountry1.SelectedItem.ToString());
                ConfigFile.AddEntry("redCountry2", redCountry2.SelectedItem.ToString());
                ConfigFile.AddEntry("blueCountry1", blueCountry1.SelectedItem.ToString());
                ConfigFile.AddEntry("blueCountry2", blueCountry2.SelectedItem.ToString());
            }
            // The HTML briefing is rebuilt when the checkbox differs from the stored value or when
            // _briefingHtmlChanged was set.
            if((ConfigFile.IsTrue("briefingHtml") != briefingHtml.Checked) || _briefingHtmlChanged) {
                addHtmlBriefing(briefingHtml.Checked);
            }
            ConfigValues cv = new ConfigValues();
            foreach (Combo s in cv.Combos) {
                // The trailing !_isPrivateSet applies to the whole condition, so once a tier was
                // raised in this form, no combo is saved, private or not.
                if(((!s.isPrivate) || (s.isPrivate && ((Globals.LicenseType == Licensing.LicenseType.Special || (Globals.LicenseType == Licensing.LicenseType.Pro)))))
                    && !_isPrivateSet) {
                    ComboBox cmb = (ComboBox)Controls.Find(s.ControlName, true)[0];
                    ConfigFile.AddEntry(s.ControlName, cmb.SelectedItem.ToString());
                }
                // PhraseDuration also updates the simulator config, but only when 3D phrases are
                // on and the value differs from _phraseDuration or the change flag is set. It
                // reads SelectedValue rather than SelectedItem.
                if(s.ControlName == "PhraseDuration") {
                    if(ShowPhrasesIn3D.Checked) {
                        string phrase = PhraseDuration.SelectedValue.ToString();
                        if(((phrase != _phraseDuration) || _phraseDurationChanged)) {
                            FalconCfgFile.SetEntry("g_nMessageScrollTime", phrase, "Set By DraroNo");
                        }
                    }
                }
            }
            // Both change flags have to be taken before the checkbox loop writes the new values;
            // once saved, the comparison would always report no change.
            bool chFree = ConfigFile.GetEntry("UseFreeSpeech") != UseFreeSpeech.Checked.ToString();
            bool chAuto = ConfigFile.GetEntry("RestrictToCallSign") != RestrictToCallSign.Checked.ToString();
            foreach (string cb in _cboxList) {
                CheckBox ccb = (CheckBox)Controls.Find(cb, true)[0];
                ConfigFile.AddEntry(cb, ccb.Checked.ToString());
            }
            Globals.SessionState["DraroNoIsStatusReport"] = EnableStatusReport.Checked;
            // The dynamic-checks variable is the inverse of the status-report checkbox: enabling
            // reports sets it false.
            Globals.vaProxy.SetBoolean(">draronoDisableDynamicChecks", !EnableStatusReport.Checked);
            Globals.SessionState["DraroNoIsAutoSave"] = IsAutoSave.Checked;
            MfdConfig.SaveToConfig(Controls);
            // Key reload and profile reset run after the form is closed. The later AddEntry calls
            // still read this form's controls.
            Close();
            if(_reloadKeyFile) {
                ImportKeys.ReadBmsKeyFile();
            }
            // The profile is reset when free speech was toggled, or when the call-sign restriction
            // was toggled while free speech is on. With both flags unchanged, nothing is reset.
            if(chFree || ((UseFreeSpeech.Checked & chAuto))) {
                Config.SetAllVars();
                Globals.vaProxy.Profile.Reset();
            }
            ConfigFile.AddEntry("OK_Path", OK_Path.Text);
            ConfigFile.AddEntry("OK_ProfileNameDay", OK_ProfileNameDay.SelectedItem.ToString());
            ConfigFile.AddEntry("OK_ProfileNameNight", OK_ProfileNameNight.SelectedItem.ToString());
            // The loop bound !(i > MaxUserFilters - 1) is i < MaxUserFilters, so with 5 filters it
            // visits indices 0 to 4, each needing a FilterKey_i combo and a FilterKeyCb_i
            // checkbox.
            for(int i = 0; !(i > Globals.MaxUserFilters - 1); i++) {
                ComboBox cmb = (ComboBox)Controls.Find(string.Format("FilterKey_{0}", i), true)[0];
                CheckBox ckb = (CheckBox)Controls.Find(string.Format("FilterKeyCb_{0}", i), true)[0];
                ConfigFile.AddEntry(string.Format("FilterKey_{0}", i), cmb.SelectedItem.ToString());
                ConfigFile.AddEntry(string.Format("FilterKeyCb_{0}", i), ckb.Checked.ToString());
            }
            SaveMusicData();
            SaveCmdsData();
            // Second call with the same controls; it repeats the save done before Close.
            MfdConfig.SaveToConfig(Controls);
        }
        /// <summary>
        /// Saves each music preset selection and passes the path text with its preset field to
        /// AddEntryArray.
        /// </summary>
        public void SaveMusicData() {
            ConfigFile.AddEntry("MusicPlaylistFilePreset", MusicPlaylistFilePreset.SelectedItem.ToString());
            ConfigFile.AddEntryArray("MusicPlaylistFile", MusicPlaylistFile.Text, _musicPlaylistPreset);
            ConfigFile.AddEntry("MusicFolderPreset", MusicFolderPreset.SelectedItem.ToString());
            ConfigFile.AddEntryArray("MusicFolder", MusicFolder.Text, _musicFolderPreset);
        }

        /// <summary>
        /// Checks the typed code against the keys generated for each tier and sets the licence
        /// tier. isFirst only chooses the failure text. A failure sets the registration flag to
        /// unregistered but leaves Globals.LicenseType as it was.
        /// </summary>
        private bool CheckRegKey(object sender, bool isFirst = true) {
            String productKey = productID.Text;
            // A 44-character code that starts with the five-character prefix is stripped to its
            // remaining 39 characters before keys are generated.
            if(productKey.Length == 44 && productKey.Substring(0, 5) == "JBMS-") {
                productKey = productKey.Substring(5, productKey.Length - 5);
            }
            string keyNormal = Licensing.GenerateLicenseKey(productKey, "normal");
            string keySpecial = Licensing.GenerateLicenseKey(productKey, "sp");
            string keyPro = Licensing.GenerateLicenseKey(productKey, "pro");
            string keyTyped = registrationCode.Text;
            // Three keys are derived from the same product key, one per tier, and the typed code
            // is accepted if it equals any of them.
            if(keyTyped == keyNormal || keyTyped == keySpecial || keyTyped == keyPro) {
                confirmationLabel.Text = "DraroNo Plugin is registered";
                confirmationLabel.ForeColor = Color.Blue;
                registerButton.Enabled = false;
                Globals.IsDraroNoBmsRegistered = true;
                RegLableTop.Text = "";
                if(keyTyped == keyNormal) {
                    RegLabel.Visible = false;
                    RegLabel.Text = "";
                    Globals.LicenseType = Licensing.LicenseType.Normal;
                } else if(keyTyped == keySpecial) {
                    // _isPrivateSet is raised only when moving up from a tier below Special, which
                    // makes ApplyClose skip the combo and private-control saving for the rest of
                    // this form's life.
                    if(!_isPrivateSet && (Globals.LicenseType != Licensing.LicenseType.Special && !(Globals.LicenseType == Licensing.LicenseType.Pro))) {
                        _isPrivateSet = true;
                    }
                    RegLabel.Visible = true;
                    RegLabel.Text = "Sp";
                    Globals.LicenseType = Licensing.LicenseType.Special;
                    RegLabel.ForeColor = Color.Green;
                } else if(keyTyped == keyPro) {
                    if(!_isPrivateSet && (Globals.LicenseType != Licensing.LicenseType.Special && !(Globals.LicenseType == Licensing.LicenseType.Pro))) {
                        _isPrivateSet = true;
                    }
                    RegLabel.Visible = true;
                    RegLabel.Text = "Pro";
                    RegLabel.ForeColor = Color.CornflowerBlue;
                    Globals.LicenseType = Licensing.LicenseType.Pro;
                }
                return true;
            } else {
                // A failure changes only labels and the registration flag, leaving LicenseType
                // untouched.
                confirmationLabel.Text = isFirst ? "Unregistered" : "Wrong license key.";
                confirmationLabel.ForeColor = Color.Maroon;
                Globals.IsDraroNoBmsRegistered = false;
                RegLableTop.Text = "Unregistered";
                return false;
            }
        }

        private void keyFileList_SelectedIndexChanged(object sender, EventArgs e) {
            _selectedKeyFile = keyFileList.SelectedItem.ToString();
            // The path is stored immediately. _reloadKeyFile is set only if it differs from the
            // previously stored path, so reselecting the same file triggers no reload.
            string tempValue = $"{Globals.SessionState["FalconKeyDir"]}{_selectedKeyFile}" + ".key";
            if(tempValue != ConfigFile.GetEntry("KeyFile")) {
                _reloadKeyFile = true;
            }
            ConfigFile.AddEntry("KeyFile",
                $"{Globals.SessionState["FalconKeyDir"]}{_selectedKeyFile}" + ".key");
        }

        private void button2_Click(object sender, System.EventArgs e) {
            // The PDF path is built from the apps directory and the plugin name. If the file is
            // absent, nothing happens.
            String userFile = "{0}\\{1}\\Data\\DraroNo VA n FV plugin for Falcon BMS.pdf";
            string file = String.Format(userFile, Globals.vaProxy.AppsDir, Globals.PluginName);
            if(File.Exists(file)) {
                // UseShellExecute opens the PDF with its associated application rather than
                // running it as an executable.
                ProcessStartInfo processStartupInfo = new ProcessStartInfo {
                    FileName = file,
                    UseShellExecute = true
                };
                var process = System.Diagnostics.Process.Start(processStartupInfo);
            }
        }

        /// <summary>
        /// Both close buttons route through ApplyClose, so closing always saves.
        /// </summary>
        private void Close_Click(object sender, System.EventArgs e) {
            ApplyClose();
        }

        private void CreateKeyFileButton_Click(object sender, EventArgs e) {
            // The path, version and filters are written first, so the merge below reads the
            // current selections.
            string File = $"{Globals.SessionState["FalconKeyDir"]}{_selectedKeyFile}" + ".key";
            Globals.vaProxy.SetText("KeyFile", File);
            ConfigFile.AddEntry("KeyFile", File);
            ConfigFile.AddEntry("BmsVersion", _selectedVersion);
            for(int i = 0; !(i > Globals.MaxUserFilters - 1); i++) {
                ComboBox cmb = (ComboBox)Controls.Find(string.Format("FilterKey_{0}", i), true)[0];
                CheckBox ckb = (CheckBox)Controls.Find(string.Format("FilterKeyCb_{0}", i), true)[0];
                ConfigFile.AddEntry(string.Format("FilterKey_{0}", i), cmb.SelectedItem.ToString());
                ConfigFile.AddEntry(string.Format("FilterKeyCb_{0}", i), ckb.Checked.ToString());
            }
            KeyFileMerger.Create(true);
            AddKeystrokesLabel.BackColor = _bckColor;
            // After a successful merge, the missing-keystroke hints are cleared and the label
            // colour is restored to _bckColor.
            MissingCallbacksMsg.Visible = false;
            press_add_keystrokes.Visible = false;
        }

        private void KeyPanel_Paint(object sender, PaintEventArgs e) { }

        private void ApplyClose_Click(object sender, EventArgs e) {
            ApplyClose();
        }
    }
}
