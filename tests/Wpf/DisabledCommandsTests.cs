using System.Dynamic;
using System.IO;
using BridaVex.setup;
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
            string apps = Path.Combine(Path.GetTempPath(), "wpfDisabledCmd");
            string data = Path.Combine(apps, Globals.PluginName, "Data");
            Directory.CreateDirectory(data);
            string file = Path.Combine(data, "disabledCmd.json");
            File.WriteAllText(file, "[\n  \"IcpCom1\",\n  \"SimLandingLights\"\n]");
            dynamic proxy = new ExpandoObject();
            proxy.AppsDir = apps;
            var oldProxy = Globals.vaProxy;
            Globals.vaProxy = proxy;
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
                Globals.vaProxy = oldProxy;
                Globals.UserDisabledCommands = null;
                Directory.Delete(apps, true);
            }
        }
    }
}
