using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BridaVex.Forms;
using BridaVex.setup;
using BridaVex.sharedMem;
using static DraroNoSharedMem.FlightData;

namespace BridaVex.commands.MFD
{
    public class Mfd
    {
        public Dictionary<string, List<OsbButton>> LrMfd;
        private string _previousPage;
        private readonly List<string> _leftRight = new List<string> { "Left", "Right" };
        private Dictionary<string, string> _selectedPage;

        /// <summary>
        /// Spoken digits map to the side buttons that type them on the display keypad; "1" to "5"
        /// sit on buttons 20 down to 16 and "6" to "0" on buttons 6 to 10. A character outside
        /// "0"-"9" throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, int> _osbDigitsToPress = new Dictionary<string, int>
        {
            { "1", 20 }, { "2", 19 }, { "3", 18 }, { "4", 17 }, { "5", 16 }, { "6", 6 }, { "7", 7 }, { "8", 8 }, { "9", 9 }, { "0", 10 },
        };

        public Mfd()
        {
            LrMfd = new Dictionary<string, List<OsbButton>>();
            RefreshMfd();
        }

        public void SelectPage(string leftRight, int selectedOsb, string page, string subPage, bool returnAfter = false)
        {
            // This remembers the page that was on the button before switching, so returnAfter can
            // put it back.
            _previousPage = LrMfd[leftRight][selectedOsb].line1;
            Debug.Print(leftRight + " previousPage: " + _previousPage, 0, "purple");

            // The three-argument call resolves to the other overload and overwrites _previousPage
            // again with the same label.
            SelectPage(leftRight, selectedOsb, page);

            PressOsbByLabel(leftRight, subPage);

            if (returnAfter)
            {
                SelectPage(leftRight, selectedOsb, _previousPage);
            }
        }

        /// <summary>
        /// Puts page on side button selectedOsb (normally 12 to 14) and selects it; returnAfter
        /// then selects the earlier page again.
        /// </summary>
        public void SelectPage(string leftRight, int selectedOsb, string page, bool returnAfter = false, bool forceChange = false)
        {
            _previousPage = LrMfd[leftRight][selectedOsb].line1;
            Debug.Print($"Pressing MFD: {leftRight} Osb: {selectedOsb} page: {page}", 0, "purple");

            if (LrMfd[leftRight][selectedOsb].line1 == page)
            {
                // The page is already assigned to this button, so it only needs selecting; on the
                // menu page one press closes the menu and returns to it.
                if (!LrMfd[leftRight][selectedOsb].isSelected || IsReset(leftRight))
                {
                    PressOsb(leftRight, selectedOsb);
                }
            }
            else
            {
                // A bottom button that is not selected must first be pressed to select it, and
                // pressing the selected one opens the RESET|MENU page where other pages can be
                // chosen.
                if (!LrMfd[leftRight][selectedOsb].isSelected)
                {
                    PressOsb(leftRight, selectedOsb);
                }
                // Pressing the selected button again opens the menu, so this press happens only
                // when the menu is not already open.
                if (!IsReset(leftRight))
                {
                    PressOsb(leftRight, selectedOsb);
                }
                // Labels must be read again after the presses, because the menu replaces the
                // button labels that were read before.
                RefreshMfd();

                // Matching uses Contains, so a short page name can hit a longer label; the first
                // match wins unless the forceChange rule below picks the second.
                var index = LrMfd[leftRight].FindIndex(osb => osb.line1.Contains(page));
                // On no match, index stays -1 and the selection stops here.
                if (index == -1)
                {
                    WellaVo.WriteToVaLog("Unable to select " + page + " page", "orange");
                    return;
                }

                var indexes = LrMfd[leftRight].Select((osb, i) => new { Item = osb, Index = i }).Where(o => o.Item.line1.Contains(page))
                    .Select(o => o.Index)
                    .ToArray();

                // When forcing a change on a bottom button (12 to 14) and the first match for the
                // page is also a bottom button, the second match is pressed, because the first
                // match can be the bottom label itself and not the menu entry.
                if (forceChange && index != selectedOsb && indexes.Count() > 1 && selectedOsb >= 12 && selectedOsb <= 14
                    && (indexes[0] >= 12 && indexes[0] <= 14)) index = indexes[1];

                PressOsb(leftRight, index);
            }

            if (returnAfter)
            {
                SelectPage(leftRight, selectedOsb, _previousPage);
            }
        }

