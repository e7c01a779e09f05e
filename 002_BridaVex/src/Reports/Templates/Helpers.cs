using System.Collections.Generic;

namespace BridaVex.Reports.Templates
{
    public static class Helpers
    {
        /// <summary>
        /// Wraps text only at ", " boundaries, never inside a part. A single part longer than
        /// approxMaxChars is emitted whole.
        /// </summary>
        public static List<string> SplitLongLine(string text, int approxMaxChars)
        {
            var lines = new List<string>();
            if (string.IsNullOrEmpty(text)) return lines;

            // The null and empty check runs before Trim. Whitespace-only text therefore trims to
            // "" and comes back as one empty line, not as an empty list.
            text = text.Trim();
            if (text.Length <= approxMaxChars)
            {
                lines.Add(text);
                return lines;
            }

            var parts = text.Split(new[] { ", " }, System.StringSplitOptions.None);
            int i = 0;
            while (i < parts.Length)
            {
                string cur = parts[i++];
                while (i < parts.Length)
                {
                    string nxt = cur + ", " + parts[i];
                    if (nxt.Length > approxMaxChars) break;
                    cur = nxt;
                    i++;
                }
                // Every line except the last keeps a trailing ", ". With approxMaxChars 6, "AA,
                // BB, CC" gives "AA, BB, " (8 chars) and "CC". A line can therefore exceed the
                // limit by the separator.
                if (i < parts.Length) cur += ", ";
                lines.Add(cur);
            }
            if (lines.Count == 0) lines.Add(text);
            return lines;
        }

        /// <summary>
        /// Returns exactly slots entries, with unused slots left null. Chunks beyond the last slot
        /// are dropped without notice. A null or empty source item splits into no chunks and takes
        /// no slot.
        /// </summary>
        public static string[] FillSlotsFromList(List<string> source, int slots, int approxMaxChars)
        {
            var result = new string[slots];
            for (int k = 0; k < slots; k++) result[k] = null;

            if (source == null || source.Count == 0) return result;

            int used = 0;
            for (int k = 0; k < source.Count && used < slots; k++)
            {
                var chunkList = SplitLongLine(source[k] ?? string.Empty, approxMaxChars);
                for (int j = 0; j < chunkList.Count && used < slots; j++)
                    result[used++] = chunkList[j];
            }
            return result;
        }

        public static string OwnColor = "#B5E6A2";
    }
}
