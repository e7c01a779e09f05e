using System.Collections.Generic;
using BridaVex.map;
using Xunit;

namespace BridaVex.Tests.Wpf
{
    public class TheaterFormTests
    {
        /// <summary>
        /// The theater window shows TheaterData rows by column name and its PDF exports read each
        /// cell by the same binding path, so every path must be a TheaterData column.
        /// </summary>
        [Fact]
        public void GridBindingsNameTheaterDataColumns()
        {
            var airports = new Dictionary<string, Airport>
            {
                ["kunsan"] = new Airport
                {
                    Name = "kunsan", Country = "korea", TacanChannel = "75", TacanBand = "x",
                    Runway_course = "18-36", UhfGround = "27535", UhfTower = "2926", Elevation = "29",
                    PointPos = new Position(35.9, 126.6, "29", "N", "E")
                }
            };

            var data = new TheaterData(airports);

            var paths = WpfSource.BindingPaths("TheaterForm.xaml");
            Assert.Equal(15, paths.Count);
            foreach (var path in paths)
                Assert.True(data.Runways.Columns.Contains(path), $"no column {path}");
            var row = data.Runways.Rows[0];
            Assert.Equal("Kunsan", row["Name"]);
            Assert.Equal("75X", row["Tcn"]);
            Assert.Equal("292.600", row["Twr"]);
            Assert.Equal(new[] { "ALL", "Korea" }, data.CountryList);
        }
    }
}