        public void SelectByName(string leftRight, string phrase = "")
        {
            if (phrase == "")
            {
                phrase = Globals.vaProxy.Command.Segment(2);
                switch (phrase)
                {
                    // The spoken word is swapped: "single" looks for the label "pair" and "pair"
                    // looks for "single". The button toggles, so pressing the label that is shown
                    // switches to the other setting.
                    case "single": phrase = "pair"; break;
                    case "pair": phrase = "single"; break;
                }
            }
            else
            {
                phrase = phrase.ToLower().Trim();
            }

            var states = Globals.BmsMfdStates;

            // Globals.BmsMfdStates maps a button label to the phrases that select it; on
            // duplicates the first key found is used, after the warning.
            var page = states.Where(x => x.Value.Contains(phrase)).Select(x => x.Key).ToArray();
            if (page.Length > 1)
            {
                WellaVo.WriteToVaLog(leftRight + " MFD has multiple entries for " + phrase, "orange");
            }

            // If no state contains the phrase, page is empty and nothing is pressed.
            if (page.Length == 0)
            {
                WellaVo.WriteToVaLog("Unable to find " + leftRight + " MFD page for " + phrase, "orange");
                return;
            }
            var jj = page[0];
            PressOsbByLabel(leftRight, jj);
        }

        public void SaveState(bool isQuiet = true, bool isGlobal = false)
        {
            var mfd = new Dictionary<string, List<OsbButton>>();

            foreach (var lr in _leftRight)
            {
                mfd[lr] = new List<OsbButton>();
                // Each side is first taken out of the RESET|MENU page, because labels 12 to 14
                // show the menu while it is open and would be saved in place of the pages.
                UnReset(lr); // if stuck on RESET|MENU, this states function breaks.
                // Only the three bottom page buttons (12 to 14) are saved, in order, so
                // RestoreState reads them back as indexes 0 to 2.
                for (var i = 12; i <= 14; i++)
                {
                    mfd[lr].Add(LrMfd[lr][i]);
                }
            }

            Globals.MfdStates = mfd;

            if (!isQuiet)
            {
                Config.SaySomething("Saved");
            }
        }

        public void RestoreState(bool isQuiet = true, string isLeftRight = "both")
        {
            var lrs = Globals.MfdStates;
            if (lrs.Count == 0)
            {
                if (!isQuiet)
                {
                    Config.SaySomething("Unable");
                }
                return;
            }

            var selectSides = isLeftRight == "both" ? _leftRight : new List<string> { isLeftRight };

            foreach (var lr in selectSides)
            {
                UnReset(lr);

                // The pages are put back first and the selection afterwards, because SelectPage
                // leaves its own button selected.
                for (var i = 0; i <= 2; i++)
                {
                    // An empty saved label means no page was on that button, and it is skipped.
                    if (LrMfd[lr][i + 12].line1 != lrs[lr][i].line1 && lrs[lr][i].line1 != "")
                    {
                        SelectPage(lr, i + 12, lrs[lr][i].line1);
                    }
                }

                for (var i = 0; i <= 2; i++)
                {
                    if (lrs[lr][i].isSelected)
                    {
                        PressOsb(lr, i + 12);
                    }
                }
                // Leaves the display out of the menu page, which the last press may have opened.
                UnReset(lr);
            }

            if (!isQuiet)
            {
                Config.SaySomething("Restored");
            }
        }

