/*
 * Event handlers for the configuration form. Link labels open external targets through the shell;
 * a failed launch is caught, written to ErrorLogger, and echoed to the vaProxy log as a summary
 * line plus the exception message, so the form stays usable. Checkbox handlers enable or disable
 * the inputs that depend on them. Backup and restore build the same list of file names under the
 * FalconDir config folder and hand each one to FileIo. The country combos stop both from holding
 * the same item, and the OSB combos all delegate to MfdConfig.CheckAndUpdate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ComboBox = System.Windows.Forms.ComboBox;
using static BridaVex.setup.Globals;
using Microsoft.Win32;

namespace BridaVex.setup.Forms
{
    public partial class ConfigurationForm : Form
    {
        #region Define Form Event Handlers
      
        /// <summary>
        /// Opens the invite link through VisitLink. Any exception from the shell launch is caught
        /// here, so a machine with no registered handler only gets log lines.
        /// </summary>
        private void discordLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                VisitLink("https://chat.example/invite");
            }
            catch (Exception exception)
            {
                ErrorLogger.LogError(exception);
                vaProxy.WriteToLog("Unable to open discord link", Globals.LogError);
                vaProxy.WriteToLog(exception.Message, Globals.LogError);
            }
        }

        private void helpPanel_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Sets discordLink as visited no matter which label called this method. UseShellExecute =
        /// true makes the operating system open the URL with its default handler instead of
        /// treating it as an executable path. Launch exceptions are not caught here; every caller
        /// wraps this method in its own try/catch.
        /// </summary>
        private void VisitLink(string link)
        {
            discordLink.LinkVisited = true;
            ProcessStartInfo sInfo = new ProcessStartInfo(link){UseShellExecute = true};
            System.Diagnostics.Process.Start(sInfo);
        }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                VisitLink("https://docs.example/spreadsheet");
            }
            catch (Exception exception)
            {
                ErrorLogger.LogError(exception);
                vaProxy.WriteToLog("Unable to open Google doc link", Globals.LogError);
                vaProxy.WriteToLog(exception.Message, Globals.LogError);
            }
        }

        private void benchmarkSimForum_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                VisitLink(
                    "https://www.benchmarksims.org/forum/showthread.php?39526-Voice-Attack-plugin-for-falcon-BMS");
            }
            catch (Exception exception)
            {
                ErrorLogger.LogError(exception);

                vaProxy.WriteToLog("Unable to open Google doc link", Globals.LogError);
                vaProxy.WriteToLog(exception.Message, Globals.LogError);
            }
        }

        /// <summary>
        /// RestrictToCallSign can only be edited while UseFreeSpeech is checked; unchecking it
        /// greys the option out but leaves its Checked value as it is.
        /// </summary>
        private void freeSpeechBox_CheckedChanged(object sender, EventArgs e)
        {
            RestrictToCallSign.Enabled = UseFreeSpeech.Checked;
        }

        /// <summary>
        /// Copies BmsVersion into _selectedVersion and points Config at that installation's
        /// directory. GenKeyFileList runs after SetFalconDir, so the key file list is rebuilt only
        /// after the new directory has been set.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selectedVersion = BmsVersion;
            Config.SetFalconDir(_selectedVersion);
            GenKeyFileList();
        }
    
        private void enableFuel_CheckedChanged(object sender, EventArgs e)
        {
            FuelFlowThreshold.Enabled = EnableFuel.Checked;
        }

        private void EnableSpeedBrake_CheckedChanged(object sender, EventArgs e)
        {
            SpeedBrakeThreshold.Enabled = EnableSpeedBrake.Checked;
            
        }
        /// <summary>
        /// Writes "1" or "0" to the g_bBriefHTML entry of FalconCfgFile, passing an empty string as
        /// the third argument.
        /// </summary>
        private void addHtmlBriefing(bool isAdd)
        {
            string entryVal = isAdd ? "1" : "0";
            FalconCfgFile.SetEntry("g_bBriefHTML", entryVal, "");

        }
        private void EnableGearDown_CheckedChanged(object sender, EventArgs e)
        {
            GearDownThreshold.Enabled = EnableGearDown.Checked;
        }

        /// <summary>
        /// A mailto: target opened with shell execute is handed to the default mail client.
        /// Failures are logged in the same way as for the web links.
        /// </summary>
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ProcessStartInfo sInfo = new ProcessStartInfo("mailto:support@mail.example") { UseShellExecute = true };
                System.Diagnostics.Process.Start(sInfo);
            }
            catch (Exception exception)
            {
                ErrorLogger.LogError(exception);
                vaProxy.WriteToLog("Unable to open email link", Globals.LogError);
                vaProxy.WriteToLog(exception.Message, Globals.LogError);
            }
        }

        private void linkLabel4_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                VisitLink("https://chat.example/invite");
            }
            catch (Exception exception)
            {
                ErrorLogger.LogError(exception);
                vaProxy.WriteToLog("Unable to open discord link", "Red");
                vaProxy.WriteToLog(exception.Message, "Red");
            }
        }

        /// <summary>
        /// The product code is stored only when CheckRegKey(sender, false) returns true. The raw
        /// text of registrationCode is saved under "productCode".
        /// </summary>
        private void registerKey_Click(object sender, EventArgs e)
        {
            if (CheckRegKey(sender, false))
            {
                MyRegistry.SetRegKeyVal("productCode", registrationCode.Text);

            }
            
        }
        /// <summary>
        /// The register button is enabled once the text is at least 20 characters long. For
        /// example, 19 characters leave it disabled and 20 or more enable it. Deleting characters
        /// below 20 disables it again.
        /// </summary>
        private void licenseKey_TextChanged(object sender, EventArgs e)
        {
            const int licenseKeyLength = 20;
            string rtfType = registrationCode.Text;
            if (rtfType.Length >= licenseKeyLength)
            {
                registerButton.Enabled = true;
            }
            else
            {
                registerButton.Enabled = false;
            }
        }
     
        /// <summary>
        /// Backs up every file first and only then speaks the confirmation, so an exception thrown
        /// during the backup prevents the "All saved" message.
        /// </summary>
        private void backupBtn_Click(object sender, EventArgs e)
        {
            BackupJoystick();
            Config.SaySomething("All saved", true, 70);
        }

        /// <summary>
        /// Collects file names and backs each one up. If the "backupXml" setting is true, it takes
        /// the name of every *.xml file in the config folder, then adds CfgBackupFiles, then adds
        /// "&lt;_callSign&gt;.pop" when userConfig is checked. Only bare names are stored, and each
        /// is joined to configDir again before FileIo.Backup is called.
        /// </summary>
        private void BackupJoystick()
        {
            // The trailing backslash is required because file names are appended by plain
            // concatenation. For example, FalconDir "D:\Sim" plus "a.xml" gives
            // "D:\Sim\User\Config\a.xml".
            string configDir = $"{Globals.SessionState["FalconDir"] + "\\User\\Config\\"}";
            List<string> overwriteFile = new List<string>();
            if (ConfigFile.IsTrue("backupXml"))
            {
                // Directory.GetFiles throws when the folder does not exist. Nothing in this method
                // catches that, so the exception propagates to the click handler.
                string[] files = Directory.GetFiles(configDir, "*.xml");
                foreach (var file in files)
                {
                    overwriteFile.Add(Path.GetFileName(file));
                }
            }

            overwriteFile.AddRange(CfgBackupFiles);
            if (userConfig.Checked)
            {
                overwriteFile.Add($"{_callSign}.pop");
            }
            foreach (var file in overwriteFile)
            {
                FileIo.Backup(configDir + file);
            }
        }

        /// <summary>
        /// Rebuilds exactly the same list as BackupJoystick, using the same three sources in the
        /// same order, so each file restored is one that a backup pass would have covered.
        /// </summary>
        private void restoreBtn_Click(object sender, EventArgs e)
        {
            string configDir = $"{Globals.SessionState["FalconDir"] + "\\User\\Config\\"}";
            List<string> overwriteFile = new List<string>();
            if (ConfigFile.IsTrue("backupXml"))
            {
                string[] files = Directory.GetFiles(configDir, "*.xml");
                foreach (var file in files)
                {
                    overwriteFile.Add(Path.GetFileName(file));
                }
            }

            overwriteFile.AddRange(CfgBackupFiles);
            if (userConfig.Checked)
            {
                overwriteFile.Add($"{_callSign}.pop");
            }
            foreach (var file in overwriteFile)
            {
                // isJoystickReadOnly is read for each file, and that flag is passed to
                // FileIo.RestoreFile to decide the read-only state of the restored copy.
                bool isReadOnly = isJoystickReadOnly.Checked;
                FileIo.RestoreFile(configDir + file, isReadOnly);
            }
            // The confirmation is spoken only after the whole loop finishes.
            Config.SaySomething("All set", true, 70);
        }

        /// <summary>
        /// Returns early when redCountry1 has no selection. If both combos show the same text,
        /// redCountry2 is reset to index 0. That assignment raises this handler again, and the
        /// comparison then runs against item 0.
        /// </summary>
        private void redCountry2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (redCountry1.SelectedItem == null) return;
            string c1 = redCountry1.SelectedItem.ToString();
            string c2 = redCountry2.SelectedItem.ToString();
            if (c1 == c2)
            {
                redCountry2.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// With the alternate launcher on, keyFileList is locked and its selection is forced to the
        /// "BMS - Auto" item. If that item is not in the list, missingBmsFull is shown and the
        /// current selection is kept. If the item is already selected, nothing changes. With the
        /// launcher off, the warning is hidden and the list can be edited again.
        /// </summary>
        private void CheckBmsFull()
        {
            if (useAlternateLauncher.Checked)
            {
                keyFileList.Enabled = false;
                var bmsFullConfig = "BMS - Auto";
                if (_selectedKeyFile != bmsFullConfig)
                {
                    // IndexOf returns -1 when no item equals the string exactly, and that value
                    // chooses the warning branch.
                    int selIndex = keyFileList.Items.IndexOf(bmsFullConfig);

                    if (selIndex != -1)
                    {
                        keyFileList.SelectedIndex = selIndex;
                        // _selectedKeyFile is updated together with SelectedIndex so that the
                        // field and the combo stay in step.
                        _selectedKeyFile = keyFileList.SelectedItem.ToString();

                    }
                    else
                    {
                        missingBmsFull.Visible = true;
                    }
                }
            }
            else
            {
                missingBmsFull.Visible = false;
                keyFileList.Enabled = true;
            }
        }

        /// <summary>
        /// Mirror of the redCountry2 handler. It returns early when redCountry2 has no selection
        /// and resets redCountry1 to index 0 when the two combos match.
        /// </summary>
        private void redCountry1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cs1 = redCountry1.SelectedItem;
            var cs2 = redCountry2.SelectedItem;
            if (redCountry2.SelectedItem == null) return;
            if (cs1.ToString() == cs2.ToString())
            {
                redCountry1.SelectedIndex = 0;
            }

        }

        private void useGlobalGroundRange_CheckedChanged(object sender, EventArgs e)
        {
            globalGroundRange.Enabled = useGlobalGroundRange.Checked;
        }

        private void ExtLights_CheckedChanged(object sender, EventArgs e)
        {
            ExtLightsFlash.Enabled = ExtLights.Checked;

        }
        /// <summary>
        /// Same pattern as the other links, except that a failure also writes the target into the
        /// log line and sounds a console beep.
        /// </summary>
        private void donationLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                VisitLink("https://pay.example/donate");
            }
            catch (Exception exception)
            {
                ErrorLogger.LogError(exception);
                vaProxy.WriteToLog("Unable to open donation link:  https://pay.example/donate", Globals.LogError);
                Console.Beep();
                vaProxy.WriteToLog(exception.Message, Globals.LogError);
            }
        }

        
        /// <summary>
        /// The four AirWatch settings are enabled or disabled together, always following
        /// enableAirWatch.Checked.
        /// </summary>
        private void enableAirWatch_CheckedChanged(object sender, EventArgs e)
        {
            airwatchRange.Enabled = enableAirWatch.Checked;
            airwatchInterval.Enabled = enableAirWatch.Checked;
            airwatchCount.Enabled = enableAirWatch.Checked;
            showDynamicMapWithAirWatch.Enabled = enableAirWatch.Checked;

        }

        #endregion

    /// <summary>
    /// Each OSB combo handler passes the form's top-level Controls collection and the combo that
    /// changed as sender. All checking and updating happens inside MfdConfig.CheckAndUpdate.
    /// </summary>
    private void navLeftOsb14_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void navLeftOsb13_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void navLeftOsb12_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void navRightOsb14_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void navRightOsb13_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void navRightOsb12_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void aaLeftOsb14_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void aaLeftOsb13_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void aaLeftOsb12_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void aaRightOsb14_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void aaRightOsb13_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void aaRightOsb12_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    /// <summary>
    /// The ag handlers delegate in the same way. Because sender is the combo that raised the event,
    /// one shared call can tell which OSB changed.
    /// </summary>
    private void agLeftOsb14_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void agLeftOsb13_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void agLeftOsb12_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void agRightOsb14_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void agRightOsb13_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void agRightOsb12_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    /// <summary>
    /// The dgft handlers follow the same delegation as every other OSB combo in this form.
    /// </summary>
    private void dgftLeftOsb14_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }

    private void dgftLeftOsb13_SelectedIndexChanged(object sender, EventArgs e)
    {
      MfdConfig.CheckAndUpdate(this.Controls, sender);
    }
  }
}
