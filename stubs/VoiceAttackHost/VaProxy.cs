// Stand-in for the proxy object the VoiceAttack host hands to a plug-in (vaProxy). It offers
// exactly the members the plug-in calls, records the log lines and the variables set, and passes
// each line to Output when the host program sets it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace VoiceAttackHost
{
    public class VaProxy
    {
        public string Context { get; set; } = "";
        public string AppsDir { get; set; }
        public Version VAVersion { get; set; } = new Version(1, 10, 0);
        public bool IsTrial { get; set; }
        public bool PluginsEnabled { get; set; } = true;
        public double UIScale { get; set; } = 1.0;
        public Dictionary<string, object> SessionState { get; } = new Dictionary<string, object>();
        public CommandProxy Command { get; } = new CommandProxy();
        public ProfileProxy Profile { get; } = new ProfileProxy();

        public event Action<DateTime, string, string> LogEntryAdded;

        /// <summary>Log lines as (colour, message), in order.</summary>
        public List<(string Color, string Message)> LogLines { get; } = new List<(string, string)>();
        public Dictionary<string, string> Texts { get; } = new Dictionary<string, string>();
        public Dictionary<string, bool?> Booleans { get; } = new Dictionary<string, bool?>();
        public Dictionary<string, int?> Ints { get; } = new Dictionary<string, int?>();
        public Dictionary<string, decimal?> Decimals { get; } = new Dictionary<string, decimal?>();

        /// <summary>Receives each log line and variable set, as text.</summary>
        public Action<string> Output { get; set; }

        public void WriteToLog(string message, string color)
        {
            lock (LogLines)
            {
                LogLines.Add((color, message));
            }
            Output?.Invoke($"[{color}] {message}");
            LogEntryAdded?.Invoke(DateTime.Now, message, color);
        }

        public void SetText(string name, string value)
        {
            Texts[name] = value;
            // The phrase variables run to thousands of characters: the output shows their start.
            string shown = value != null && value.Length > 300 ? value.Substring(0, 300) + $"... ({value.Length} characters)" : value;
            Output?.Invoke($"text {name} = {shown}");
        }

        public void SetBoolean(string name, bool? value)
        {
            Booleans[name] = value;
            Output?.Invoke($"boolean {name} = {value}");
        }

        public void SetInt(string name, int? value)
        {
            Ints[name] = value;
            Output?.Invoke($"int {name} = {value}");
        }

        public void SetDecimal(string name, decimal? value)
        {
            Decimals[name] = value;
            Output?.Invoke($"decimal {name} = {value}");
        }

        public bool? GetBoolean(string name)
        {
            return Booleans.TryGetValue(name, out bool? value) ? value : null;
        }

        /// <summary>
        /// The command the host runs next: the Context and the spoken segments, matched against the
        /// phrases the plug-in set in the text variable of the Context's name.
        /// </summary>
        public void SetCommand(string context, List<string> segments)
        {
            Context = context;
            Command.Set(segments, Texts.TryGetValue(context, out string phrases) ? phrases : null);
        }
    }

    /// <summary>
    /// The command being run: its spoken phrase and the phrase's segments (zero-based).
    /// </summary>
    public class CommandProxy
    {
        public string Phrase { get; set; } = "";
        public List<string> Segments { get; set; } = new List<string>();
        public string CommandName { get; private set; }
        public string WildcardKeyText { get; private set; } = "";
        public string AfterText { get; private set; } = "";
        public string BeforeText { get; private set; } = "";

        /// <summary>
        /// The spoken segments and the phrase they make. A phrase that fits a wildcard entry of the
        /// phrases (';' between entries, '[a;b]' a section, '*' any words) runs that entry, the one
        /// with the most words where several fit: Name() is the entry, WildcardKey() its words,
        /// Before() the words spoken before the '*', After() the words the '*' took, and Segment(n)
        /// the entry's n-th section as spoken.
        /// </summary>
        public void Set(List<string> segments, string phrases)
        {
            Segments = segments;
            Phrase = string.Join(" ", segments.Where(s => s != ""));
            CommandName = Phrase;
            WildcardKeyText = AfterText = BeforeText = "";
            string spoken = Pad(Words(Phrase));
            var entries = Regex.Matches(phrases ?? "", @"(?:\[[^\]]*\]|[^;\[])+").Cast<Match>().Where(m => m.Value.Contains("*"));
            foreach (var (name, sections) in entries.SelectMany(m => Expand(m.Value)))
            {
                string before = Words(name.Substring(0, name.IndexOf('*'))), after = Words(name.Substring(name.IndexOf('*') + 1));
                string key = Words(before + " " + after), start = Pad(before), end = Pad(after);
                int taken = spoken.Length - start.Length - end.Length + 2;
                if (!spoken.StartsWith(start) || !spoken.EndsWith(end) || taken < 1 || key.Length <= WildcardKeyText.Length)
                {
                    continue;
                }
                string words = spoken.Substring(start.Length - 1, taken).Trim();
                CommandName = name;
                WildcardKeyText = key;
                BeforeText = before;
                AfterText = words;
                Segments = sections.Select(s => Words(s.Replace("*", words))).ToList();
            }
        }

        private static string Words(string text) => Regex.Replace(text.ToLower(), @"\s+", " ").Trim();

        private static string Pad(string words) => words == "" ? " " : " " + words + " ";

        /// <summary>
        /// Each phrase an entry stands for, with its sections as spoken in it.
        /// </summary>
        private static IEnumerable<(string Name, List<string> Sections)> Expand(string entry)
        {
            var phrases = new List<(string Name, List<string> Sections)> { ("", new List<string>()) };
            foreach (Match part in Regex.Matches(entry, @"\[([^\]]*)\]|[^\[]+"))
            {
                bool isSection = part.Groups[1].Success;
                string[] options = isSection ? part.Groups[1].Value.Split(';') : new[] { part.Value };
                phrases = phrases.SelectMany(p => options.Select(o =>
                    (p.Name + " " + o, isSection ? p.Sections.Concat(new[] { o }).ToList() : p.Sections))).ToList();
            }
            return phrases.Select(p => (Words(p.Name), p.Sections)).Where(p => p.Item1.Contains("*"));
        }

        public string Name() => CommandName ?? Phrase;

        public string Segment(int index)
        {
            return index >= 0 && index < Segments.Count && Segments[index] != "" ? Segments[index] : "Not set";
        }

        public string WildcardKey() => WildcardKeyText;
        public string After() => AfterText;
        public string Before() => BeforeText;
        public string LastSpoken() => Phrase;
    }

    public class ProfileProxy
    {
        public string CurrentName { get; set; } = "DraroNo BMS F16";
        public int ResetCount { get; private set; }

        public string Name() => CurrentName;

        public void Reset()
        {
            ResetCount++;
        }

        public void SwitchTo(string profileName)
        {
            CurrentName = profileName;
        }
    }
}