        public void TestClr()
        {
            SaveState();
            SelectPage("Right", 14, "TEST", "CLR");
            RestoreState(isLeftRight: "Right");
        }
        public void DteLoad(bool isRestore = false, bool isQuiet = true)
        {
            if (isRestore)
                SaveState();

            if (!isQuiet)
                Config.SaySomething("Loading");

            SelectPage("Right", 14, "DTE", "LOAD");

            if (!isRestore)
                return;

            // Restoring waits 15 seconds, so the data load is not interrupted by the button
            // presses of the restore.
            Thread.Sleep(15000);
            RestoreState();
        }
        /// <summary>
        /// Closes the menu page by pressing the bottom button that is selected; does nothing when
        /// the menu is not open.
        /// </summary>
        private void UnReset(string lr)
        {
            if (!IsReset(lr)) return;
            for (var i = 12; i <= 14; i++)
            {
                if (!LrMfd[lr][i].isSelected) continue;
                PressOsb(lr, i);
                break;
            }
        }

        public void RefreshMfd()
        {
            _selectedPage = new Dictionary<string, string>();

            // Short pause, so the sim has time to update the shared memory after the last button
            // press before it is read.
            Thread.Sleep(50);
            var nds = SharedMem.GetMfds();
            // On a failed read the old LrMfd lists are kept, and _selectedPage stays empty, so a
            // later _selectedPage lookup throws KeyNotFoundException.
            if (nds.Count == 0)
            {
                WellaVo.WriteToVaLog("Error accessing Falcon MFD Data.", "red");
                return;
            }

            var rightMfd = nds["rightMfd"];
            var leftMfd = nds["leftMfd"];

            // Index 0 is a blank placeholder so that list index N matches side button N; the
            // labels read from shared memory fill indexes 1 and up.
            var leftOsbList = new List<OsbButton> { new OsbButton() };
            foreach (OptionSelectButtonLabel osbLabel in leftMfd)
            {
                leftOsbList.Add(new OsbButton(osbLabel));
            }

            LrMfd["Left"] = leftOsbList;
            _selectedPage["Left"] = leftOsbList
                .Where(btn => btn.isSelected)
                .Select(btn => btn.line1).FirstOrDefault();

            var rightOsbList = new List<OsbButton> { new OsbButton() };
            foreach (OptionSelectButtonLabel osbLabel in rightMfd)
            {
                rightOsbList.Add(new OsbButton(osbLabel));
            }

            LrMfd["Right"] = rightOsbList;
            _selectedPage["Right"] = rightOsbList
                .Where(btn => btn.isSelected)
                .Select(btn => btn.line1).FirstOrDefault();
        }

        private string OsbCallback(string lr, int osb)
        {
            return lr == "Right" ? $"SimCBEOSB_{osb}R" : $"SimCBEOSB_{osb}L";
        }

        private bool IsReset(string lr)
        {
            // Button 5 shows RESET over MENU only while the page menu is open.
            if (LrMfd[lr][5].line1 == "RESET" && LrMfd[lr][5].line2 == "MENU") return true;
            return false;
        }

        private void PressOsb(string leftRight, int selectedOsb)
        {
            Globals.Callbacks.Press(OsbCallback(leftRight, selectedOsb));
            // Every press is followed by a fresh read, so later label lookups see the new page.
            RefreshMfd();
        }

