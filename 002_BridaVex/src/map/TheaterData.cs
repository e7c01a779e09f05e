using System.Collections.Generic;
using System.Data;
using System.Text;

namespace BridaVex.map
{
    public class TheaterData
    {
        public DataTable?  Runways;
        private int        _index;
        public  List<string> CountryList;
        public  string?      Theater;
        private readonly string        nl = System.Environment.NewLine;


        /// <summary>
        /// Builds one row per airport in dictionary order; numbering starts at 1 because _index is
        /// incremented before each add.
        /// </summary>
        public TheaterData(Dictionary<string, Airport> theaterData)
        {
            Runways = new DataTable();

            // "ALL" is always the first country, before any real country.
            CountryList = ["ALL"];

            Runways.Columns.Add("No",      typeof(int));
            Runways.Columns.Add("Country", typeof(string));
            Runways.Columns.Add("Name",    typeof(string));
            Runways.Columns.Add("Lat",     typeof(string));
            Runways.Columns.Add("Long",    typeof(string));
            Runways.Columns.Add("Elev",    typeof(string));
            Runways.Columns.Add("Tcn",     typeof(string));
            Runways.Columns.Add("Runway",  typeof(string));
            Runways.Columns.Add("Gnd",     typeof(string));
            Runways.Columns.Add("Twr",     typeof(string));
            Runways.Columns.Add("Dep",     typeof(string));
            Runways.Columns.Add("Apr",     typeof(string));
            Runways.Columns.Add("Vhf",     typeof(string));
            Runways.Columns.Add("ATIS",    typeof(string));
            Runways.Columns.Add("Ils",     typeof(string));

            _index = 0;
            foreach (var mapPair in theaterData) AddTheater(mapPair.Value);
        }


        public void AddTheater(Airport airport)
        {
            // Country and Name must not be empty, or the indexing throws.
            var country   = airport.Country[0].ToString().ToUpper() + airport.Country.Substring(1);
            var airName   = airport.Name[0].ToString().ToUpper() + airport.Name.Substring(1);
            var lat       = airport.PointPos.Lat.PressPos;
            var longitude = airport.PointPos.Long.PressPos;

            var latStr = ExtractPos(lat);
            var lonStr = ExtractPos(longitude);
            var elev   = airport.PointPos.Elevation;
            // A "-" channel stays "-"; otherwise the band is appended in upper case, e.g. "12" and
            // "x" give "12X".
            var tcn    = airport.TacanChannel == "-" ? "-" : airport.TacanChannel + airport.TacanBand.ToUpper();
            var rwy    = ExtractRunways(airport.Runway_course);
            var gnd    = ExtractFreq(airport.UhfGround);
            var twr    = ExtractFreq(airport.UhfTower);
            var dep    = ExtractFreq(airport.UhfDeparture);
            var apr    = ExtractFreq(airport.UhfApproach);
            var vhf    = ExtractFreq(airport.VHF_freq);
            var atis   = ExtractFreq(airport.ATIS_freq);
            var ils    = ExtractIls(airport.IlsList);

            _index++;
            Runways!.Rows.Add(_index, country, airName, latStr, lonStr, elev, tcn, rwy, gnd, twr, dep, apr, vhf, atis, ils);

            // Each country is added only once, in the order it first appears.
            if (!CountryList.Contains(country)) CountryList.Add(country);
        }


        // Runway를 가공해 주는 방식
        private string ExtractRunways(string rawRunway)
        {
            // Every "or" and "-" becomes a separator, and each piece goes on its own line.
            var temp = rawRunway.Replace("or", "-").Split('-');

            var rw = new StringBuilder();
            var wy = false;

            foreach (var partRw in temp)
            {
                if (wy) rw.Append(nl);
                rw.Append(partRw.Replace("(", "").Replace(")", "").Replace(" ", "").Trim());
                wy = true;
            }
            return rw.ToString();
        }

        // ILS 주파수 파싱
        private string ExtractIls(List<ILS> ilsList)
        {
            var ils = new StringBuilder();
            var wy  = false;
            
            foreach (var ilsPah in ilsList)
            {
                // Any null entry, or one without an ILS, makes the whole cell "-" even when other
                // entries were already added.
                if (ilsPah == null || !ilsPah.HasIls) return "-";

                if (wy) ils.Append(nl);

                // The frequency is expected to have at least 5 digits, e.g. "10990" becomes
                // "109.90".
                ils.Append(ilsPah.Frequency.Substring(0, 3) + "." + ilsPah.Frequency.Substring(3, 2) + " / " +
                           ilsPah.Course                    + "° " + ilsPah.LeftRight);
                wy = true;
            }
            return ils.ToString();
        }

        // 문서의 좌표 서식으로 맞추는 방식
        private string ExtractPos(string pos)
        {
            var latLon = new StringBuilder();

            // The first character is the hemisphere keypad digit written by Coord; the rest is
            // fixed-width degrees, minutes and thousandths.
            switch (pos[0].ToString())
            {
                case "2":
                    latLon.Append("N " + pos.Substring(1, 2) + "°" + pos.Substring(3, 2) + "." + pos.Substring(5, 3) + "'");
                    break;
                case "6":
                    latLon.Append("E " + pos.Substring(1, 3) + "°" + pos.Substring(4, 2) + "." + pos.Substring(6, 3) + "'");
                    break;
                case "4":
                    latLon.Append("W " + pos.Substring(1, 3) + "°" + pos.Substring(4, 2) + "." + pos.Substring(6, 3) + "'");
                    break;
                case "8":
                    latLon.Append("S " + pos.Substring(1, 2) + "°" + pos.Substring(3, 2) + "." + pos.Substring(5, 3) + "'");
                    break;
                default:
                    latLon.Append("? ");
                    break;
            }
            return latLon.ToString();
        }


        // Frequency 값을 통일성 있게 출력해 주는 방식. 가령 126.2 같은 경우 126.200으로 출력해 줍니다.
        private string ExtractFreq(string freq)
        {
            if (string.IsNullOrEmpty(freq)) return "-";
            if (freq == "0") return "0";

            // Shorter values are padded with zeros, e.g. "12620" becomes "126.200".
            freq = freq.PadRight(6, '0');

            return freq.Substring(0, 3) + "." + freq.Substring(3, 3);
        }
    }
}
