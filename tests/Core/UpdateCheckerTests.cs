/*
 * Drives the update check against a local HTTP endpoint on a free loopback port, set as the
 * updateUrl entry. The outcome is read from the lines the plug-in logs on the host proxy.
 */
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
            // Port 0 lets the system pick a free port. The listener is stopped at once so
            // HttpListener can take the same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void ReportsANewerVersionServedOnThisMachine()
        {
            // Asked from a thread of its own: windows made by earlier tests leave state on the test thread.
            var proxy = PluginEnv.Start();
            string prefix = $"http://127.0.0.1:{FreePort()}/";
            ConfigFile.AddEntry("updateUrl", prefix + "version.txt");
            using (var server = new HttpListener())
            {
                server.Prefixes.Add(prefix);
                server.Start();
                // Served from its own thread; the check is asked again when a busy test process lets
                // the plug-in's 5 s timeout pass first.
                var serve = new System.Threading.Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            // GetContext blocks until a request comes. Closing the listener at the
                            // end of the using block makes it throw, which ends the loop and the
                            // thread.
                            var context = server.GetContext();
                            byte[] body = Encoding.ASCII.GetBytes("99.1.0\n");
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.Close();
                        }
                    }
                    catch (System.Exception)
                    {
                        // the listener is closed
                    }
                }) { IsBackground = true };
                // The thread is a background thread, so it cannot hold the test process open.
                serve.Start();

                // At most three checks run, stopping as soon as a log line mentions a new version.
                for (int i = 0; i < 3 && !proxy.LogLines.Any(l => l.Message.Contains("new version")); i++)
                {
                    var check = new System.Threading.Thread(() => UpdateChecker.CheckForUpdate(true));
                    check.Start();
                    check.Join();
                }
            }

            // The reported line must name the version text the server sent.
            Assert.Contains(proxy.LogLines, l => l.Message.Contains("new version") && l.Message.Contains("99.1.0"));
        }

        [Fact]
        public void SaysWhenNothingAnswersOnlyWhenAskedByHand()
        {
            var proxy = PluginEnv.Start();
            // Nothing listens on this port, so the request fails.
            ConfigFile.AddEntry("updateUrl", $"http://127.0.0.1:{FreePort()}/version.txt");

            // A check with false stays silent when it fails.
            UpdateChecker.CheckForUpdate(false);
            Assert.Empty(proxy.LogLines);

            UpdateChecker.CheckForUpdate(true);
            // Asked by hand, exactly one red line is logged; Single throws if there are none or
            // more than one.
            Assert.Equal("red", proxy.LogLines.Single().Color);
            Assert.StartsWith("Could not check for updates", proxy.LogLines.Single().Message);
        }
    }
}
