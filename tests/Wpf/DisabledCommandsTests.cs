using System.IO;
using BridaVex.setup;
using BridaVex.Tests.Common;
using Xunit;

namespace BridaVex.Tests.Wpf
{
    public class DisabledCommandsTests
    {
        /// <summary>
        /// The commands unticked in the phrase window are saved to Data\disabledCmd.json; the
        /// plug-in's list comes from that file, and is empty once the file is gone.
        /// </summary>
        [Fact]
        public void ListComesFromThePhraseWindowFile()
        {
            PluginEnv.Start();
            string file = Path.Combine(PluginEnv.DataDir, "disabledCmd.json");
            File.WriteAllText(file, "[\n  \"IcpCom1\",\n  \"SimLandingLights\"\n]");
            try
            {
                Globals.UserDisabledCommands = null;
                Assert.Equal(new[] { "IcpCom1", "SimLandingLights" }, Globals.UserDisabledCommands);

                File.Delete(file);
                Globals.UserDisabledCommands = null;
                Assert.Empty(Globals.UserDisabledCommands);
            }
            finally
            {
                File.Delete(file);
                Globals.UserDisabledCommands = null;
            }
        }
    }
}
