using System;
using System.IO;
using System.Linq;
using BridaVex.BmsFile.BMSUtils;
using Xunit;

namespace BridaVex.Tests.Campaign
{
    public class CampaignTests
    {
        /// <summary>The quick-save read as BmsDbGen reads it: theater, teams, squadrons, objectives and units.</summary>
        [Fact]
        public void ReadsQuickSave()
        {
            using (var env = new CampaignEnv())
            {
                var bmsFile = new BmsFile.BMSUtils.BmsFile(false, "quickSave", isFolder: true, IsGenBriefing: false);
                Assert.True(bmsFile.IsDataRead);
                var camp = bmsFile.MyCamp;
                camp.BuildObjectiveIndex();
                var units = camp.FillAllUnits("All", 0);

                Assert.Equal("Korea", camp.Theater);
                Assert.Equal("Korea", camp.CampaignTable[0].TheaterName);
                // QuickSave.CurrentTime is 8 × 3600000 + 30 × 60000 = 30600000 ms, which is 08:30
                // on day 1.
                Assert.Equal(QuickSave.CurrentTime, camp.CampaignTable[0].CurrentTime);
                Assert.Equal(QuickSave.Teams, camp.TeamTable.Select(t => t.name).ToArray());
                // These are the two objectives that QuickSave.Objectives writes. The second one,
                // the SAM site, is owned by team 2.
                Assert.Equal(new[] { 1000u, 1001u }, camp.ObjectiveTable.Select(o => o.id.num_).ToArray());
                Assert.Equal(2, camp.ObjectiveTable[1].owner);
                Assert.Single(camp.SquadronTable);
                Assert.Equal(QuickSave.SquadronName, camp.SquadronTable[0].squadronName);
                // 1000 comes from SquadronTail(r, 1000), which names the Osan objective as the
                // squadron's airbase.
                Assert.Equal(1000u, camp.SquadronTable[0].airbase_id.num_);
                Assert.Single(camp.FlightTable);
                // The mission number 17 is the one FlightTail writes for flight 20/1.
                Assert.Equal(17, camp.FlightTable[0].mission);
                Assert.Single(camp.BattalionTable);
                // The four units are the squadron, the flight, the package and the battalion.
                Assert.Equal(4, camp.UnitTable.Length);
                // Objective data read per objective folder: the feature ranges follow the folders' counts.
                Assert.Equal(new[] { 0, 2, 3, 4 }, camp.ObjectDataEntries.Select(o => o.FirstFeature).ToArray());
                Assert.Equal(5, camp.FeatureEntryDataTable.Length);

                // Unit IDs read as "number/creator", so squadron 10 of creator 1 becomes "10/1".
                var squadron = units.Single(u => u.ID == "10/1");
                Assert.Equal(QuickSave.SquadronName, squadron.Callsign);
                Assert.Contains("USA", squadron.Info);
                Assert.Contains(units, u => u.ID == "20/1");
                Assert.Contains("SA-2", units.Single(u => u.ID == "40/2").Name);
                Assert.DoesNotContain(env.Proxy.LogLines, l => l.Color == "red");
            }
        }

        /// <summary>A campaign of the theater named "Korea KTO" reads as Korea.</summary>
        [Fact]
        public void ReadsQuickSaveOfKoreaKto()
        {
            using (var env = new CampaignEnv("Korea KTO"))
            {
                var bmsFile = new BmsFile.BMSUtils.BmsFile(false, "quickSave", isFolder: true, IsGenBriefing: false);
                Assert.True(bmsFile.IsDataRead);
                Assert.Equal("Korea", bmsFile.MyCamp.Theater);
                Assert.Single(bmsFile.MyCamp.BattalionTable);
            }
        }

