using System;
using System.Globalization;
using BridaVex.commands.icp;
using BridaVex.map;
using BridaVex.setup;

namespace BridaVex.sharedMem
{
    public class MarkPageData
    {
        public int WpNumber { get; set; }
        public Position Position { get; set; }

        public MarkPageData()
        {
        }

        /// <summary>
        /// Reads the MARK page of the cockpit display. Line 1 holds the waypoint number, lines 2
        /// and 3 latitude and longitude, and line 4 the altitude. Returns null on any missing or
        /// unparsable field.
        /// </summary>
        public static MarkPageData GetMarkData()
        {
           var page = new DedPage("Not set");

            if (page.DedLines == null || page.DedLines.Length < 5)
            {
                WellaVo.WriteToVaLog("MARK page data is incomplete.", "orange");
                return null;
            }
            try
            {
                if (page.DedLines[1] == null || page.DedLines[1].Length < 2) return null;
                
                int wpNumber;
                if (!int.TryParse(page.DedLines[1][1], out wpNumber))
                {
                    WellaVo.WriteToVaLog($"Could not parse MARK waypoint: '{page.DedLines[1][1]}'.", "orange");
                    return null;
                }

                if (page.DedLines[2] == null || page.DedLines[2].Length < 4) return null;
                var latSymbol = page.DedLines[2][1];
                // The value is split across two tokens, and minute marks are removed so only the
                // '^' separator remains.
                var latDms = page.DedLines[2][2] + page.DedLines[2][3];
                latDms = latDms.Replace("\'", "");

                double latDecimal;
                if (!TryDmsToDecimal(latDms, out latDecimal))
                {
                    WellaVo.WriteToVaLog($"Could not parse MARK latitude: '{latDms}'.", "orange");
                    return null;
                }

                if (page.DedLines[3] == null || page.DedLines[3].Length < 4) return null;
                var lonSymbol = page.DedLines[3][1];
                var lonDms = page.DedLines[3][2] + page.DedLines[3][3];
                lonDms = lonDms.Replace("\'", "");

                double lonDecimal;
                if (!TryDmsToDecimal(lonDms, out lonDecimal))
                {
                    WellaVo.WriteToVaLog($"Could not parse MARK longitude: '{lonDms}'.", "orange");
                    return null;
                }

                // Hemisphere letters only flip the sign after parsing, because TryDmsToDecimal
                // expects an unsigned value.
                if (latSymbol.Equals("S", StringComparison.OrdinalIgnoreCase))
                {
                    latDecimal = -latDecimal;
                }
                if (lonSymbol.Equals("W", StringComparison.OrdinalIgnoreCase))
                {
                    lonDecimal = -lonDecimal;
                }

                // Altitude stays a string with "FT" removed and is empty when line 4 is missing;
                // it is not required for a result.
                var alt = "";
                if (page.DedLines[4] != null && page.DedLines[4].Length > 1)
                {
                    alt = page.DedLines[4][1].Replace("FT","");
                }

                var pos = new Position(latDecimal, lonDecimal, alt, latSymbol, lonSymbol);
                return new MarkPageData(wpNumber, pos);
            }
            catch (Exception e)
            {
                WellaVo.LogError(e);
                return null;
            }
        }

        /// <summary>
        /// Expects "degrees^minutes" with decimal minutes, e.g. "37^30.5" gives 37 + 30.5/60 =
        /// 37.508333. The invariant culture keeps '.' as the decimal point.
        /// </summary>
        private static bool TryDmsToDecimal(string value, out double result)
        {
            result = 0;
            if (string.IsNullOrWhiteSpace(value)) return false;

            var parts = value.Split(new[] { '^' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2) return false;

            double degrees;
            if (!double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out degrees))
            {
                return false;
            }

            double minutes;
            if (!double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out minutes))
            {
                return false;
            }

            // Minutes must lie in [0, 60); degrees are not range-checked.
            if (minutes < 0 || minutes >= 60)
            {
                return false;
            }

            result = degrees + (minutes / 60.0);
            return true;
        }

        public MarkPageData(int wpNumber, Position position)
        {
            this.WpNumber = wpNumber;
            this.Position = position;
        }
    }
}
