/*
 * Checks that a backup brings back the file's earlier text, and that the restore flag decides
 * whether the restored file is left read-only.
 */
using System.IO;
using BridaVex.setup;
using BridaVex.Tests.Common;
using Xunit;

namespace BridaVex.Tests.Core
{
    public class FileIoTests
    {
        [Fact]
        public void BackupIsRestoredReadOnlyAndCanBeRestoredAgain()
        {
            PluginEnv.Start();
            string file = Path.Combine(PluginEnv.DataDir, "Falcon BMS User.cfg");
            File.WriteAllText(file, "set g_bBriefHTML 1");

            FileIo.Backup(file);
            File.WriteAllText(file, "changed");
            FileIo.RestoreFile(file, true);

            Assert.Equal("set g_bBriefHTML 1", File.ReadAllText(file));
            Assert.True(new FileInfo(file).IsReadOnly);

            // The second backup is taken while the file is read-only, and restoring with false
            // clears that flag.
            FileIo.Backup(file);
            FileIo.RestoreFile(file, false);
            Assert.False(new FileInfo(file).IsReadOnly);
        }
    }
}
