/*
 * Checks the runway table TheaterData builds from MapData, and the ILS lookups on an airport's
 * list. Rows are keyed by capitalised name. Coordinates are expected as degrees and decimal
 * minutes, so 37.09 gives 0.09 × 60 = 5.400 minutes. The TACAN channel and band are joined, each
 * runway end goes on its own line, frequencies are shown in MHz, and missing values show as a
 * dash. GetRwyLeftRight is expected to give NA for a runway without ILS, and an empty string where
 * the ILS has no side.
 */
using System;
using System.Data;
using System.Linq;
using BridaVex.map;
using Xunit;

namespace BridaVex.Tests.Map
{
    public class TheaterDataTests
    {
        [Fact]
        public void RowsForAirportsWithAndWithoutIls()
        {
            var data = new TheaterData(MapData.Dictionary());
            // ToDictionary throws on a duplicate name; MapData's names are unique.
            var rows = data.Runways.Rows.Cast<DataRow>().ToDictionary(r => (string)r["Name"]);
            var nl = Environment.NewLine;

            var osan = rows["Osan"];
            Assert.Equal("N 37°05.400'", osan["Lat"]);
            Assert.Equal("E 127°01.800'", osan["Long"]);
            Assert.Equal("94X", osan["Tcn"]);
            Assert.Equal($"09L{nl}27R{nl}09R{nl}27L", osan["Runway"]);
            // A short frequency is padded: "1234" is 123.400.
            Assert.Equal("123.400", osan["Gnd"]);
            Assert.Equal($"109.90 / 094° left{nl}110.30 / 094° right", osan["Ils"]);

            var kunsan = rows["Kunsan"];
            Assert.Equal("-", kunsan["Tcn"]);
            Assert.Equal("-", kunsan["Gnd"]);
            Assert.Equal("-", kunsan["Ils"]);
            // The list starts with ALL, then each country once in capitalised form, so the three
            // korea airports give a single Korea.
            Assert.Equal(new[] { "ALL", "Korea", "Dprk" }, data.CountryList);
        }

        [Fact]
        public void IlsLookupsByRunwayAndSide()
        {
            var airports = MapData.Dictionary();
            var osan = airports["osan"];

            Assert.True(osan.CheckIfILS());
            Assert.False(airports["kunsan"].CheckIfILS());
            Assert.Equal(new[] { "left", "right" }, ILS.GetRwyLeftRight(osan.IlsList, "09"));
            Assert.Equal(new[] { "NA" }, ILS.GetRwyLeftRight(osan.IlsList, "27"));
            Assert.Equal(new[] { "11030", "094" }, ILS.GetIlsData(osan.IlsList, "09", "right"));
            Assert.Equal(new[] { "" }, ILS.GetRwyLeftRight(airports["suwon"].IlsList, "15"));
            Assert.Equal(new[] { "10850", "148" }, ILS.GetIlsData(airports["suwon"].IlsList, "15", ""));
        }
    }
}
