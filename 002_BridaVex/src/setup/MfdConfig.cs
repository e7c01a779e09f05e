/*
 * Binds the MFD page combo boxes of the settings form to config entries and keeps each page unique
 * within a mode. FillSelected loads every mode and side combo with its item list and stored value.
 * SaveToConfig writes each selection back under the same name. CheckAndUpdate takes the changed
 * combo box as sender and clears duplicates. The shared _filling flag makes CheckAndUpdate ignore
 * the changes FillSelected causes itself. SaveToConfig needs every combo to hold a selection, as
 * FillSelected leaves them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BridaVex.setup
{
    /// <summary>
    /// The default MFD pages per master mode. The config keys are
    /// {mode}{Left|Right}Osb{12|13|14} (page names) and {mode}{Left|Right}Selected (12-14).
    /// </summary>
    public static class MfdConfig
    {
        public static List<string> Modes = new List<string> { "nav", "aa", "ag", "dgft", "msl" };
        /// <summary>
        /// This order is also the order of items in each Selected combo box, so "14" is its first
        /// item and its default.
        /// </summary>
        public static List<int> Osb = new List<int> { 14, 13, 12 };
        public static List<string> Sides = new List<string> { "Left", "Right" };

        /// <summary>
        /// "BLANK" is an empty slot and may stand on several buttons; every other page only once
        /// per mode.
        /// </summary>
        public static List<string> Pages = new List<string>
        {
            "BLANK", "FCR", "HSD", "TGP", "WPN", "SMS", "HAD", "FLIR", "TEST", "TFR", "FLCS", "DTE", "RCCE"
        };

        private static bool _filling;

        public static void FillSelected(Control.ControlCollection controls, Color backColor)
        {
            _filling = true;
            try
            {
                foreach (var mode in Modes)
                {
                    foreach (var side in Sides)
                    {
                        foreach (var o in Osb)
                        {
                            Fill(controls, $"{mode}{side}Osb{o}", Pages, backColor);
                        }
                        Fill(controls, $"{mode}{side}Selected", Osb.Select(o => o.ToString()).ToList(), backColor);
                    }
                }
            }
            finally
            {
                // Reset in finally so a missing control, which makes Find()[0] throw, can't leave
                // duplicate checking switched off.
                _filling = false;
            }
        }

        private static void Fill(Control.ControlCollection controls, string name, List<string> items, Color backColor)
        {
            // Find also searches child controls. A missing name throws, because [0] is taken from
            // an empty array.
            var cb = (ComboBox)controls.Find(name, true)[0];
            // Each box gets its own copy, because combo boxes on one form bound to the same list
            // share a currency manager and would change their selection together.
            cb.DataSource = new List<string>(items);
            // A stored value that isn't in the list gives -1, so the first item is chosen: BLANK
            // for OSB boxes, "14" for Selected boxes.
            var idx = cb.Items.IndexOf(ConfigFile.GetEntry(name));
            cb.SelectedIndex = idx == -1 ? 0 : idx;
            cb.BackColor = backColor;
        }

        public static void SaveToConfig(Control.ControlCollection controls)
        {
            foreach (var mode in Modes)
            {
                foreach (var side in Sides)
                {
                    foreach (var o in Osb)
                    {
                        Save(controls, $"{mode}{side}Osb{o}");
                    }
                    Save(controls, $"{mode}{side}Selected");
                }
            }
        }

        private static void Save(Control.ControlCollection controls, string name)
        {
            var cb = (ComboBox)controls.Find(name, true)[0];
            // Stores the shown text under the name Fill reads, so IndexOf finds it again on the
            // next fill.
            ConfigFile.AddEntry(name, cb.SelectedItem.ToString());
        }

        /// <summary>
        /// A page chosen on one OSB is taken off any other OSB of the same mode (either MFD),
        /// which is set to BLANK.
        /// </summary>
        public static void CheckAndUpdate(Control.ControlCollection controls, object sender)
        {
            var changed = sender as ComboBox;
            // A sender that isn't a ComboBox, or a box with no selection, does nothing.
            if (_filling || changed?.SelectedItem == null) return;
            var page = changed.SelectedItem.ToString();
            if (page == "BLANK") return;
            // Example: FCR chosen on navLeftOsb13 gives mode "nav", so any navLeft or navRight OSB
            // box still showing FCR becomes BLANK. Selected boxes also match here, but their "12"
            // to "14" values never equal a page.
            var mode = Modes.FirstOrDefault(m => changed.Name.StartsWith(m + "Left") || changed.Name.StartsWith(m + "Right"));
            if (mode == null) return;
            foreach (var side in Sides)
            {
                foreach (var o in Osb)
                {
                    var name = $"{mode}{side}Osb{o}";
                    if (name == changed.Name) continue;
                    var other = (ComboBox)controls.Find(name, true)[0];
                    if (other.SelectedItem?.ToString() == page)
                    {
                        // If this assignment leads to another call for the other box, that call
                        // stops at the BLANK check.
                        other.SelectedItem = "BLANK";
                    }
                }
            }
        }
    }
}
