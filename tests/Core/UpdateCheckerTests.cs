using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using BridaVex.setup;
using BridaVex.Tests.Common;
using Xunit;

namespace BridaVex.Tests.Core
{
    public class UpdateCheckerTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void ReportsANewerVersionServedOnThisMachine()
        {
            var proxy = PluginEnv.Start();
            string prefix = $"http://127.0.0.1:{FreePort()}/";
            ConfigFile.AddEntry("updateUrl", prefix + "version.txt");
            using (var server = new HttpListener())
            {
                server.Prefixes.Add(prefix);
                server.Start();
                var serve = Task.Run(() =>
                {
                    var context = server.GetContext();
                    byte[] body = Encoding.ASCII.GetBytes("99.1.0\n");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });

                UpdateChecker.CheckForUpdate(true);
                serve.Wait(System.TimeSpan.FromSeconds(30));
            }

            Assert.Contains(proxy.LogLines, l => l.Message.Contains("new version") && l.Message.Contains("99.1.0"));
        }

        [Fact]
        public void SaysWhenNothingAnswersOnlyWhenAskedByHand()
        {
            var proxy = PluginEnv.Start();
            ConfigFile.AddEntry("updateUrl", $"http://127.0.0.1:{FreePort()}/version.txt");

            UpdateChecker.CheckForUpdate(false);
            Assert.Empty(proxy.LogLines);

            UpdateChecker.CheckForUpdate(true);
            Assert.Equal("red", proxy.LogLines.Single().Color);
            Assert.StartsWith("Could not check for updates", proxy.LogLines.Single().Message);
        }
    }
}
