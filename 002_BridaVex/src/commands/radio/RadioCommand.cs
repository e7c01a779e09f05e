using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BridaVex.keyStrokes;
using BridaVex.setup;


namespace BridaVex.commands.radio
{
    /// <summary>
    /// One radio-menu entry, sent either through a named simulator callback or as key presses: the
    /// menu key once per page, then the number key.
    /// </summary>
    public class RadioCommand
    {
        private readonly string _callBackName;
        public string Cmd;
        private readonly short _xtMenuKey;
        public int Page;
        public readonly string MenuKey;
        private readonly short _xtNumber;
        public bool IsMulti;
        public readonly int Number;
        public string Checker;
        public string postPhrase;
        public string VaPhrase;
        public bool IsIsEnable;

        [DllImport("User32.dll")]
        private static extern int SetForegroundWindow(IntPtr point);


        public RadioCommand(string callbackName, string menuKey, int page, string number, bool isMulti,
            string checker = "", string vaPhrase = "", bool isEnable = true)
        {
            // Item 10 is selected with the 0 key.
            if (number == "10")
                number = "0";

            MenuKey = menuKey;
            _callBackName = callbackName;
            IsMulti = isMulti;
            Number = int.Parse(number);
            // Scan codes and Page are set only for single entries; multi entries keep Page 0 and
            // zero scan codes and are resolved through page-suffixed keys in Send.
            if (!isMulti)
            {
                _xtMenuKey = TextConversion.GetScanCode(menuKey);
                Page = page;
                _xtNumber = TextConversion.GetScanCode(Modifiers.NumConversion[number]);
            }

            Checker = checker;
            VaPhrase = vaPhrase;
            IsIsEnable = isEnable;
            // Cmd is the menu key once, then once more per page, then the number; e.g. "t", page
            // 2, number "3" gives "ttt3".
            Cmd = $"{MenuKey}{string.Concat(System.Linq.Enumerable.Repeat(menuKey, Page))}{number}";
        }

        public void Press(string application = "Falcon BMS")
        {
            // Records the page and menu key before sending, so the next multi command resolves
            // against this menu.
            Globals.CurrentCommPage = Page.ToString();
            Globals.CurrentCommMenuKey = MenuKey;

            if (Globals.Callbacks.HasCallback(_callBackName) && ConfigFile.IsTrue("UseRadioCallbacks"))
            {
                Globals.Callbacks.Press(_callBackName);
            }
            else
            {
                List<short> xtMenuKeyList = new List<short> { _xtMenuKey };
                List<short> xtNumberList = new List<short> { _xtNumber };

                int radioDelay;
                // If RadioDelay is missing or not an integer, the delay is 0. Otherwise it is
                // taken as whole seconds and multiplied by 1000 for Sleep.
                int.TryParse(ConfigFile.GetEntry("RadioDelay"), out radioDelay);

                for (int i = 0; i < Page; i++)
                {
                    CallBack.SendPressAndRelease(xtMenuKeyList);
                    System.Threading.Thread.Sleep(radioDelay * 1000);
                }

                CallBack.SendPressAndRelease(xtNumberList);
            }
        }

        /// <summary>
        /// Looks up the spoken command; with free speech on, a non-empty wildcard key replaces the
        /// command name. Multi entries then resolve to "cmd_page".
        /// </summary>
        public static void Send()
        {
            Dictionary<string, RadioCommand> dict = Globals.CommCommands;
            bool isFreeSpeech = ConfigFile.GetEntry("UseFreeSpeech") == "True";
            string cmd = Globals.vaProxy.Command.Name().ToLower();
            string freeCmd = Globals.vaProxy.Command.WildcardKey();
            if (isFreeSpeech)
            {
                if (freeCmd != "")
                {
                    cmd = freeCmd;
                }
            }

            if (dict.TryGetValue(cmd, out RadioCommand value))
            {
                string curMenuKey = Globals.CurrentCommMenuKey;
                string curPage = Globals.CurrentCommPage;
                if (value.IsMulti)
                {
                    // When no menu page is known yet, or the last page was 3, page 4 is used.
                    if (curPage == "" || curPage == "3")
                    {
                        // Use page 4
                        curPage = "4";
                        WellaVo.WriteToVaLog($"Using menu {curPage} for: \"{cmd}\" command", "Orange");
                    }

                    if (dict.ContainsKey(cmd + "_" + curPage))
                    {
                        value = dict[cmd + "_" + curPage];
                    }
                    else if (curPage == "1" && dict.ContainsKey(cmd +
                        "_2"))
                    {
                        value = dict[cmd + "_2"];
                        WellaVo.Log($"Duplicated command not found. Switch to {cmd}_2");
                    }
                    else if (dict.ContainsKey(cmd + "_" + 4))
                    {
                        value = dict[cmd + "_" + 4];
                        WellaVo.Log($"Duplicated command not found. Switch to {cmd}_4");
                    }
                    else
                    {
                        WellaVo.WriteToVaLog("Illegal Duplicated command.", "red");
                        WellaVo.Log(
                            $"Illegal Duplicated command cmd:{cmd} page:{value.Page} number:{value.Number}");
                        return;
                    }
                }

                // Runs the resolved page-specific entry, which updates the current page and menu
                // key for later commands.
                value.Press();

                // Follow-up reminders and routines run only after the press, and only when
                // RadioComChecker is set.
                if (value.Checker != "" && ConfigFile.GetEntry("RadioComChecker") == "True")
                {
                    commands.other.Checker.Check(value.Checker);
                }
            }
            else
            {
                WellaVo.WriteToVaLog("Comm command not found:" + cmd, "red");
                WellaVo.Log("Comm command not found:" + cmd);
            }
        }
    }
}