        /// <summary>A blank line in imageids.id and station lines of fifteen fields lose no entry.</summary>
        [Fact]
        public void ReadsQuickSaveWithABlankPatchLineAndShortStationLines()
        {
            using (var env = new CampaignEnv())
            {
                string data = Path.Combine(env.Sim.FalconDir, "Data");
                File.AppendAllText(Path.Combine(data, "art", "patches", "imageids.id"), "\r\n");
                File.WriteAllText(Path.Combine(data, "Campaign", "Save", "stations+ils.dat"),
                    "10 94 X 0 100 1 292300 126200 10990 0 11030 0 293500 275800 319100\r\n20 75 X 0 100 1 292500 126500 11050 0 0 0 293700 275900 319300\r\n");
                var bmsFile = new BmsFile.BMSUtils.BmsFile(false, "quickSave", isFolder: true, IsGenBriefing: false);
                Assert.True(bmsFile.IsDataRead);
                Assert.Equal(new[] { "PATCH_36TFS", "PATCH_8TFW" }, bmsFile.MyCamp.PatchList.Where(p => p.pName != null).Select(p => p.pName).ToArray());
                Assert.Equal(new short[] { 10, 20 }, bmsFile.MyCamp.StationIls.Select(st => st.CampId).ToArray());
                Assert.Equal(319100, bmsFile.MyCamp.StationIls[0].ApproachUHF);
            }
        }

        /// <summary>LZSS: what the encoder packs, the plug-in's decoder gives back, past a full ring.</summary>
        [Fact]
        public void LzssRoundTrips()
        {
            // The fixed seed keeps the data the same on every run. The first 150 of every 300
            // bytes cycle through ABCD and the rest are random, so the 10000 bytes run past the
            // 4096-byte ring.
            var rnd = new Random(7);
            var raw = new byte[10000];
            for (int i = 0; i < raw.Length; i++)
            {
                raw[i] = i % 300 < 150 ? (byte)('A' + i % 4) : (byte)rnd.Next(256);
            }
            byte[] packed = Lzss.Compress(raw);
            Assert.True(packed.Length < raw.Length);
            // The decoder is given the packed bytes plus one trailing zero byte.
            Assert.Equal(raw, MyLzz.Decompress(packed.Concat(new byte[1]).ToArray(), raw.Length));
            // The flag byte 0xFF marks eight literals, so the next eight bytes decode as they are.
            Assert.Equal("ABCDEFGH", System.Text.Encoding.ASCII.GetString(MyLzz.Decompress(new byte[] { 0xFF, 65, 66, 67, 68, 69, 70, 71, 72, 0 }, 8)));
        }

        /// <summary>Without Strings.txt or Strings.idx/.wch the campaign section fails and says so.</summary>
        [Fact]
        public void MissingStringsFileFails()
        {
            using (var env = new CampaignEnv())
            {
                // Deletes under both spellings of the folder. On a case-insensitive file system,
                // the second delete finds nothing to remove.
                foreach (string data in new[] { "Data", "data" })
                {
                    File.Delete(Path.Combine(env.Sim.FalconDir, data, "Campaign", "Save", "Strings.txt"));
                }
                // Catches whatever the constructor throws so that the log can be checked next. The
                // test does not require an exception to be thrown.
                Record.Exception(() => new BmsFile.BMSUtils.BmsFile(false, "quickSave", isFolder: true, IsGenBriefing: false));
                Assert.Contains(env.Proxy.LogLines, l => l.Color == "red" && l.Message.Contains(".CMP") && l.Message.Contains("No usable campaign strings"));
            }
        }

        /// <summary>A theater name that no .tdf knows stops the read with that message.</summary>
        [Fact]
        public void UnknownTheaterFails()
        {
            // QuickSave.Build writes "Atlantis" into the save as the theater name.
            using (var env = new CampaignEnv("Atlantis"))
            {
                Record.Exception(() => new BmsFile.BMSUtils.BmsFile(false, "quickSave", isFolder: true, IsGenBriefing: false));
                Assert.Contains(env.Proxy.LogLines, l => l.Color == "red" && l.Message.Contains("No theater definition matched 'Atlantis'"));
            }
        }
    }
}
