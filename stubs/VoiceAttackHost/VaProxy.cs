// Stand-in for the proxy object the VoiceAttack host hands to a plug-in (vaProxy). It offers
// exactly the members the plug-in calls, records the log lines and the variables set, and passes
// each line to Output when the host program sets it.
using System;
using System.Collections.Generic;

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
    }

    /// <summary>
    /// The command being run: its spoken phrase and the phrase's segments (zero-based).
    /// </summary>
    public class CommandProxy
    {
        public string Phrase { get; set; } = "";
        public List<string> Segments { get; set; } = new List<string>();
        public string WildcardKeyText { get; set; } = "";
        public string AfterText { get; set; } = "";
        public string BeforeText { get; set; } = "";

        public string Name() => Phrase;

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
