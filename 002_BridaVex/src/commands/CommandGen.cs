using BridaVex.commands.MFD;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BridaVex.commands.sim;
using BridaVex.setup;
using BridaVex.commands.radio;

namespace BridaVex.commands
{
    public class CommandGen
    {
        public static void GenAllCommand()
        {
            Debug.Print("Reading all commands...", 1, "purple");
            string theater = Globals.DraroNoTheater;
            bool isFreeSpeech = ConfigFile.IsTrue("UseFreeSpeech");
            bool isCallSignRestricted = ConfigFile.IsTrue("RestrictToCallSign");
            bool isCallSignInFv = ConfigFile.IsTrue("FvUseCallSign");
            bool isUseCallSign = false;
            CallSigns usedCallSign = null;
            if (isCallSignRestricted && !isCallSignInFv)
            {
                usedCallSign = new CallSigns();
                isUseCallSign = true;
            }

            List<string> radioExpHashRef = new List<string>();

            ComData cd = new ComData();

            List<List<string>> data = Resource.ReadFile("vaCommands", "");

            int cmdCounter = 0;
            foreach (List<string> line in data)
            {
                // A null row or an empty first cell is skipped before the remark test, which reads
                // cells beyond index 0.
                if (line == null || line[0] == "") continue;
                if (IsLineRemark(line))
                {
                    CommCreator.Header(cd, line[0]);
                    continue;
                }

                // Only rows that are not remarks are counted, including rows that end up in the
                // default branch.
                cmdCounter++;
                string category;
                string cmdName;
                string key;
                string soundFile;
                string keyVa;
                string keyFriendly;
                string[] keyAll;
                bool exRestrict;
                string cbVaPhrase;
                string postCbVaPhrase = "";

                switch (line[0])
                {
                    case "RadioCmd":
                        category = line[1];
                        cmdName = line[2];
                        int soundCounter = int.Parse(line[3]);
                        string soundBase = line[4];
                        // Collapsing "] [" into "][" keeps bracket groups together when keyAll is
                        // later split on spaces.
                        keyVa = line[5].Replace("] [", "][").ToLower();
                        keyFriendly = line[6].Replace("] [", "][").ToLower();
                        keyAll = (line[5].ToLower() + " " + line[6].ToLower()).Replace("] [", "][").Split(' ');
                        exRestrict = line[7] == "true";
                        key = line[8];
                        cbVaPhrase = line[9];
                        soundFile = line[10];
                        if (isFreeSpeech)
                            CommCreator.RadioCreator(cd, category, cmdName, soundCounter, soundBase, keyVa, keyFriendly, exRestrict, key, cbVaPhrase, soundFile, isUseCallSign, usedCallSign, radioExpHashRef, postCbVaPhrase); 
                        else
                            CommCreator.RadioCreator(cd, category, cmdName, soundCounter, soundBase, string.Join(" ", keyAll), exRestrict, key, cbVaPhrase, soundFile, radioExpHashRef, postCbVaPhrase);
                        break;
                    case "IcpCmd":
                        category = line[1];
                        keyVa = line[2].Replace("] [", "][").ToLower();
                        keyFriendly = line[3].Replace("] [", "][").ToLower();
                        key = line[5];
                        cbVaPhrase = line[6];
                        // The callback flag is honoured only for Special or Pro licences; other
                        // licences always get false.
                        bool isCallbackEn = line[7] == "true" && (Globals.LicenseType == Licensing.LicenseType.Special || Globals.LicenseType == Licensing.LicenseType.Pro);
                        bool isProtected = line[8] == "true";
                        postCbVaPhrase = line[9];
                        soundFile = line[10];
                        CommCreator.IcpCreator(cd, category, keyVa, keyFriendly, key, cbVaPhrase, isCallbackEn, isProtected, soundFile, postCbVaPhrase);
                        break;
                    case "SimCmd":
                        category = line[1];
                        keyVa = line[2].Replace("] [", "][").ToLower();
                        string keyRaw = line[3].Replace("] [", "][");
                        keyFriendly = line[4].Replace("] [", "][").ToLower();
                        exRestrict = line[5] == "true";
                        key = line[6];
                        cbVaPhrase = line[7];
                        postCbVaPhrase = line[8];
                        bool isCommsMenu = line[9] == "true" && (Globals.LicenseType == Licensing.LicenseType.Special || Globals.LicenseType == Licensing.LicenseType.Pro);
                        soundFile = line[10];
                        // An empty raw key selects the SimCreator overload that takes the extra
                        // empty arguments and a trailing true.
                        if (string.IsNullOrEmpty(keyRaw)) CommCreator.SimCreator(cd, category, keyVa, keyFriendly, key, exRestrict, cbVaPhrase, isCommsMenu, soundFile, "", "", postCbVaPhrase, "", "", true);
                        else CommCreator.SimCreator(cd, category, keyVa, keyRaw, keyFriendly, key, exRestrict, cbVaPhrase, isCommsMenu, soundFile, postCbVaPhrase);
                        break;
                    default:
                        WellaVo.WriteToVaLog("Cannot create the following command:", "red");
                        WellaVo.WriteToVaLog(string.Join(" ", line.ToArray()), "red");
                        break;
                }
            }
            // MFD commands are added after the table rows, so their text comes last in each
            // builder.
            var mfdSimCmdList = MfdStates.GenMfdSimCmdList();
            foreach (var temp in mfdSimCmdList)
            {
                CommCreator.SimCreator(cd, temp.Cmd, temp.VaPrePhrase, temp.VaPostPhrase, temp.SayWhat, temp.IsCallback, temp.Remark, temp.IsHidden, temp.Category, "");
            }

            //Remove trailing commas
            cd.RadioExpHash.Remove(cd.RadioExpHash.Length - 1, 1);
            // Each Remove assumes the builder is non-empty and ends with a separator. An empty
            // builder makes Remove throw, so each command group needs at least one entry.
            cd.IcpExpHash.Remove(cd.IcpExpHash.Length - 1, 1);
            cd.SimExpHash.Remove(cd.SimExpHash.Length - 1, 1);
            cd.SearchExpHash.Remove(cd.SearchExpHash.Length - 1, 1);

            // This is the number of non-remark rows read from the command table.
            Globals.vaProxy.SessionState["totalCommandsRead"] = cmdCounter;

            Globals.vaProxy.SetText("RadioComm", cd.RadioExpHash.ToString());
            Globals.vaProxy.SetText("SimComm", cd.SimExpHash.ToString());
            Globals.vaProxy.SetText("IcpComm", cd.IcpExpHash.ToString());
            Globals.vaProxy.SetText("SimSearch", cd.SearchExpHash.ToString());

            //--------------------------Phrase filter-------------------------
            //This phrase includes RadioComm, IcpComm and SimComm

            StringBuilder residualCmdString = new StringBuilder();
            residualCmdString.Append(cd.RadioExpHash);
            residualCmdString.Append(cd.IcpExpHash);
            residualCmdString.Append(cd.SimExpHash);

            // The class lists every character from ',' to '.' plus brackets, '*' and ';', turning
            // them all into spaces. Example: "[flight;wing],fence-in" becomes " flight wing  fence
            // in".
            string token1 = Regex.Replace(residualCmdString.ToString(), @"[\[\]*;,-.]+", " ");
            string token2 = Regex.Replace(token1, @"\.{1,}", "");

            string[] filterPhrases = Regex.Split(token2, @"\s{1,}");
            List<string> cleanFilterPhrases = filterPhrases.Distinct().ToList();
            cleanFilterPhrases.Sort();

            // Single-character tokens, including the empty string left by leading whitespace after
            // Split, are removed here, so the length check inside the loop never skips anything.
            var filteredKeywords = cleanFilterPhrases.Where(x => x.Length > 1).ToList();

            //Clean up and filter keywords
            var sb = new StringBuilder();
            foreach (string filter in filteredKeywords)
            {
                // Pure digit tokens such as "12" are dropped so numbers never enter the keyword
                // list.
                if (filter.All(char.IsDigit)) continue;
                if (filter.Length <= 1) continue;
                sb.Append(filter + ";");
            }
            // If no keyword survives the filters, sb is empty and this Remove throws.
            sb.Remove(sb.Length - 1, 1);
            Globals.vaProxy.SessionState["FilterPhraseAll"] = sb.ToString().Split(';').ToList();
            // The same keyword alternation fills both slots, so one or two keywords can be spoken
            // after "phrase filter by".
            Globals.vaProxy.SetText("FilterPhraseComm", $"phrase filter by[{sb}];phrase filter by[{sb}] and [{sb}]");
            // Blank entries are dropped here but kept in the FilterPhraseAll session list set
            // above.
            Globals.PhraseFilters = sb.ToString().Split(';').Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
        }

        public static (string name, string suffix) SplitTrailingNumber(string input)
        {
            // The lazy prefix gives the whole trailing digit run to the suffix. Example: "Viper
            // 12" gives ("Viper", "12"), and "Lead" gives ("Lead", "").
            var match = Regex.Match(input, @"^(.*?)(\d+)$");
            return match.Success ? (match.Groups[1].Value.Trim(), match.Groups[2].Value.Trim()) : (input.Trim(), "");
        }

        private static bool IsLineRemark(List<string> line)
        {
            // A row counts as a remark when every cell from index 2 up to, but not including, the
            // last cell is empty. Cells 0 and 1 and the final cell are ignored, so a row needs at
            // least three cells or GetRange throws.
            string restOfLine = string.Join("", line.GetRange(2, line.Count - 2 - 1));
            return restOfLine == "";
        }
    }
}
