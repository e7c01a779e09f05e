/*
 * Checks the plug-in's JSON settings store, starting each time from a freshly reset Data folder.
 * Each test first calls PluginEnv.Start, which removes any config.json, so defaults, migration
 * from the older key=value file and saved choices are all seen from a clean start. Tests read
 * config.json from disk next to the ConfigFile accessors, so they check both the JSON types that
 * are stored and the strings the accessors hand back.
 */
using System.Collections.Generic;
using System.IO;
using BridaVex.map;
using BridaVex.setup;
using BridaVex.Tests.Common;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BridaVex.Tests.Core
{
    public class ConfigFileTests
    {
        [Fact]
        public void ConfigIsCreatedFromTheDefaultsOnFirstUseAndReadBack()
        {
            PluginEnv.Start();

            // The first call reports that no config existed yet. The file read on the next line
            // shows that this same call wrote config.json from the defaults, and the closing
            // assert shows it reports true from then on.
            Assert.False(ConfigFile.IsConfigExist());

            var json = JObject.Parse(File.ReadAllText(PluginEnv.ConfigJson));
            // The file holds one JSON property per default option, so a default added without a
            // key, or a stray extra key, changes the count.
            Assert.Equal(DefaultConfigurationJson.ConfigOptions.Count, json.Count);
            Assert.Equal("4.37", ConfigFile.GetEntry("BmsVersion"));
            Assert.True(ConfigFile.IsTrue("checkForUpdates"));
            Assert.Equal("Preset file,4,,", ConfigFile.GetEntry("MusicPlaylistFile"));
            // Keys the code reads with int.Parse have a default.
            foreach (var key in new[] { "BmsManualMaxLines", "maxJtacAgeMinutes", "maxMapAirThreats", "maxMapGroundThreats", "threatsNavalCount", "threatsNavalRange" })
            {
                // int.Parse throws on an empty or non-numeric value, so a missing default fails
                // the test here.
                int.Parse(ConfigFile.GetEntry(key));
            }
            Assert.True(ConfigFile.IsConfigExist());
        }

        [Fact]
        public void EntriesRoundTrip()
        {
            PluginEnv.Start();
            // Called only for its side effect: it creates config.json, which the AddEntry calls
            // below then update.
            ConfigFile.IsConfigExist();

            ConfigFile.AddEntry("briefingHtml", "True");
            ConfigFile.AddEntry("OK_UseIn3D", true);
            ConfigFile.AddEntry("VoiceName", "True");
            ConfigFile.AddEntryArray("MusicFolder", @"c:\music", 2);
            ConfigFile.AddEntry("MusicFolderPreset", "2");

            var json = JObject.Parse(File.ReadAllText(PluginEnv.ConfigJson));
            // The text "True" is stored as a JSON boolean for briefingHtml but stays a string for
            // VoiceName, so the stored type depends on the key and not only on the value text.
            Assert.Equal(JTokenType.Boolean, json["briefingHtml"].Type);
            Assert.Equal(JTokenType.String, json["VoiceName"].Type);
            Assert.True(ConfigFile.IsTrue("briefingHtml"));
            Assert.True(ConfigFile.IsTrue("OK_UseIn3D"));
            // Index 2 writes the third comma field. Splitting the stored value gives Music Folder,
            // 4, c:\music and an empty last field. That is why index 3 reads back as empty, and
            // index 9, past the end, gives null when the third argument is true.
            Assert.Equal("Music Folder,4,c:\\music,", ConfigFile.GetEntry("MusicFolder"));
            // The index can come from another entry: MusicFolderPreset holds 2, which selects the
            // c:\music field.
            Assert.Equal(@"c:\music", ConfigFile.GetEntryArray("MusicFolder", "MusicFolderPreset"));
            Assert.Equal("", ConfigFile.GetEntryArray("MusicFolder", 3));
            Assert.Null(ConfigFile.GetEntryArray("MusicFolder", 9, true));
            // An unknown key reads as an empty string, not null.
            Assert.Equal("", ConfigFile.GetEntry("noSuchKey"));
            Assert.Equal("True", ConfigFile.ReadConfFile()["briefingHtml"]);
        }

        [Fact]
        public void LegacyConfigIsMigrated()
        {
            PluginEnv.Start();
            // The legacy file is plain key=value lines with a # comment line and a trailing blank
            // line, and the migration must skip both.
            File.WriteAllLines(Path.Combine(PluginEnv.DataDir, "config.cfg"), new[]
            {
                "# DraroNo settings",
                "BmsVersion=4.38",
                "checkForUpdates=False",
                "KeyFile=c:\\bms\\a=b.key",
                "",
            });

            // Migration still reports false, as a first run does.
            Assert.False(ConfigFile.IsConfigExist());

            Assert.Equal("4.38", ConfigFile.GetEntry("BmsVersion"));
            Assert.False(ConfigFile.IsTrue("checkForUpdates"));
            // The value keeps its own equals sign, so only the first = separates key from value.
            Assert.Equal("c:\\bms\\a=b.key", ConfigFile.GetEntry("KeyFile"));
            // A key the legacy file lacks takes its default.
            Assert.Equal("500", ConfigFile.GetEntry("SearchRadius"));
        }

        [Fact]
        public void TheaterCountriesAreAllUntilAChoiceIsSaved()
        {
            PluginEnv.Start();
            var countries = new[] { "Israel", "Egypt", "Syria" };

            // With nothing saved, every country offered is selected.
            Assert.Equal(countries, ConfigFile.GetSelectedTheaterCountries("Israel", countries));

            ConfigFile.AddEntry("theaterCountries_Israel", "Israel|Syria");
            // Saved choices are pipe-separated and belong to one theater, so Balkans still gets
            // all its countries.
            Assert.Equal(new[] { "Israel", "Syria" }, ConfigFile.GetSelectedTheaterCountries("Israel", countries));
            Assert.Equal(countries, ConfigFile.GetSelectedTheaterCountries("Balkans", countries));

            // Without arguments: the current theater, among the countries of its airports.
            string theater = Globals.DraroNoTheater;
            // The theater and airport data are static globals shared by every test, so they are
            // saved here and put back in finally.
            var airports = Globals.DraroNoAirportsData;
            try
            {
                Globals.DraroNoTheater = "Balkans";
                Globals.DraroNoAirportsData = new Dictionary<string, Airport>
                {
                    { "aviano", new Airport { Name = "aviano", Country = "Italy" } },
                    { "split", new Airport { Name = "split", Country = "CROATIA" } },
                    { "zadar", new Airport { Name = "zadar", Country = "croatia" } },
                };
                // split and zadar name the same country in different case. The expected result
                // holds it once, in the spelling met first, after Italy in airport order.
                Assert.Equal(new[] { "Italy", "CROATIA" }, ConfigFile.GetSelectedTheaterCountries());
            }
            finally
            {
                Globals.DraroNoTheater = theater;
                Globals.DraroNoAirportsData = airports;
            }
        }

        [Fact]
        public void SearchRadiusStepsAndStopsAtOneStep()
        {
            PluginEnv.Start();

            // With no argument the radius steps up from the default 500 to 1000. With false it
            // steps down, and a second step down leaves it at 500.
            ConfigFile.ChangeSearchRadii();
            Assert.Equal("1000", ConfigFile.GetEntry("SearchRadius"));
            ConfigFile.ChangeSearchRadii(false);
            ConfigFile.ChangeSearchRadii(false);
            Assert.Equal("500", ConfigFile.GetEntry("SearchRadius"));
            // Every call speaks the resulting radius, including the step that could not go lower.
            Assert.Equal(new[] { "Search radius 1000 feet", "Search radius 500 feet", "Search radius 500 feet" }, PluginEnv.Spoken());
        }
    }
}
