using BridaVex.setup;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace BridaVex.map
{
    /// <summary>
    /// The theater's airport data: a tab-separated file "&lt;theater&gt;_airports.tsv" in
    /// TheaterDataFolder with one header line and one airport per line, generated from the
    /// simulator's files by TheaterChecker (or shipped with the plug-in's Data\Theaters).
    /// </summary>
    public static partial class AirportsData
    {
        public const string FileSuffix = "_airports.tsv";

        private static readonly string[] Columns =
        {
            "Name", "Country", "Side", "CampId", "Lat", "Long", "Elev", "Tcn", "Band", "Runway",
            "Gnd", "Twr", "Dep", "Apr", "Vhf", "ATIS", "Ils"
        };

        /// <summary>
        /// Theater name → data file, for every theater with airport data in TheaterDataFolder.
        /// </summary>
        public static Dictionary<string, string> SupportedTheaters
        {
            get
            {
                var theaters = new Dictionary<string, string>();
                if (!Directory.Exists(Globals.TheaterDataFolder)) return theaters;

                foreach (var file in Directory.GetFiles(Globals.TheaterDataFolder, "*" + FileSuffix))
                {
                    var name = Path.GetFileName(file);
                    theaters[name.Substring(0, name.Length - FileSuffix.Length)] = file;
                }
                return theaters;
            }
        }

        /// <summary>
        /// Loads the airport data of the theater into Globals.DraroNoAirportsData and makes it the
        /// current theater; without data (after trying to generate it when autoGenMissingTheaters
        /// is set) the data is empty and the theater is "Not supported".
        /// </summary>
        public static void DefineTheater(string theater)
        {
            Globals.DraroNoAirportsData = new Dictionary<string, Airport>();
            theater ??= "";

            if (!SupportedTheaters.ContainsKey(theater) && theater != "" && ConfigFile.IsTrue("autoGenMissingTheaters"))
            {
                Generate(theater);
            }

            if (!SupportedTheaters.TryGetValue(theater, out var file))
            {
                WellaVo.WriteToVaLog($"No airport data for theater {theater}", "orange");
                Globals.DraroNoTheater = "Not supported";
                return;
            }

            Globals.DraroNoAirportsData = Load(file);
            Globals.DraroNoTheater = theater;
        }

        /// <summary>
        /// Generates the theater's data from the simulator's files (AirportsData.Generate.cs).
        /// </summary>
        static partial void Generate(string theater);

        /// <summary>
        /// The lower-case base name of the current theater's .tdf (e.g. "kto"), found by the
        /// "name" line of the .tdf files that theater.lst lists; "" when none matches.
        /// </summary>
        public static string GetTheaterRawName()
        {
            var lst = Path.Combine(Globals.FalconDir, "Data", "TerrData", "TheaterDefinition", "theater.lst");
            if (!File.Exists(lst)) return "";

            foreach (var line in File.ReadAllLines(lst).Select(l => l.Trim()).Where(l => l != ""))
            {
                var tdf = Path.Combine(Globals.FalconDir, "Data", line);
                if (!File.Exists(tdf)) continue;

                var name = File.ReadAllLines(tdf)
                    .Select(l => l.Trim())
                    .FirstOrDefault(l => l.StartsWith("name ", StringComparison.OrdinalIgnoreCase));
                if (name != null && name.Substring(5).Trim().Equals(Globals.DraroNoTheater, StringComparison.OrdinalIgnoreCase))
                    return Path.GetFileNameWithoutExtension(line.Replace('\\', '/')).ToLower();
            }
            return "";
        }

        /// <summary>
        /// Writes the theater's airport data into TheaterDataFolder.
        /// </summary>
        public static string Save(string theater, IEnumerable<Airport> airports)
        {
            var sb = new StringBuilder();
            sb.AppendLine(string.Join("\t", Columns));
            foreach (var a in airports)
            {
                var ils = string.Join(";", a.IlsList.Select(i => $"{i.Runway},{i.LeftRight},{(i.HasIls ? i.Frequency : "")},{i.Course}"));
                sb.AppendLine(string.Join("\t",
                    a.Name, a.Country, a.Side, a.CampId.ToString(CultureInfo.InvariantCulture),
                    a.Lat.ToString("0.00000", CultureInfo.InvariantCulture), a.Long.ToString("0.00000", CultureInfo.InvariantCulture),
                    a.Elevation, a.TacanChannel, a.TacanBand, a.Runway_course,
                    a.UhfGround, a.UhfTower, a.UhfDeparture, a.UhfApproach, a.VHF_freq, a.ATIS_freq, ils));
            }

            Directory.CreateDirectory(Globals.TheaterDataFolder);
            var file = Path.Combine(Globals.TheaterDataFolder, theater + FileSuffix);
            File.WriteAllText(file, sb.ToString());
            return file;
        }

        private static Dictionary<string, Airport> Load(string file)
        {
            var airports = new Dictionary<string, Airport>();
            foreach (var line in File.ReadAllLines(file).Skip(1).Where(l => l.Trim() != ""))
            {
                var c = line.Split('\t');
                var lat = double.Parse(c[4], CultureInfo.InvariantCulture);
                var lon = double.Parse(c[5], CultureInfo.InvariantCulture);
                var airport = new Airport
                {
                    Name = c[0], Country = c[1], Side = c[2], CampId = int.Parse(c[3]),
                    Lat = lat, Long = lon, Elevation = c[6], TacanChannel = c[7], TacanBand = c[8],
                    Runway_course = c[9], UhfGround = c[10], UhfTower = c[11], UhfDeparture = c[12],
                    UhfApproach = c[13], VHF_freq = c[14], ATIS_freq = c[15],
                    PointPos = new Position(lat, lon, c[6], lat < 0 ? "S" : "N", lon < 0 ? "W" : "E")
                };
                foreach (var entry in c[16].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var f = entry.Split(',');
                    airport.IlsList.Add(new ILS { Runway = f[0], LeftRight = f[1], Frequency = f[2], Course = f[3], HasIls = f[2] != "" });
                }
                airports[airport.Name] = airport;
            }
            return airports;
        }
    }
}
