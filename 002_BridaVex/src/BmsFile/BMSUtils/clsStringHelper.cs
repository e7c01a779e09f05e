using Microsoft.VisualBasic;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Word and separator helpers for the simulator's text files. Positions are 1-based as
    /// Strings.Mid takes them; 0 means not found.
    /// </summary>
    public class clsStringHelper
    {
        public int FirstSpace(string text) => Strings.InStr(text ?? "", " ");

        public int FirstComma(string text) => Strings.InStr(text ?? "", ",");

        /// <summary>The text before the first space (all of it when there is none).</summary>
        public string FirstWordSpace(string text) => FirstWord(text, FirstSpace(text));

        /// <summary>The text after the first space, trimmed ("" when there is none).</summary>
        public string CutFirstWordSpace(string text) => CutFirstWord(text, FirstSpace(text));

        public string FirstWordCsv(string text) => FirstWord(text, FirstComma(text));

        public string CutFirstWordCsv(string text) => CutFirstWord(text, FirstComma(text));

        /// <summary>A line starting with //, # or ; is a comment.</summary>
        public bool IsComment(string text)
        {
            string t = Strings.Trim(text ?? "");
            return t.StartsWith("//") || t.StartsWith("#") || t.StartsWith(";");
        }

        private static string FirstWord(string text, int pos)
        {
            text = Strings.Trim(text ?? "");
            return pos > 0 ? Strings.Trim(Strings.Mid(text, 1, pos - 1)) : text;
        }

        private static string CutFirstWord(string text, int pos)
        {
            return pos > 0 ? Strings.Trim(Strings.Mid(text, pos + 1)) : "";
        }
    }
}
