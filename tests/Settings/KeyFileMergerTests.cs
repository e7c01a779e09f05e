/*
 * Checks KeyFileMerger.Create against a key file in the settings environment's config folder. The
 * constructor builds that environment and points the KeyFile setting at Merge.key, and Dispose
 * resets the licence flags. One test writes the file and expects the merge to succeed. The other
 * never writes it, and expects failure with no backup.
 */
using System;
using System.IO;
using System.Linq;
using BridaVex.keyStrokes;
using BridaVex.setup;
using Xunit;
using static BridaVex.Tests.Settings.SettingsEnv;

namespace BridaVex.Tests.Settings
{
    public class KeyFileMergerTests : IDisposable
    {
        private readonly string _keyFile;

        public KeyFileMergerTests()
        {
            Setup();
            _keyFile = Path.Combine(ConfigDir, "Merge.key");
            ConfigFile.AddEntry("KeyFile", _keyFile);
        }

        public void Dispose()
        {
            Cleanup();
        }

        [Fact]
        public void Add_keystrokes_gives_missing_callbacks_a_free_combination_and_keeps_a_backup()
        {
            var required = AllCallbacks.CallBackLists["4.38"];
            File.WriteAllLines(_keyFile, new[]
            {
                $"{required[0]} -1 0 0x02 7 0 0 1 \"taken: Shift Ctrl Alt 1\"",
                $"{required[1]} -1 0 0xFFFFFFFF 0 0 0 1 \"missing\"",
                "SimNotNeeded -1 0 0xFFFFFFFF 0 0 0 1 \"not needed by the plug-in\"",
            });
            // Turns on filter slot 0 and its checkbox, so the asserts below can check that the
            // added combination avoids KeyFileMerger.KeyFilters.
            ConfigFile.AddEntry("FilterKey_0", "2");
            ConfigFile.AddEntry("FilterKeyCb_0", "True");

            Assert.True(KeyFileMerger.Create(false));

            var lines = File.ReadAllLines(_keyFile).Select(l => new KeyFileLine(l)).ToList();
            Assert.Equal("0x02 7", lines[0].Key + " " + lines[0].ModKey);
            // The second line was the missing callback; after the merge it must carry a real
            // combination in place of 0xFFFFFFFF.
            var added = lines[1];
            Assert.False(added.IsEmpty);
            Assert.NotEqual("0x02", added.Key);
            Assert.NotEqual("0x03", added.Key);
            Assert.DoesNotContain(added.Key, KeyFileMerger.KeyFilters);
            Assert.True(lines[2].IsEmpty);
            // The backup keeps the file as it was before the merge, so the unset value of the
            // missing line is still there.
            Assert.Contains("0xFFFFFFFF", File.ReadAllText(Path.Combine(ConfigDir, "Merge_bck.key")));
        }

        [Fact]
        public void A_missing_key_file_is_reported_and_nothing_is_written()
        {
            Assert.False(KeyFileMerger.Create(false));
            Assert.False(File.Exists(Path.Combine(ConfigDir, "Merge_bck.key")));
        }
    }
}