        private void PressOsbByLabel(string leftRight, string page)
        {
            // Matches are tried from the strictest to the loosest: the exact first line, the two
            // lines joined, the first line followed by a space, then a substring of both lines.
            var index = LrMfd[leftRight].FindIndex(osb => (osb.line1.Trim() ?? "") == page);
            var index2 = LrMfd[leftRight].FindIndex(osb => osb.line1.Trim() + osb.line2.Trim() == page);
            var index3 = LrMfd[leftRight].FindIndex(osb => (osb.line1.Trim() ?? "").Contains(page + " "));
            var index4 = LrMfd[leftRight].FindIndex(osb => (osb.line1.Trim() + osb.line2.Trim()).Contains(page));

            int theIndex;
            switch (page)
            {
                case "TV":
                    // The TV label is always pressed on button 6 and not looked up.
                    theIndex = 6;
                    break;
                default:
                    // Both of these first branches pick index, so an exact first-line match always
                    // wins over the other matches.
                    if (index > -1 && index2 == -1)
                    {
                        theIndex = index;
                    }
                    else if (index > -1)
                    {
                        theIndex = index;
                    }
                    else if (index2 > -1)
                    {
                        theIndex = index2;
                    }
                    else if (index3 > -1)
                    {
                        theIndex = index3;
                    }
                    else if (index4 > -1)
                    {
                        theIndex = index4;
                    }
                    else
                    {
                        WellaVo.WriteToVaLog("Unable to press " + leftRight + " MFD, page " + page, "orange");
                        Console.Beep();
                        return;
                    }
                    break;
            }

            PressOsb(leftRight, theIndex);
        }

        public void LoadDefaults(string lr = "lr", bool isQuiet = false)
        {
            if (!isQuiet)
            {
                Config.SaySomething("Loading defaults for both mfds");
            }

            var pages = new Dictionary<string, List<string>>
            {
                { "nav", new List<string> { "SimICPNav", "SimICPNav" } },
                { "aa", new List<string> { "SimICPAA", "SimICPNav" } },
                { "ag", new List<string> { "SimICPAG", "SimICPAG" } },
                { "dgft", new List<string> { "SimSelectSRMOverride", "SimDeselectOverride" } },
                { "msl", new List<string> { "SimSelectMRMOverride", "SimDeselectOverride" } }
            };

            var db = ConfigFile.ReadConfFile();
            var sides = new List<string> { "Left", "Right" };

            switch (lr)
            {
                case "left":
                    sides = new List<string> { "Left" };
                    break;
                case "right":
                    sides = new List<string> { "Right" };
                    break;
            }

            foreach (var mode in MfdConfig.Modes)
            {
                // Only modes that are switched on in the config are loaded; each needs a pages
                // entry, or the lookup throws KeyNotFoundException.
                if (!ConfigFile.IsTrue(mode + "Mfd")) continue;

                // pre switches the sim into the mode so its display pages can be set, and post
                // switches back afterwards; "NaN" means no press.
                var pre = pages[mode][0];
                var post = pages[mode][1];

                if (pre != "NaN")
                {
                    Globals.Callbacks.Press(pre);
                }

                foreach (var side in sides)
                {
                    var jLr = side == "Left" ? "L" : "R";
                    RefreshMfd();

                    foreach (var o in MfdConfig.Osb)
                    {
                        var lookup = $"{mode}{side}Osb{o}";
                        var dbValue = db[lookup];
                        var currentPage = LrMfd[side][o].line1;
                        // An empty label is stored in the config as "BLANK", so the two must be
                        // compared in the same form.
                        if (currentPage == "") currentPage = "BLANK";
                        if (currentPage != dbValue)
                        {
                            // forceChange is used here so the menu entry is chosen and not a
                            // bottom button that already shows the same name.
                            SelectPage(side, o, dbValue, false, true);
                        }
                    }

                    var selectedKey = $"{mode}{side}Selected";
                    var osb = int.Parse(db[selectedKey]);
                    RefreshMfd();
                    if (LrMfd[side][osb].isSelected) continue;
                    Globals.Callbacks.Press($"SimCBEOSB_{osb}{jLr}", "", 25, 1, "Falcon BMS", 25, 250);
                }

                if (post != "NaN")
                {
                    Globals.Callbacks.Press(post);
                }

            }

            if (!isQuiet)
            {
                Config.SaySomething("MFDs Loaded");
            }
        }

        public void TurnFlirOn()
        {
            SaveState();
            SelectPage("Left", 13, "FLIR");
            PressOsb("Left", 18);
            RestoreState(isLeftRight: "Left");
        }

