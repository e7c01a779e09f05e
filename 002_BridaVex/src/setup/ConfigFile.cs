using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BridaVex.setup
{
    public partial class ConfigFile
    {
        /// <summary>
        /// Both paths are computed once, when the class is first touched, so Globals.vaProxy must
        /// already be set by then or the type initializer fails.
        /// </summary>
        private static readonly string ConfigFilePath = $"{Globals.vaProxy.AppsDir}\\{Globals.PluginName}\\Data\\config.json" ;
        private static readonly string LegacyConfigPath = $"{Globals.vaProxy.AppsDir}\\{Globals.PluginName}\\Data\\config.cfg";

        private static readonly Dictionary<string, object> ConfigOptions = DefaultConfigurationJson.ConfigOptions;
        private const int DefaultArraySize = 4;

        /// <summary>
        /// Every getter and setter below calls this, so each access rereads and reparses the whole
        /// file. When no file exists, the defaults are written out first and then returned.
        /// </summary>
        public static Dictionary<string, object> ReadConfigFile()
        {
            if (File.Exists(ConfigFilePath))
            {
                var jsonData = File.ReadAllText(ConfigFilePath);
                // After deserializing, booleans come back as bool, whole numbers as long and
                // strings as string, so callers compare through ToString rather than by type.
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonData);
            }
            else
            {
                // A copy, so that callers changing the result leave the defaults as they are.
                var defaults = new Dictionary<string, object>(ConfigOptions);
                SaveConfigFile(defaults);
                return defaults;
            }
        }

        public static void SaveConfigFile(Dictionary<string, object> config)
        {
            var jsonData = JsonConvert.SerializeObject(config, Formatting.Indented);
            File.WriteAllText(ConfigFilePath, jsonData);
        }

        public static string GetEntry(string key)

        {
            var config = ReadConfigFile();
            // A key that is absent and a key stored as null both give back an empty string.
            return config.TryGetValue(key, out object value) ? value?.ToString() ?? string.Empty : string.Empty;
        }
        /// <summary>
        /// Reads one slot of a comma-separated value. Only values that are real strings are split,
        /// so a missing key, a non-string value, an out-of-range position or an empty slot all fall
        /// through to the same fallback.
        /// </summary>
        public static string GetEntryArray(string key, int position, bool canReturnNull=false)
        {

            var config = ReadConfigFile();

            if (config.TryGetValue(key, out object rawValue) && rawValue is string valueString)
            {
                var values = valueString.Split(',');

                if (position >= 0 && position < values.Length && !string.IsNullOrEmpty(values[position]))
                {
                    return values[position];
                }
            }

            return canReturnNull ? null : string.Empty;
        }
        /// <summary>
        /// The slot index is read from another key, which must hold an integer; int.Parse throws on
        /// an empty or non-numeric entry.
        /// </summary>
        public static string GetEntryArray(string key, string keyPreset, bool canReturnNull = false)
        {
            var position=int.Parse(GetEntry(keyPreset));
            return GetEntryArray(key,position, canReturnNull);
        }
        /// <summary>
        /// Sets one slot and writes back. For example, "a,b" with position 3 and value "x" becomes
        /// "a,b,,x", so the list grows to fit the position.
        /// </summary>
        public static void AddEntryArray(string key, string value, int position)
        {
            var config = ReadConfigFile();

            // Initialize key if not present
            if (!config.ContainsKey(key))
            {
                // A new key starts as four empty slots, which is the string ",,,".
                config[key] = string.Join(",", Enumerable.Repeat(string.Empty, DefaultArraySize));
            }

            // Split existing values
            var values = config[key]?.ToString().Split(',').ToList();
            while (values.Count <= position)
                values.Add(string.Empty);
            values[position] = value;
            config[key] = string.Join(",", values);

            SaveConfigFile(config);
        }

        public static void AddEntry(string key, bool value)
        {
            var config = ReadConfigFile();
            config[key] = value;
            SaveConfigFile(config);
        }

        /// <summary>
        /// When the default for the key is a bool, text that parses as a bool is stored as a real
        /// bool, so the JSON keeps the same type as the default.
        /// </summary>
        public static void AddEntry(string key, string value)
        {
            var config = ReadConfigFile();

            if (DefaultConfigurationJson.ConfigOptions.TryGetValue(key, out var defaultValue))
            {
                // Convert string to bool if needed
                if (defaultValue is bool && bool.TryParse(value, out var boolValue))
                    config[key] = boolValue;
                else
                    config[key] = value;
            }
            else
            {
                config[key] = value;
            }

            SaveConfigFile(config);
        }

        /// <summary>
        /// No type conversion is done here, so even "true" is stored as text.
        /// </summary>
        public static void AddEntryString(string key, string value)
        {
            var config = ReadConfigFile();
            config[key] = value; // Keep as single string
            SaveConfigFile(config);
        }
        public static bool IsCmdsProgSelected()
        {
            var config = ReadConfigFile();
            // Only cmdsProg1 to cmdsProg6 are checked, which matches the six program blocks in the
            // defaults.
            for (int i = 1; i <= 6; i++)
            {
                if (config.ContainsKey($"cmdsProg{i}") && bool.TryParse(config[$"cmdsProg{i}"].ToString(), out bool enabled) && enabled)
                {
                    return true;
                }
            }
            return false;
        }

        public static Dictionary<string, object> GetAllVals()
        {
            return ReadConfigFile();
        }
        public static bool IsTrue(string key)
        {
            var config = ReadConfigFile();
            return config.ContainsKey(key) && bool.TryParse(config[key]?.ToString(), out bool result) && result;
        }

        public static void ConfFileHeader(TextWriter writer)
        {
            writer.WriteLine($"ConfigVersion={Globals.PluginVersion}");
        }

        /// <summary>
        /// Adds any default key the file lacks and pads comma-list defaults out to four slots. It
        /// returns true when it saved the file.
        /// </summary>
        public static bool EnsureConfigFile()
        {
            var config = ReadConfigFile();
            bool updated = false;

            foreach (var kv in DefaultConfigurationJson.ConfigOptions)
            {
                if (!config.ContainsKey(kv.Key))
                {
                    config[kv.Key] = kv.Value;
                    updated = true;
                }
                else
                {
                    // Only defaults that contain a comma are treated as lists. Padding never
                    // removes extra slots, and updated is set even when nothing grew, so any such
                    // key causes a save on every call.
                    if (kv.Value is string strVal && strVal.Contains(","))
                    {
                        var expectedSize = 4;
                        var current = config[kv.Key].ToString().Split(',').ToList();
                        while (current.Count < expectedSize)
                        {
                            current.Add(string.Empty);
                        }
                        config[kv.Key] = string.Join(",", current);
                        updated = true;
                    }
                }
            }

            if (updated)
            {
                SaveConfigFile(config);
            }

            return updated;
        }
        /// <summary>
        /// Each non-blank, non-# line is split at the first '=', so values may themselves contain
        /// '='. Every value is stored as a string and replaces the whole JSON file, and a repeated
        /// key keeps its last value.
        /// </summary>
        public static void MigrateTextConfigToJson()
        {
            if (!File.Exists(LegacyConfigPath))
                throw new FileNotFoundException("Legacy config file not found", LegacyConfigPath);

            var lines = File.ReadAllLines(LegacyConfigPath);
            var jsonObj = new Dictionary<string, object>();

            foreach (var line in lines)
            {
                if (string.IsNullOrWhiteSpace(line) || line.TrimStart().StartsWith("#"))
                    continue;

                var parts = line.Split(new[] { '=' }, 2);
                if (parts.Length != 2)
                    continue;

                var key = parts[0].Trim();
                var value = parts[1].Trim();

                jsonObj[key] = value;
            }

            SaveConfigFile(jsonObj);
            // Values are compared after the write, with the differences only printed and the
            // returned list dropped.
            CompareTextConfigToJson(true);
        }

        public static List<string> CompareTextConfigToJson(bool checkValue=false)
        {
            List<string> discrepancies= new List<string>();

            if (!File.Exists(LegacyConfigPath))
                throw new FileNotFoundException("Legacy config file not found", LegacyConfigPath);

            var textConfig = new Dictionary<string, string>();
            foreach (var line in File.ReadAllLines(LegacyConfigPath))
            {
                if (string.IsNullOrWhiteSpace(line) || line.TrimStart().StartsWith("#"))
                    continue;

                var parts = line.Split(new[] { '=' }, 2);
                if (parts.Length != 2) continue;

                var key = parts[0].Trim();
                var value = parts[1].Trim();

                textConfig[key] = value;
            }

            var jsonConfig = ReadConfigFile();

            foreach (var kvp in textConfig)
            {
                if (!jsonConfig.TryGetValue(kvp.Key, out var jsonVal))
                {
                    discrepancies.Add($"Missing key in json: {kvp.Key}");
                }
                else if ((jsonVal?.ToString() ?? "") != kvp.Value && checkValue)
                {
                    discrepancies.Add($"Value mismatch. text:{kvp.Value,20} | json:{jsonVal,20}");
                }
                else if (jsonVal?.ToString() != kvp.Value && checkValue)
                {
                    discrepancies.Add($"Mismatch at '{kvp.Key}': text='{kvp.Value}' vs json='{jsonVal ?? "null"}'");
                }
            }

            // Keys present in the JSON but not in the text file are always reported, whatever
            // checkValue is.
            foreach (var jsonKey in jsonConfig.Keys)
            {
                if (!textConfig.ContainsKey(jsonKey))
                {
                    discrepancies.Add($"Extra key in JSON: '{jsonKey}' with value='{jsonConfig[jsonKey]}'");
                }
            }


            foreach (var discrepancy in discrepancies)
            {
                Console.WriteLine(discrepancy);
            }

            return discrepancies;
        }
        /// <summary>
        /// Builds the string AddEntryArray would store, without saving it.
        /// </summary>
        public static string CheckEntryArray(string key, string value, int position)
        {
            var config = ReadConfigFile();
            string valueString;

            if (config.TryGetValue(key, out var rawValue))
                valueString = rawValue?.ToString();
            else
                valueString = string.Empty;

            // A key stored as null makes valueString null, and Split then throws.
            var values = valueString.Split(',').ToList();
            while (values.Count <= position) values.Add(string.Empty);
            values[position] = value;

            return string.Join(",", values);
        }

    

        private const int SearchRadiusStep = 500;

        private static readonly List<string> TheaterRedSideSettings = new List<string>
        {
            "redCountry1", "redCountry2", "redCountry3", "redCountry4",
            "SelectGray", "SelectBrown", "SelectOrange", "SelectYellow",
            "SelectRed", "SelectWhite", "SelectGreen", "SelectBlue",
            "UseThreatColors", "useRedBlueCountryNames"
        };

        /// <summary>
        /// Makes sure the Data folder and config.json exist: a legacy config.cfg is migrated when
        /// there is no config.json yet, and keys the file lacks are added from the defaults.
        /// Returns whether config.json was already there.
        /// </summary>
        public static bool IsConfigExist()
        {
            RequiredFolders.Create();
            bool exists = File.Exists(ConfigFilePath);
            if (!exists && File.Exists(LegacyConfigPath))
            {
                MigrateTextConfigToJson();
            }
            EnsureConfigFile();
            return exists;
        }

        /// <summary>
        /// Every entry as text, as GetEntry gives it.
        /// </summary>
        public static Dictionary<string, string> ReadConfFile()
        {
            return ReadConfigFile().ToDictionary(kv => kv.Key, kv => kv.Value?.ToString() ?? string.Empty);
        }

        public static List<string> GetSelectedGroundThreatTypes()
        {
            return GetEntry("groundThreatTypes")
                .Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.Trim())
                .ToList();
        }

        /// <summary>
        /// The countries chosen for a theater, kept as "a|b|c" under theaterCountries_{theater};
        /// until a choice is saved, every one of the given countries counts as chosen.
        /// </summary>
        public static List<string> GetSelectedTheaterCountries(string theater, IEnumerable<string> countries)
        {
            string saved = GetEntry($"theaterCountries_{theater}");
            if (string.IsNullOrWhiteSpace(saved))
            {
                return countries.ToList();
            }
            return saved.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// The theater red side settings are loaded into the form on their own, not with the rest.
        /// </summary>
        public static bool IsTheaterRedSideSetting(string key)
        {
            return TheaterRedSideSettings.Contains(key);
        }

        /// <summary>
        /// Steps the unit search radius (SearchRadius, in feet) up or down, never below one step.
        /// </summary>
        public static void ChangeSearchRadii(bool increase = true)
        {
            int radius = int.Parse(GetEntry("SearchRadius"));
            radius = increase ? radius + SearchRadiusStep : Math.Max(SearchRadiusStep, radius - SearchRadiusStep);
            AddEntry("SearchRadius", radius.ToString());
            Config.SaySomething($"Search radius {radius} feet", true, 70);
        }
    }
}
