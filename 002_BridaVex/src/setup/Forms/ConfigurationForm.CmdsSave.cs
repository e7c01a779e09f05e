/*
 * Saves the cmds program fields and handles several settings-page events for the configuration
 * form. SaveCmdsData loops over program numbers 1 through MaxProg and over each base name in
 * CmdsTextBoxName. For each pair it finds the control named with the base name plus the number,
 * reformats the trimmed text according to the field group, writes it to ConfigFile, and then
 * stores that program's checkbox state. The other handlers enable or lock related controls, start
 * an update check or the player installer, or open another form.
 */
using Microsoft.VisualBasic.Devices;
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace BridaVex.setup.Forms
{
    public partial class ConfigurationForm : Form
    {
        private void SaveCmdsData()
        {
            for (var r = 1; r <= MaxProg; r++)
            {
                foreach (var name in CmdsTextBoxName)
                {
                    string txtBoxName;
                    switch (name)
                    {
                        case "cmdsChaffSalvoQty":
                        case "cmdsChaffBurstQty":
                        case "cmdsFlareSalvoQty":
                        case "cmdsFlareBurstQty":
                            txtBoxName = $"{name}{r}";
                            // Controls.Find searches child controls recursively, and indexing [0]
                            // throws if no match is found, so every name in CmdsTextBoxName must
                            // exist for each program number.
                            var qtyBox = (TextBox)Controls.Find(txtBoxName, true)[0];
                            var qtyText = qtyBox.Text.Trim();
                            // A single character is zero-padded to two, so "5" is saved as "05".
                            // Empty or longer text is saved unchanged.
                            if (qtyText != "" && qtyText.Length == 1)
                            {
                                qtyText = "0" + qtyText;
                                ConfigFile.AddEntry(txtBoxName, qtyText);
                            }
                            else
                            {
                                ConfigFile.AddEntry(txtBoxName, qtyText);
                            }
                            break;
                        case "cmdsChaffBurstIntv":
                        case "cmdsFlareBurstIntv":
                            txtBoxName = $"{name}{r}";
                            var burstBox = (TextBox)Controls.Find(txtBoxName, true)[0];
                            var burstText = burstBox.Text.Trim();
                            if (burstText == "")
                            {
                                ConfigFile.AddEntry(txtBoxName, burstText);
                            }
                            else
                            {
                                // double.Parse throws on non-numeric text, which aborts the
                                // remaining saves.
                                var f = double.Parse(burstText, CultureInfo.InvariantCulture);
                                // A value of 0.5 formats to "0.500" (length 5) and is saved as
                                // "00.500". A value of 12.25 formats to "12.250" (length 6), and
                                // in that case the trimmed text is saved as typed, not the
                                // formatted value.
                                var v = f.ToString("F3", CultureInfo.InvariantCulture);
                                if (v.Length == 5)
                                {
                                    burstText = "0" + v;
                                }
                                ConfigFile.AddEntry(txtBoxName, burstText);
                            }

                            break;
                        case "cmdsChaffSalvoIntv":
                        case "cmdsFlareSalvoIntv":
                            txtBoxName = $"{name}{r}";
                            var salvoBox = (TextBox)Controls.Find(txtBoxName, true)[0];
                            var salvoText = salvoBox.Text.Trim();
                            if (salvoText == "")
                            {
                                ConfigFile.AddEntry(txtBoxName, salvoText);
                            }
                            else
                            {
                                // As with the burst interval, non-numeric text throws here and
                                // stops the rest of the save.
                                var f = double.Parse(salvoText, CultureInfo.InvariantCulture);
                                var v = f.ToString("F2", CultureInfo.InvariantCulture);
                                // A value of 1 formats to "1.00" and is saved as "001.00", and
                                // 12.5 formats to "12.50" and is saved as "012.50". For any other
                                // length the trimmed input is kept as typed.
                                switch (v.Length)
                                {
                                    case 4:
                                        salvoText = "00" + v;
                                        break;
                                    case 5:
                                        salvoText = "0" + v;
                                        break;
                                }
                                ConfigFile.AddEntry(txtBoxName, salvoText);
                            }

                            break;
                        default:
                            // Every other cmds field is saved as trimmed text with no parsing or
                            // padding.
                            txtBoxName = $"{name}{r}";
                            var box = (TextBox)Controls.Find(txtBoxName, true)[0];
                            var text = box.Text.Trim();
                            ConfigFile.AddEntry(txtBoxName, text);
                            break;
                    }
                }
                
                // The program checkbox is saved as "True" or "False" from bool.ToString.
                var cb = (CheckBox) Controls.Find($"cmdsProg{r}", true)[0];
                ConfigFile.AddEntry($"cmdsProg{r}", cb.Checked.ToString());
            }
        }

        #region  theater filter

        /// <summary>
        /// Each filter checkbox enables or disables only its matching FilterKey control.
        /// </summary>
        private void FilterKeyCb_0_CheckedChanged(object sender, EventArgs e)
        {
            FilterKey_0.Enabled = FilterKeyCb_0.Checked;
        }

        private void FilterKeyCb_1_CheckedChanged(object sender, EventArgs e)
        {
            FilterKey_1.Enabled = FilterKeyCb_1.Checked;
        }

        private void FilterKeyCb_2_CheckedChanged(object sender, EventArgs e)
        {
            FilterKey_2.Enabled = FilterKeyCb_2.Checked;
        }

        private void FilterKeyCb_3_CheckedChanged(object sender, EventArgs e)
        {
            FilterKey_3.Enabled = FilterKeyCb_3.Checked;
        }

        private void FilterKeyCb_4_CheckedChanged(object sender, EventArgs e)
        {
            FilterKey_4.Enabled = FilterKeyCb_4.Checked;
        }

        #endregion

        private void autoGenMissingTheaters_CheckedChanged(object sender, EventArgs e)
        {
            // Auto-generating missing theaters forces useInternalTheaterData on and locks it.
            // Unchecking only unlocks it and leaves its checked state as it was.
            if (autoGenMissingTheaters.Checked)
            {
                useInternalTheaterData.Checked = true;
                useInternalTheaterData.Enabled = false;
            }
            else
            {
                useInternalTheaterData.Enabled = true;
            }
        }

        private void checkForUpdateBtn_Click(object sender, EventArgs e)
        {
            UpdateChecker.CheckForUpdate(true);
        }

        private void downloadVlsBtn_Click(object sender, EventArgs e)
        {
            VLCInstaller.InstallVLC(this);
            // Detection runs again after the install attempt. The indicator, color and button text
            // change only when the player is found, so a failed install leaves them as they were.
            _isVlcInstalled = VLCInstaller.CheckIfIsInstalled();
            if (_isVlcInstalled)
            {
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
            }
        }

        private void button18_Click_2(object sender, EventArgs e)
        {
            SendConfigurationForm.Create();
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components, so it is disposed only
            // when present, and only on an explicit dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
