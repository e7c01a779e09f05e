using System.Linq;

namespace BridaVex.Reports
{
    /// <summary>
    /// Result of scanning a sheet's "scanned" HTML for {{TOKEN}} placeholders.
    /// </summary>
    public class SheetScanResult
    {
        public string HtmlPath;
        public string SheetId;        // from &lt;div id="..."&gt; if present, else null
        /// <summary>
        /// Each name appears once, at the place it first occurs.
        /// </summary>
        public string[] Tokens;       // distinct {{TOKEN}} names, in document order
        /// <summary>
        /// Tokens that occur more than once, each paired with its number of occurrences.
        /// </summary>
        public (string Token, int Count)[] Duplicates;
        public string FormatMapClassName; // e.g. "HsiReportFormatMap"
        public string FormatMapPath;      // e.g. "Reports/HsiReportFormatMap.cs"
        public string DataClassName;      // e.g. "HsiReportData"
        public string DataFilePath;       // e.g. "Reports/HsiReportData.cs"
    }
}
