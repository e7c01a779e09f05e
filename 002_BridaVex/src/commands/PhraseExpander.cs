using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace BridaVex.commands
{
    /// <summary>
    /// Expands compressed phrase templates into full spoken phrases. It supports top-level ';'
    /// alternatives and bracketed option blocks.
    /// </summary>
    public static class PhraseExpander
    {
        /// <summary>Returns a list of all permutations.</summary>
        /// <seealso cref="PhraseExpander"/>
        public static List<string> ExpandCompressedPhrase(string compressed)
        {
            var topLevel = SplitTopLevelSemicolon(compressed);

            List<string> result;
            // Each top-level alternative is expanded recursively, and Distinct drops repeats
            // across alternatives.
            if (topLevel.Count > 1)
            {
                var all = new List<string>();
                foreach (var part in topLevel)
                {
                    all.AddRange(ExpandCompressedPhrase(part));
                }
                result = all.Distinct().ToList();
            }
            else if (compressed.Contains("];["))
            {
                var parts = compressed.Split(new[] { "];[" }, StringSplitOptions.None);
                var allResults = new List<string>();

                for (int i = 0; i < parts.Length; i++)
                {
                    var part = parts[i];
                    if (i == 0 && !part.EndsWith("]")) part += "]";
                    if (i == parts.Length - 1 && !part.StartsWith("[")) part = "[" + part;
                    if (i > 0 && i < parts.Length - 1) part = "[" + part + "]";

                    var subResult = ExpandCompressedPhrase(part);
                    allResults.AddRange(subResult);
                }

                result = allResults;
            }
            else
            {
                // no top level semicolon: split into fixed text and bracketed option blocks
                var tokens = new List<List<string>>();
                // [^\]]+ needs at least one character, so an empty "[]" is not matched and stays
                // in the fixed text.
                var regex = new Regex(@"\[([^\]]+)\]");
                int lastIndex = 0;

                foreach (Match match in regex.Matches(compressed))
                {
                    if (match.Index > lastIndex)
                    {
                        var prefix = compressed.Substring(lastIndex, match.Index - lastIndex).Trim();
                        if (!string.IsNullOrEmpty(prefix))
                            tokens.Add(new List<string> { prefix });
                    }

                    // Empty options are kept, which makes a block optional. For example, "turn
                    // [;hard] left" gives "turn left" and "turn hard left".
                    var options = match.Groups[1].Value.Split(';').Select(o => o.Trim()).ToList();
                    tokens.Add(options);

                    lastIndex = match.Index + match.Length;
                }

                if (lastIndex < compressed.Length)
                {
                    var suffix = compressed.Substring(lastIndex).Trim();
                    if (!string.IsNullOrEmpty(suffix))
                        tokens.Add(new List<string> { suffix });
                }

                var results = new List<string>();
                Expand(tokens, 0, "", results);
                result = results;
            }

            return result;
        }
        // Splits a string on semicolons that are not inside square brackets
        private static List<string> SplitTopLevelSemicolon(string input)
        {
            var result = new List<string>();
            var current = new StringBuilder();
            // depth is a plain counter. A ';' splits only when all brackets opened so far are
            // closed.
            int depth = 0;

            foreach (char c in input)
            {
                if (c == '[') depth++;
                else if (c == ']') depth--;

                if (c == ';' && depth == 0)
                {
                    result.Add(current.ToString().Trim());
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }

            // A trailing ';' adds no empty entry. Empty parts between two ';' are still added as
            // "".
            if (current.Length > 0)
                result.Add(current.ToString().Trim());

            return result;
        }

        private static void Expand(List<List<string>> tokens, int index, string current, List<string> results)
        {
            if (index == tokens.Count)
            {
                var trimmed = current.Trim();
                if (!string.IsNullOrEmpty(trimmed))
                    results.Add(trimmed);
            }
            else
            {
                foreach (var option in tokens[index])
                {
                    // An empty option adds no word and no extra space. The final Trim removes the
                    // leading space from the first word, and empty results are dropped.
                    string nextCurrent = string.IsNullOrEmpty(option) ? current : current + " " + option;
                    Expand(tokens, index + 1, nextCurrent, results);
                }
            }
        }
    }
}