        public void SelectTgpAg(string lr = "Right")
        {
            SelectPage(lr, 14, "TGP");
            RefreshMfd();
            // Button 1 shows the targeting pod mode; from STBY or A-A it goes on to A-G, and from
            // any other label, such as A-G itself, nothing more is done.
            switch (LrMfd[lr][1].line1)
            {
                case "STBY":
                    PressOsbByLabel(lr, "STBY");
                    break;
                case "A-A":
                    PressOsbByLabel(lr, "A-A");
                    break;
                default:
                    return;
            }
            PressOsbByLabel(lr, "A-G");
        }

        public void SelectTgpAa(string lr = "Right")
        {
            SelectPage(lr, 14, "TGP");
            RefreshMfd();
            switch (LrMfd[lr][1].line1)
            {
                case "STBY":
                    PressOsbByLabel(lr, "STBY");
                    break;
                case "A-G":
                    PressOsbByLabel(lr, "A-G");
                    break;
                default:
                    return;
            }
            PressOsbByLabel(lr, "A-A");
        }

        public void SetRipple()
        {
            string number = Globals.vaProxy.Command.Segment(1);

            string lr;
            // The ripple is entered on the first display, checking Right first, whose button 1
            // reads A-G.
            if (LrMfd["Right"][1].line1 == "A-G") lr = "Right";
            else if (LrMfd["Left"][1].line1 == "A-G") lr = "Left";
            else
            {
                WellaVo.WriteToVaLog("Unable to set ripple, not in A-G mode", "orange");
                Config.SaySomething("unable");
                return;
            }

            if (_selectedPage[lr] != "SMS")
            {
                WellaVo.WriteToVaLog("Unable to set ripple, not in A-G SMS mode", "orange");
                Config.SaySomething("unable");
                return;
            }

            PressOsbByLabel(lr, "RP");
            PressMfdDigits(lr, number);
            // Button 2 confirms the entry typed on the keypad. This press does not go through
            // PressOsb, so the labels are not read again.
            Globals.Callbacks.Press(OsbCallback(lr, 2));
            Config.SaySomething(number);
        }

        public void SetIntervalDistance()
        {
            string number = Globals.vaProxy.Command.Segment(1);

            string lr;
            if (LrMfd["Right"][1].line1 == "A-G") lr = "Right";
            else if (LrMfd["Left"][1].line1 == "A-G") lr = "Left";
            else
            {
                WellaVo.WriteToVaLog("Unable to set ripple, not in A-G mode", "orange");
                Config.SaySomething("unable");
                return;
            }

            if (_selectedPage[lr] != "SMS")
            {
                WellaVo.WriteToVaLog("Unable to set ripple, not in A-G SMS mode", "orange");
                Config.SaySomething("unable");
                return;
            }

            Globals.Callbacks.Press(OsbCallback(lr, 9));
            PressMfdDigits(lr, number);
            Globals.Callbacks.Press(OsbCallback(lr, 2));
        }

        public void SetSglPair()
        {
            bool pair = Globals.vaProxy.Command.Segment(2) == "single";
            string lr;
            if (LrMfd["Right"][1].line1 == "A-G") lr = "Right";
            else if (LrMfd["Left"][1].line1 == "A-G") lr = "Left";
            else
            {
                WellaVo.WriteToVaLog("Unable to set ripple, not in A-G mode", "orange");
                Config.SaySomething("unable");
                return;
            }

            if (_selectedPage[lr] != "SMS")
            {
                WellaVo.WriteToVaLog("Unable to set ripple, not in A-G SMS mode", "orange");
                Config.SaySomething("unable");
                return;
            }
        }

        private void PressMfdDigits(string lr, string number)
        {
            var digits = number.Select(c => c.ToString()).ToList();
            foreach (var dig in digits)
            {
                var osbToPress = _osbDigitsToPress[dig];
                Globals.Callbacks.Press(OsbCallback(lr, osbToPress));
            }
        }
    }
}
