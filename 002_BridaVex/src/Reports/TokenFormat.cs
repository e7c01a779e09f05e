using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace BridaVex.Reports
{
    /// <summary>
    /// How one token value should be turned into the text that gets written
    /// into its table cell. Each token declares its own type and formatting,
    /// so a voltage can be "2 decimal places plus a V suffix" while a plain
    /// code stays text.
    /// </summary>
    public class TokenFormat
    {
        public static readonly TokenFormat Default = new TokenFormat();

        /// <summary>
        /// Presets of the briefing maps. The campaign hands every value over as text it has already
        /// formatted ("243.000", "1688", "--" or ""), so these print it as it is and never convert it.
        /// </summary>
        public static readonly TokenFormat FriendlyNoPrefix = new TokenFormat();
        public static readonly TokenFormat NumberNoPrefix = new TokenFormat();
        public static readonly TokenFormat Freq = new TokenFormat();
        public static readonly TokenFormat Elev = new TokenFormat();
        public static readonly TokenFormat Coord = new TokenFormat();

        /// <summary>
        /// Number formatting needs an explicit decimal separator. HTML-style
        /// shorthand count '#'/'0' characters after the '.' to decide how many
        /// places to show: "#.###" means 3. Anything after those characters is
        /// a literal suffix (units/symbols). A leading '#'/'0' with no '.' is
        /// treated as a lone placeholder and ignored - plain text (or a
        /// suffix/prefix) is all there's to do in that case.
        ///   "#.###"  -> Number, 3 decimal places
        ///   "#.##V"  -> Number, 2 decimal places, "V" suffix
        ///   "#.#°"   -> Number, 1 decimal place,  "°" suffix
        ///   "V"      -> plain text, just the "V" appended as-is
        ///   "#V"     -> same as "V" - no '.', so the '#' is ignored entirely
        /// </summary>
        public static TokenFormat Parse(string spec)
        {
            // A null or empty spec gives the defaults, which means plain text with no prefix or
            // suffix.
            if (string.IsNullOrEmpty(spec)) return new TokenFormat();

            // Group 1 takes the leading '#'/'0' run, group 2 the optional '.' with its run, and
            // group 4 the rest. Every part can match empty, so any spec matches. For example,
            // "#.##V" gives group 3 = "##" and suffix "V".
            var match = Regex.Match(spec, @"^([#0]*)(\.([#0]*))?(.*)$");
            string suffix = match.Groups[4].Value;

            // With no '.', the leading run is dropped and only the text after it becomes the
            // suffix. So "#V" and "V" both give a Text format with suffix "V".
            if (!match.Groups[2].Success) return new TokenFormat { Suffix = suffix };

            // The decimal places are the length of the run after '.'. So "#." gives Number with 0
            // decimals, and "0.00" gives 2.
            return new TokenFormat
            {
                Type = TokenValueType.Number,
                Decimals = match.Groups[3].Value.Length,
                Suffix = suffix
            };
        }

        /// <summary>
        /// Implicitly converting a bare string into a <see cref="TokenFormat"/>
        /// means a format spec can simply be assigned wherever a TokenFormat
        /// is expected; the string is read by <see cref="Parse"/>.
        /// </summary>
        public static implicit operator TokenFormat(string spec) => Parse(spec);

        public TokenValueType Type { get; set; } = TokenValueType.Text;
        public int Decimals { get; set; } = 0;
        public string DateFormat { get; set; } = "yyyy-MM-dd";
        public string Prefix { get; set; } = "";
        public string Suffix { get; set; } = "";

        /// <summary>
        /// A null value gives an empty cell with no prefix or suffix.
        /// </summary>
        public string FormatValue(object? rawValue)
        {
            if (rawValue == null) return "";

            // Number and Date convert with the invariant culture, so the output does not change
            // with the machine locale. A value that cannot be converted throws instead of falling
            // back to text.
            string core = Type switch
            {
                TokenValueType.Number => Convert.ToDouble(rawValue, CultureInfo.InvariantCulture)
                    .ToString("F" + Decimals, CultureInfo.InvariantCulture),
                TokenValueType.Date => (rawValue is DateTime dt ? dt : Convert.ToDateTime(rawValue, CultureInfo.InvariantCulture))
                    .ToString(DateFormat, CultureInfo.InvariantCulture),
                _ => rawValue.ToString()
            };

            return Prefix + core + Suffix;
        }
    }

    /// <summary>
    /// Flattens one source object into a dictionary of token name to value.
    ///
    /// Rules:
    ///   - An IDictionary is walked by key; each key's value becomes a nested
    ///     section, so a dictionary under ATIS with key departure_airfield
    ///     becomes token ATIS_departure_airfield.
    ///   - A leaf (primitive, string, DateTime, decimal, enum) becomes a single
    ///     token under the accumulated prefix, e.g. new { Temperature = 25.3 }
    ///     -> { "Temperature": 25.3 }, nested: new { Wind = new { Speed = 4 } }
    ///     -> "Wind_Speed".
    ///   - Any other object has its public instance fields and non-indexed
    ///     properties flattened in turn; a member holding an IDictionary adds
    ///     no name of its own to the prefix.
    /// </summary>
    public static class TokenValueBuilder
    {
        public static Dictionary<string, object> Flatten(object source)
        {
            var result = new Dictionary<string, object>();
            FlattenInto(source, "", result);
            return result;
        }

        /// <summary>
        /// The prefix is the token name built so far. At the root it is empty, so the first name is
        /// joined without an underscore.
        /// </summary>
        private static void FlattenInto(object? value, string prefix, Dictionary<string, object> result)
        {
            // A null value, or a null member, adds no token at all, not even an empty one.
            if (value == null) return;

            // Dictionary keys always extend the prefix. When a dictionary is itself the value of a
            // field or property, that member adds no name of its own.
            if (value is System.Collections.IDictionary dict)
            {
                foreach (System.Collections.DictionaryEntry entry in dict)
                {
                    // Keys become text through ToString. If two keys, or a key and a member,
                    // produce the same name, the later one overwrites the earlier in result.
                    string childPrefix = Join(prefix, entry.Key.ToString()!);
                    FlattenInto(entry.Value, childPrefix, result);
                }
                return;
            }

            var type = value.GetType();
            // A leaf at the root is stored under the empty string, because no name has been joined
            // yet.
            if (IsSimple(type))
            {
                result[prefix] = value;
                return;
            }

            foreach (var field in type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                var fieldValue = field.GetValue(value);
                // The member name is skipped only when the value at run time is an IDictionary.
                // For example, Extra = { "QNH": 1013 } gives token "QNH", not "Extra_QNH".
                FlattenInto(fieldValue, fieldValue is System.Collections.IDictionary ? prefix : Join(prefix, field.Name), result);
            }
            foreach (var prop in type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                // Indexers need arguments, so GetValue would throw on them. They are skipped.
                if (prop.GetIndexParameters().Length > 0) continue;
                var propValue = prop.GetValue(value);
                FlattenInto(propValue, propValue is System.Collections.IDictionary ? prefix : Join(prefix, prop.Name), result);
            }
        }

        private static string Join(string prefix, string name)
            => string.IsNullOrEmpty(prefix) ? name : prefix + "_" + name;

        /// <summary>
        /// DateTime and decimal are not primitive types, so they are listed here by name. Without
        /// that they would be walked member by member.
        /// </summary>
        private static bool IsSimple(Type type)
            => type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
    }
}
