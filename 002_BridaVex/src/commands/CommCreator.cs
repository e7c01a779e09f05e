using BridaVex.commands.radio;
using BridaVex.commands.sim;
using BridaVex.keyStrokes;
using BridaVex.setup;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BridaVex.commands
{
    /// <summary>
    /// Turns bracketed phrase templates into every spoken variant and registers them as ICP, radio,
    /// sim and search commands. It also fills the display phrase lists and the per-type hash
    /// strings.
    /// </summary>
    public class CommCreator
    {
        // Duplicate command checks (log + beep) only run for the developer's user account
        private static readonly bool CommandExistCheckEnabled = (System.Environment.UserName == Globals.MyUser);

        /// <summary>
        /// The leading newline puts a blank line before each section heading in AllPhraseCommands.
        /// </summary>
        public static void Header(ComData comData, string header)
        {
            comData.AllPhraseCommands.Add("\n" + header);
            comData.AllPhraseCommands.Add("===============================================");
        }

        // Create ICP commands from a pre phrase (expanded) combined with a post phrase
        public static void IcpCreator(ComData comData, string cmd, string vaPrePhrase, string vaPostPhrase, string sayWhat
                                     ,string remark, bool isHidden, Boolean allowDuplicate, string category, string toolTip)
        {
            // Shortcuts for easier typing == assumes the same 'name' for the incoming variable
            var VaProxy           = comData.VaProxy;
            var IcpCommands       = comData.IcpCommands;
            var AllPhraseCommands = comData.AllPhraseCommands;
            var PhrasesData       = comData.PhrasesData;
            var PhrasesDataExp    = comData.PhrasesDataExpanded;
            var IcpExpHash        = comData.IcpExpHash;

            var vaCommand = vaPrePhrase.ToLower() + " " + vaPostPhrase;
            // Only the pre phrase is expanded. The post phrase is appended to each variant exactly
            // as given, so any brackets in it stay literal.
            var segments = CreatePhrases(vaPrePhrase, comData, remark, category, isHidden: isHidden, false ,cmdType:"special", toolTip:toolTip);

            //CPR-033
            foreach (var segment in segments)
            {
                var seg = segment.Item1;

                // The duplicate report runs only when this key already exists and duplicates are
                // not allowed. Registration still goes ahead either way.
                if (comData.IcpCommands.ContainsKey(seg))
                    if (!allowDuplicate)
                    {
                        CheckIfCommandExist(comData, seg, "IcpCommand", false);
                    }

                // Add the IcpCommand to the dictionary mapped with its key
                List<string> pp;
                // One key collects every post phrase registered against it. The list is copied and
                // the post phrase is added only if new, so a repeated post phrase is not stored
                // twice.
                if (IcpCommands.ContainsKey(seg))
                {
                    pp = new List<string>(IcpCommands[seg].PostPhrases);
                    if (!IcpCommands[seg].PostPhrases.Contains(vaPostPhrase))
                    {
                        pp.Add(vaPostPhrase);
                    }
                }
                else
                {
                    pp = new List<string> { vaPostPhrase };
                }

                // The entry is replaced, so cmd and sayWhat from the latest call win for this key.
                // Item2 is the semicolon part that produced seg, so the stored full phrase keeps
                // the unexpanded template text.
                IcpCommands[seg] = new IcpCmd(cmd, seg, vaPrePhrase, pp, sayWhat, segment.Item2 + " " + vaPostPhrase);

                // Add to list
                string ss = (seg + " " + vaPostPhrase).ToLower();
                AllPhraseCommands.Add(ss);

                if (!isHidden)
                    PhrasesDataExp.AddPhrase(category, ss, remark, "special", cmd, "icp",toolTip);
                // The key is not lower-cased here, unlike the display string above. Entries are
                // separated by ';'.
                IcpExpHash.Append(seg + " " + vaPostPhrase.ToLower() + ";");
            }

            //Add base command
            AllPhraseCommands.Add(vaCommand);
            // The unexpanded template is shown once, alongside the expanded variants added in the
            // loop.
            if (!isHidden)
                PhrasesData.AddPhrase(category, vaCommand, remark, "special", cmd, "icp", toolTip);
        }

        //Create Radio Variation -- includes special handling/capturing of RadioCall Phrases
        public static void RadioCreator(ComData comData, string callBack, string menuKey, int page, string number,
                                        string vaPrePhrase, string vaPostPhrase,  bool isMulti, string remark, string checker, string category,
                                        bool useRestriction, CallSigns callSignPhrases, List<string> radioMulti,string toolTip="")
        {
            string vaCommand;
            // With a restriction, the spoken pre phrase is swapped for a call-sign heading picked
            // by keyword. The order matters: a pre phrase containing both "wingman" and "flight"
            // gets the wingman heading. The dictionary must hold all four keys, or the lookup
            // throws.
            if (useRestriction)
            {
                string heading;
                if (vaPrePhrase.Contains("wingman"))
                {
                    heading = callSignPhrases.RestrictedPhrase["wingman"];
                }
                else if (vaPrePhrase.Contains("element"))
                {
                    heading = callSignPhrases.RestrictedPhrase["element"];
                }
                else if (vaPrePhrase.Contains("flight"))
                {
                    heading = callSignPhrases.RestrictedPhrase["flight"];
                }
                else
                {
                    heading = callSignPhrases.RestrictedPhrase["self"];
                }
                vaCommand = heading + " " + vaPostPhrase;
            }
            else
            {
                vaCommand = vaPrePhrase + " " + vaPostPhrase;
            }

            // The display variants always come from the unrestricted text. The keys actually
            // registered come from vaCommand below, which may start with the heading instead.
            var  fixedParts = CreatePhrases(vaPrePhrase + " " + vaPostPhrase, comData, remark, category, isHidden: false, false, cmdType: "radio", toolTip: toolTip);
            // addToPhraseForm is false above, so the display list gets these variants only through
            // the explicit call that follows.
            var fixedPhrases = fixedParts.Select(tuple => tuple.Item1).ToList();

            AddExpandedPhrasesToPhraseList(fixedPhrases, comData, remark, category, "radio", toolTip);
            var cmd = (vaPrePhrase + " " + vaPostPhrase).ToLower();
            // addToPhraseForm is false, so the restricted variants are registered as keys but
            // never listed for display.
            var validPhrases = CreatePhrases(vaCommand, comData, remark, category, false, false, "radio", toolTip);
            if (validPhrases.Count == 0) return;
            string phraseKey = (vaPrePhrase + " " + vaPostPhrase).ToLower();

            for (int i = 0; i < validPhrases.Count; i++)
            {
                if (isMulti)
                {
                    // freeSpeech is true, so these checks return at once and nothing is reported
                    // for radio phrases from this overload.
                    CheckIfCommandExist(comData, $"{validPhrases[i].Item1}_{page}", "CommCmd",true);
                    CheckIfCommandExist(comData, $"{validPhrases[i].Item1}{page}", "CommCmd",true);

                    // For multi-page menus the bare phrase maps to a placeholder with page -1. The
                    // real command sits under "phrase_page". Calls for other pages rewrite the
                    // same placeholder and add their own suffixed key.
                    comData.CommCommands[validPhrases[i].Item1] = new RadioCommand("", "", -1, "-1", true, checker, phraseKey, true);
                    comData.CommCommands[validPhrases[i].Item1 + "_" + page] = new RadioCommand(callBack, menuKey, page, number, false, checker, phraseKey, true);
                }
                else
                {
                    CheckIfCommandExist(comData, $"{validPhrases[i].Item1}", "CommCmd", true);
                    comData.CommCommands[validPhrases[i].Item1] = new RadioCommand(callBack, menuKey, page, number, false, checker, phraseKey, true);
                }
                if (isMulti)
                {
                    // radioMulti is shared across calls. A phrase already recorded by an earlier
                    // page is skipped, so it enters RadioExpHash only once.
                    if (radioMulti.Contains(validPhrases[i].Item1.Trim().ToLower()))
                    {
                        continue;
                    }
                    radioMulti.Add(validPhrases[i].Item1.Trim().ToLower());
                }
                if (useRestriction)
                {
                    // Unrestricted phrases get a leading '*' in the hash and restricted ones do
                    // not. Whatever reads RadioExpHash can tell the two apart this way.
                    comData.RadioExpHash.Append(validPhrases[i].Item1.Trim().ToLower() + ";");
                }
                else
                {
                    comData.RadioExpHash.Append("*" + validPhrases[i].Item1.Trim().ToLower() + ";");
                }
            }
            // The base template is listed once, even when the same multi command is built for
            // several pages.
            if (isMulti)
            {
                if (radioMulti.Contains(cmd))
                {
                    return;
                }
                radioMulti.Add(cmd);
            }
            comData.AllPhraseCommands.Add(cmd);
            comData.PhrasesData.AddPhrase(category, cmd, remark, "radio", callBack, "radio");
        }

        /// <summary>
        /// This overload has no restriction or heading handling. It passes addToPhraseForm true, so
        /// the expanded variants go straight to the display list.
        /// </summary>
        public static void RadioCreator(ComData comData, string callBack, string menuKey, int page, string number, string vaPhrase,
                                       bool isMulti, string remark, string checker, string category, List<string> radioMulti, string toolTip)

        {
            // Shortcuts for easier typing == assumes the same 'name' for the incoming variable
            var validPhrases = CreatePhrases(vaPhrase, comData, remark, category, false, true, "Radio",""); // <-- This parses 'military' type syntax
            if (validPhrases.Count == 0) return;     // All combinations of the phrases in validPhrases

            string phraseKey = vaPhrase.ToLower();
            for (int i = 0; i < validPhrases.Count; i++)
            {
                if (isMulti)
                {
                    // freeSpeech is false here, so duplicates are reported, but only for the
                    // developer account.
                    CheckIfCommandExist(comData, $"{validPhrases[i].Item1}_{page}", "CommCmd");
                    CheckIfCommandExist(comData, $"{validPhrases[i].Item1}{page}", "CommCmd");

                    comData.CommCommands[validPhrases[i].Item1] = new RadioCommand("", "", -1, "-1", true, checker, phraseKey, true);
                    comData.CommCommands[validPhrases[i].Item1 + "_" + page] = new RadioCommand(callBack, menuKey, page, number, false, checker, phraseKey, true);
                }
                else
                {
                    CheckIfCommandExist(comData, $"{validPhrases[i].Item1}", "CommCmd");
                    comData.CommCommands[validPhrases[i].Item1] = new RadioCommand(callBack, menuKey, page, number, false, checker, phraseKey, true);
                }
            }

            if (isMulti)
            {
                if (radioMulti.Contains(phraseKey))
                {
                    return;
                }
                radioMulti.Add(phraseKey);
            }
            // The hash gets the lower-cased template, not the expanded variants, and with no '*'
            // prefix.
            comData.RadioExpHash.Append(phraseKey + ";");
            comData.AllPhraseCommands.Add(phraseKey);
            comData.PhrasesData.AddPhrase(category, phraseKey, remark, "callBack", callBack, "radio");
        }

        //===============

        //CPR-033
        public static void UpdateRadioCreator(Dictionary<string, RadioCommand> radioCommands, 
                                              ComData comData, string callBack, string menuKey, int page, string number, 
                                              string vaPhrase, bool isMulti, string remark, string checker,string category, bool skipMulti)
        {
            // Shortcuts for easier typing == assumes the same 'name' for the incoming variable

            var validPhrases = CreatePhrases(vaPhrase, comData, remark, category, false, true, "Radio",""); // This parses 'military' type syntax
            if (validPhrases.Count == 0) return;     // All combinations of the phrases in validPhrases

            string phraseKey = vaPhrase.ToLower();
            for (int i = 0; i < validPhrases.Count; i++)
            {
                if (isMulti)
                {
                    // Both key forms are checked, with and without the underscore, even though
                    // only the underscored form is written below.
                    string[] v = { $"{validPhrases[i].Item1}{page}" ,$"{validPhrases[i].Item1}_{page}"};

                    foreach (var x in v)
                    {
                        if (radioCommands.ContainsKey(x))
                        {
                            WellaVo.WriteToVaLog($" update radio command: {x} already exists", "red");
                            Console.Beep();
                        }
                    }
                    

                    radioCommands[validPhrases[i].Item1] = new RadioCommand("", "", -1, "-1", true, checker, phraseKey, true);
                    radioCommands[validPhrases[i].Item1 + "_" + page] = new RadioCommand(callBack, menuKey, page, number, false, checker, phraseKey, true);
                }
                else
                {
                    // skipMulti silences the report for single-page phrases that are meant to
                    // overwrite an existing entry.
                    if (radioCommands.ContainsKey(validPhrases[i].Item1) && !skipMulti)
                    {
                        WellaVo.WriteToVaLog($" update radio command:{validPhrases[i].Item1} already exists", "red");
                        Console.Beep();
                    }
                    radioCommands[validPhrases[i].Item1] = new RadioCommand(callBack, menuKey, page, number, false, checker, phraseKey, true);
                }
            }
        }

        // Create Search Variation
        public static void SearchCreator(ComData comData, string cmd, string vaCommand, string sayWhat, bool isCallBack, string remark, bool isHidden, string category, string toolTip = "")
        {
            string ccmdType = isCallBack ? "callBack" : "special";
            // isHidden is forced true, so the expanded search variants never reach the display
            // list. Only the generic forms below are shown.
            var validPhrases = CreatePhrases(vaCommand, comData, remark, category, isHidden: true, true, ccmdType, ""); // This parses 'military' type syntax
            if (validPhrases.Count == 0) return;     // All combinations of the phrases in validPhrases

            string phraseKey = vaCommand.ToLower();
            for (int i = 0; i < validPhrases.Count; i++)
            {
                CheckIfCommandExist(comData, $"{validPhrases[i].Item1}", "SimCmmand");
                // Item2 is the semicolon part the variant came from. The search key is stored with
                // empty pre, mid and post phrases.
                comData.SimCommands[validPhrases[i].Item1] = new SimCmd(cmd, sayWhat, isCallBack, validPhrases[i].Item2, "", "", "");
            }
            // The hash gets the whole template, including the bracketed term list.
            comData.SearchExpHash.Append(phraseKey + ";");

            string finalPhrase;
            // The display shows a generic "[*]" or "[term]" form instead of the possibly huge term
            // list.
            if (ConfigFile.IsTrue("UseSearchWildCard"))
            {
                finalPhrase = "[search document for;add search term][*]";
                comData.PhrasesDataExpanded.AddPhrase(category, "search document for [*]", remark, ccmdType, callBack: "cmd",toolTip:toolTip);
                comData.PhrasesDataExpanded.AddPhrase(category, "add search term [*]", remark, ccmdType, callBack: "cmd", toolTip: toolTip);

            }
            else
            {
                finalPhrase = "[search document for;add search term][term]";
                comData.PhrasesDataExpanded.AddPhrase(category, "search document for [term]", remark, ccmdType, callBack: "cmd", toolTip: toolTip);
                comData.PhrasesDataExpanded.AddPhrase(category, "add search term [term]", remark, ccmdType, callBack: "cmd", toolTip: toolTip);
            }
            //Mod don't show all phrases in phrases plugin, only 'generic' one
            comData.AllPhraseCommands.Add(finalPhrase);
            if (!isHidden)
                comData.PhrasesData.AddPhrase(category, finalPhrase, remark, ccmdType, callBack: cmd,"sim", toolTip:toolTip);
        }

        //Create Sim Variation
        public static void SimCreator(ComData comData, string cmd, string vaPrePhrase, string vaPostPhrase, string sayWhat,
                                      bool isCallBack, string remark, bool isHidden, string category, string midPhrase="", string midPhraseWord="",string toolTip="",
                                      string stringListName="",string stringListNameToReplace="", bool addToPhrasesData=true)
        {
            string ccmdType = isCallBack ? "callBack" : "special";

            string vaCommand;
            // The mid word is wrapped in brackets so it becomes its own segment. That adds one
            // segment to the seven-segment limit in CreatePhrases.
            if (midPhraseWord != "")
            {
                vaCommand = vaPrePhrase + " [" + midPhraseWord + "] " + vaPostPhrase;
            }
            else
            {
                vaCommand = vaPrePhrase + " " + vaPostPhrase;
            }

            var validPhrases = CreatePhrases(vaCommand, comData, remark, category, isHidden, true, ccmdType, toolTip); // This parses 'military' type syntax
            if (validPhrases.Count == 0) return;     // All combinations of the phrases in validPhrases

            string phraseKey = vaCommand.ToLower();
            for (int i = 0; i < validPhrases.Count; i++)
            {
                CheckIfCommandExist(comData, $"{validPhrases[i].Item1}", "SimCmmand");
                comData.SimCommands[validPhrases[i].Item1] = new SimCmd(cmd, sayWhat, isCallBack, validPhrases[i].Item2, vaPrePhrase, midPhrase, vaPostPhrase);
            }
            comData.SimExpHash.Append(phraseKey + ";");
            comData.AllPhraseCommands.Add(phraseKey);
            // For string-list commands, only the first word's call adds a display entry. In it the
            // word is replaced by the list name, so the list shows one template instead of one
            // line per word.
            if (stringListName == "")
            {
                if (!isHidden)
                    comData.PhrasesData.AddPhrase(category, phraseKey, remark, ccmdType, callBack: cmd,"sim", toolTip:toolTip);
            }
            else
            {
                if (addToPhrasesData)
                {
                    comData.PhrasesData.AddPhrase(category, phraseKey.Replace(stringListNameToReplace,stringListName), remark, ccmdType, callBack: cmd, "sim", toolTip: toolTip);
                }
            }
        }

        //Mod for StringsList
        public static void SimCreator(ComData comData, string cmd, string vaPrePhrase, string stringListName, string vaPostPhrase, string sayWhat,
                                      bool isCallBack, string remark, bool isHidden, string category, string toolTip="")
        {


            // An unknown list name registers nothing and only logs.
            if (comData.StringsList.TryGetValue(stringListName, out var myList))
            {
                if (stringListName == "searchWordList")
                {
                    string phrase;
                    // Above 15000 entries the option becomes the single wildcard "*". Otherwise
                    // every entry is joined into one bracket of ';'-separated options.
                    if (myList.Count > 15000)
                    {
                        phrase = "*";
                        WellaVo.WriteToVaLog($"Too many search terms!!! Using the first 15K entries", "orange");
                    }
                    else {
                        phrase = string.Join(";", myList.Take(15000));
                    }
                    var sPhrase = vaPrePhrase + " [" + phrase + "] " + vaPostPhrase;
                    SearchCreator(comData, cmd, sPhrase, sayWhat, isCallBack, remark, isHidden, category,toolTip);

                }
                else
                {
                    bool doAddToPhrasesData = true;
                    // Each word produces its own SimCreator call and command keys. All of them
                    // share cmd, and the word is passed as midPhrase.
                    foreach (var word in myList)
                    {
                        var phrase = vaPrePhrase + " [" + word + "] " + vaPostPhrase;
                        if (stringListName == "searchWordList")
                        {
                            isHidden = true;
                        }
                        SimCreator(comData, cmd, vaPrePhrase, vaPostPhrase, sayWhat, isCallBack,
                                   remark, isHidden, category, stringListName, word,toolTip,
                                   stringListName, word, doAddToPhrasesData);
                        // Only the first word adds to PhrasesData. The rest pass false.
                        doAddToPhrasesData = false;

                    }
                }
            }
            else
            {
                WellaVo.WriteToVaLog($"Problem creating command for {cmd}", "red");
            }
        }

        /// <summary>
        /// Returns one tuple per spoken variant: the lower-cased phrase and the top-level part it
        /// came from. An empty template gives an empty list, and callers return early on that.
        /// </summary>
        private static List<Tuple<string, string>> CreatePhrases(string vaCommand, ComData comData, string remark, string category,
                                                                bool isHidden = false, bool addToPhraseForm = true, string cmdType = "callBack",string toolTip="" )
        {
            // This routine parses vaCommand into all valid 'final' phrases. It starts by snipping
            // up vaCommand into pieces between brackets AND creates all valid permutations of each segment
            // (segments are separated by brackets)
            // e.g. [a;b] [x;y;z] [m;n], Valid Phrases are return in a list: <a, x, m> <a, x, n> <a, y, m> ... <b, z, n>
            // Each element of the list is a string tuple with the Phrase and the Full Phrase that leads to it

            var listOfSegmentPhrases = new List<Tuple<string, string>>();
            // The lookahead skips a ';' that is followed by ']' before any '['. For example,
            // "[a;b] go;[c] stop" splits into "[a;b] go" and "[c] stop".
            string[] semicolonsSplit = Regex.Split(vaCommand, @";(?![^\[]*\])"); // Splits on ';' NOT inside []
            List<string> allPhrases = new List<string>();

            foreach (var part in semicolonsSplit)
            {
                var phrasesSegments = new List<List<string>>();
                // Text outside brackets becomes a segment with a single option. For example, "turn
                // [left;right] now" gives 3 segments and 2 phrases.
                string[] commandSplit = part.Split(new string[] { "[", "]" }, StringSplitOptions.RemoveEmptyEntries)          // split along []
                                            .Select(p => p.Trim())                                // and remove whitespaces at start/end
                                            .Where(p => !String.IsNullOrEmpty(p))
                                            .ToArray();

                // Handle each segment
                string[] divSeperator = { ";" };
                foreach (var segment in commandSplit)
                {
                    // StringSplitOptions.None keeps empty options, so "[;please]" makes a word
                    // optional. The double-space collapse in GenPhrases tidies the result.
                    var list = segment.Split(divSeperator, StringSplitOptions.None).Select(p => p.Trim()).ToList(); // split segment by ';' and remove whitespacesate each end
                    phrasesSegments.Add(list);
                }

                // Switch to handle number of segments per 'commandSplit' from 1 to 7
                // Append GenPhrases__**.... to constructed allPhrases list
                switch (phrasesSegments.Count)
                {
                    case 1:
                        allPhrases = GenPhrases_1(phrasesSegments);
                        break;
                    case 2:
                        allPhrases = GenPhrases_2(phrasesSegments);
                        break;
                    case 3:
                        allPhrases = GenPhrases_3(phrasesSegments);
                        break;
                    case 4:
                        allPhrases = GenPhrases_4(phrasesSegments);
                        break;
                    case 5:
                        allPhrases = GenPhrases_5(phrasesSegments);
                        break;
                    case 6:
                        allPhrases = GenPhrases_6(phrasesSegments);
                        break;
                    case 7:
                        allPhrases = GenPhrases_7(phrasesSegments);
                        break;
                    default:
                        // More than 7 segments is only reported on the console with a beep. It
                        // does not throw.
                        Console.WriteLine("Does " + vaCommand + " has more than 7 segments?");
                        Console.Beep();
                        break;
                }
                // Uses a non-short-circuit '&', but both operands are plain bools, so the result
                // is the same as '&&'.
                if (!isHidden & addToPhraseForm) AddExpandedPhrasesToPhraseList(allPhrases, comData, remark, category, cmdType, toolTip);

                foreach (var phrase in allPhrases)
                {
                    listOfSegmentPhrases.Add(Tuple.Create(phrase, part));
                }
            }
            var segOut = listOfSegmentPhrases;
            return segOut;
        }

        private static void AddExpandedPhrasesToPhraseList(List<string> phrases, ComData comData, string remark, string category, string cmdType,string toolTip)
        {
            foreach (var phrase in phrases)
            {
                comData.PhrasesDataExpanded.AddPhrase(category, phrase, remark, cmdType, "cmd", toolTip: toolTip);
            }
        }

        #region Match Phrases
        private static List<string> GenPhrases_1(List<List<string>> phrasesSegments)
        {
            List<string> allPhrases = new List<string>();
            for (int i1 = 0; i1 < phrasesSegments[0].Count; i1++)
            {
                string L0 = (phrasesSegments[0][i1] ?? "").Trim().ToLower();
                allPhrases.Add(Regex.Replace(L0, @" {2,}", " "));
            }
            return allPhrases;
        }

        private static List<string> GenPhrases_2(List<List<string>> phrasesSegments)
        {
            List<string> allPhrases = new List<string>();
            for (int i1 = 0; i1 < phrasesSegments[0].Count; i1++)
            {
                for (int i2 = 0; i2 < phrasesSegments[1].Count; i2++)
                {
                    string L0 = (phrasesSegments[0][i1] + " " + phrasesSegments[1][i2]).Trim().ToLower();
                    allPhrases.Add(Regex.Replace(L0, @" {2,}", " "));
                }
            }
            return allPhrases;
        }

        private static List<string> GenPhrases_3(List<List<string>> phrasesSegments)
        {
            List<string> allPhrases = new List<string>();
            for (int i1 = 0; i1 < phrasesSegments[0].Count; i1++)
            {
                for (int i2 = 0; i2 < phrasesSegments[1].Count; i2++)
                {
                    for (int i3 = 0; i3 < phrasesSegments[2].Count; i3++)
                    {
                        string L0 = (phrasesSegments[0][i1] + " " + phrasesSegments[1][i2] + " " + phrasesSegments[2][i3]).Trim().ToLower();
                        allPhrases.Add(Regex.Replace(L0, @" {2,}", " "));
                    }
                }
            }
            return allPhrases;
        }

        private static List<string> GenPhrases_4(List<List<string>> phrasesSegments)
        {
            List<string> allPhrases = new List<string>();

            for (int i1 = 0; i1 < phrasesSegments[0].Count; i1++)
            {
                for (int i2 = 0; i2 < phrasesSegments[1].Count; i2++)
                {
                    for (int i3 = 0; i3 < phrasesSegments[2].Count; i3++)
                    {
                        for (int i4 = 0; i4 < phrasesSegments[3].Count; i4++)
                        {
                            string L0 = (phrasesSegments[0][i1] + " " + phrasesSegments[1][i2] + " " + phrasesSegments[2][i3] + " " + phrasesSegments[3][i4]).Trim().ToLower();
                            allPhrases.Add(Regex.Replace(L0, @" {2,}", " "));
                        }
                    }
                }
            }


            return allPhrases;
        }

        private static List<string> GenPhrases_5(List<List<string>> phrasesSegments)
        {
            List<string> allPhrases = new List<string>();
            for (int i1 = 0; i1 < phrasesSegments[0].Count; i1++)
            {
                for (int i2 = 0; i2 < phrasesSegments[1].Count; i2++)
                {
                    for (int i3 = 0; i3 < phrasesSegments[2].Count; i3++)
                    {
                        for (int i4 = 0; i4 < phrasesSegments[3].Count; i4++)
                        {
                            for (int i5 = 0; i5 < phrasesSegments[4].Count; i5++)
                            {
                                string L0 = $@"{phrasesSegments[0][i1]} {phrasesSegments[1][i2]} {phrasesSegments[2][i3]} {phrasesSegments[3][i4]} {phrasesSegments[4][i5]}".Trim().ToLower();
                                allPhrases.Add(Regex.Replace(L0, @" {2,}", " "));
                            }
                        }
                    }
                }
            }
            return allPhrases;
        }

        private static List<string> GenPhrases_6(List<List<string>> phrasesSegments)
        {
            List<string> allPhrases = new List<string>();
            for (int i1 = 0; i1 < phrasesSegments[0].Count; i1++)
            {
                for (int i2 = 0; i2 < phrasesSegments[1].Count; i2++)
                {
                    for (int i3 = 0; i3 < phrasesSegments[2].Count; i3++)
                    {
                        for (int i4 = 0; i4 < phrasesSegments[3].Count; i4++)
                        {
                            for (int i5 = 0; i5 < phrasesSegments[4].Count; i5++)
                            {
                                for (int i6 = 0; i6 < phrasesSegments[5].Count; i6++)
                                {
                                    string L0 = $@"{phrasesSegments[0][i1]} {phrasesSegments[1][i2]} {phrasesSegments[2][i3]} {phrasesSegments[3][i4]} {phrasesSegments[4][i5]} {phrasesSegments[5][i6]}".Trim().ToLower();
                                    allPhrases.Add(Regex.Replace(L0, @" {2,}", " "));
                                }
                            }
                        }
                    }
                }
            }
            return allPhrases;
        }

        private static List<string> GenPhrases_7(List<List<string>> phrasesSegments)
        {
            List<string> allPhrases = new List<string>();
            for (int i1 = 0; i1 < phrasesSegments[0].Count; i1++)
            {
                for (int i2 = 0; i2 < phrasesSegments[1].Count; i2++)
                {
                    for (int i3 = 0; i3 < phrasesSegments[2].Count; i3++)
                    {
                        for (int i4 = 0; i4 < phrasesSegments[3].Count; i4++)
                        {
                            for (int i5 = 0; i5 < phrasesSegments[4].Count; i5++)
                            {
                                for (int i6 = 0; i6 < phrasesSegments[5].Count; i6++)
                                {
                                    for (int i7 = 0; i7 < phrasesSegments[6].Count; i7++)
                                    {
                                        string L0 = $@"{phrasesSegments[0][i1]} {phrasesSegments[1][i2]} {phrasesSegments[2][i3]} {phrasesSegments[3][i4]} {phrasesSegments[4][i5]} {phrasesSegments[5][i6]} {phrasesSegments[6][i7]}".Trim().ToLower();
                                        allPhrases.Add(Regex.Replace(L0, @" {2,}", " "));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return allPhrases;
        }
        #endregion

        /// <summary>
        /// The first match wins, in ICP, radio, then sim order. A phrase present in several tables
        /// is reported once.
        /// </summary>
        private static void CheckIfCommandExist(ComData comData, string phrase, string cmdType, bool freeSpeech = false)
        {
            // Check to see if commands already exists elsewhere. If so, it causes sound and log writes

            if (freeSpeech) return;

            // CommandExistCheckEnabled is fixed at startup from the current user name.
            if (CommandExistCheckEnabled)
            {
                if (comData.IcpCommands.TryGetValue(phrase, out IcpCmd icpCommand))
                {
                    WellaVo.WriteToVaLog($" {cmdType}:" + phrase + $" already exists in {icpCommand.Cmd}", "red");
                    Console.Beep();
                }
                else if (comData.CommCommands.TryGetValue(phrase, out RadioCommand rdCommand))
                {
                    WellaVo.WriteToVaLog($" {cmdType}:{phrase} already exists in {rdCommand.Page}", "red");
                    Console.Beep();
                }
                else if (comData.SimCommands.TryGetValue(phrase, out SimCmd simCommand))
                {
                    WellaVo.WriteToVaLog($" {cmdType}:" + phrase + $" already exists in {simCommand.Cmd}", "red");
                    Console.Beep();
                }
            }
        }

        private static string MakeFreeSpeech(string phrase)
        {
            string phrase2 = "*" + phrase.Trim().ToLower() + ";";
            return phrase2;
        }
    }
}
