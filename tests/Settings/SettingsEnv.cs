/*
 * Sets up the world each settings test runs in. It builds a config folder with key files, a user
 * config and a pilot file, points the plug-in's globals and session state at that folder, and
 * writes registry values under the local-machine key. Setup starts the plug-in environment first
 * and deletes any earlier folder, so every test begins with the same files. Cleanup only resets
 * the licence and registration flags. Show opens the configuration form modally and runs the
 * test's steps from a timer on the same message loop, then rethrows any failure once the form
 * returns. Get and Call reach the controls and methods of the form that is open.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using BridaVex.setup;
using BridaVex.setup.Forms;
using BridaVex.Tests.Common;
using Microsoft.Win32;
using VoiceAttackHost;

namespace BridaVex.Tests.Settings
{
    /// <summary>
    /// The environment the settings form opens in: the plug-in's (PluginEnv), a simulator folder
    /// with key files and its user config files, and the registry values the form reads.
    /// </summary>
    public static class SettingsEnv
    {
        public static string FalconDir => Path.Combine(Path.GetDirectoryName(PluginEnv.AppsDir), "Falcon BMS 4.38");
        public static string ConfigDir => Path.Combine(FalconDir, "User", "Config");
        public static string UserCfg => Path.Combine(ConfigDir, "Falcon BMS User.cfg");

        /// <summary>
        /// Overwritten by each Setup with a new proxy from PluginEnv.Start.
        /// </summary>
        public static VaProxy Proxy;

        public static void Setup()
        {
            Proxy = PluginEnv.Start();
            // Deleted recursively, so key or config files from a previous test cannot leak into
            // this one.
            if (Directory.Exists(FalconDir)) Directory.Delete(FalconDir, true);
            Directory.CreateDirectory(ConfigDir);
            File.WriteAllText(Path.Combine(ConfigDir, "BMS - Auto.key"), "SimDoNothing -1 0 0XFFFFFFFF 0 0 0 -1 \"Nothing\"\n");
            File.WriteAllText(Path.Combine(ConfigDir, "BMS - Full.key"), "SimDoNothing -1 0 0XFFFFFFFF 0 0 0 -1 \"Nothing\"\n");
            File.WriteAllText(UserCfg, "// user config\nset g_nMessageScrollTime 15 // old\nset g_bBriefHTML 0 // \n");
            File.WriteAllText(Path.Combine(ConfigDir, "Viper.pop"), "pilot");

            Globals.BmsVersion = "4.38";
            Globals.LicenseType = Licensing.LicenseType.Normal;
            Globals.IsDraroNoBmsRegistered = false;
            Globals.FalconDir = FalconDir;
            // Ends with a separator, so code that appends a file name straight to it gets a path
            // inside ConfigDir.
            Globals.FalconKeyDir = ConfigDir + Path.DirectorySeparatorChar;
            Globals.CommandsRead = 0;
            Globals.MinCommandsToRead = 0;
            Globals.SessionState["DraroNo_Version"] = "1.0.0";
            Globals.SessionState["DraroNo_Theater"] = "Korea KTO";
            Globals.SessionState["FalconDir"] = FalconDir;
            Globals.SessionState["FalconKeyDir"] = Globals.FalconKeyDir;

            using (var sims = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\WOW6432Node\Benchmark Sims\Falcon BMS 4.38"))
            {
                sims.SetValue("baseDir", FalconDir);
                sims.SetValue("PilotCallsign", Padded("Viper"), RegistryValueKind.Binary);
                sims.SetValue("PilotName", Padded("Joe Pilot"), RegistryValueKind.Binary);
            }
        }

        public static void Cleanup()
        {
            Globals.LicenseType = Licensing.LicenseType.Normal;
            Globals.IsDraroNoBmsRegistered = false;
        }

        /// <summary>
        /// Puts the UTF-8 bytes of the text in a zero-filled 12-byte buffer; "Viper" gives 5 bytes
        /// followed by 7 zeros. Text longer than 12 bytes makes CopyTo throw.
        /// </summary>
        private static byte[] Padded(string text)
        {
            var bytes = new byte[12];
            Encoding.UTF8.GetBytes(text).CopyTo(bytes, 0);
            return bytes;
        }

        /// <summary>
        /// Opens the form through SendConfigurationForm.Create (modal: Close only hides it, so
        /// ApplyClose can read the controls after closing) and runs the test's steps once it shows.
        /// </summary>
        public static void Show(Action<ConfigurationForm> steps)
        {
            Exception failure = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Polls because SendConfigurationForm.Create blocks in the form's modal loop;
                    // the timer's ticks still run on this thread inside that loop.
                    var form = Application.OpenForms.OfType<ConfigurationForm>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    // Stopped before the steps run, so steps that pump messages cannot re-enter
                    // this handler on a later tick.
                    timer.Stop();
                    try
                    {
                        steps(form);
                    }
                    catch (Exception ex)
                    {
                        // Kept instead of thrown, because an exception raised in a tick would
                        // leave through the form's message loop rather than through the test.
                        failure = ex;
                    }
                    // Closed even after a failure, so Create returns and the test does not hang.
                    form.Close();
                };
                timer.Start();
                SendConfigurationForm.Create();
            }
            // Rethrowing through ExceptionDispatchInfo keeps the stack trace from inside the
            // steps.
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>
        /// Searches all nested controls; if no control has that name, indexing the empty result
        /// throws.
        /// </summary>
        public static T Get<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        public static object Call(Form form, string method, params object[] args)
        {
            // Public and non-public instance methods are both found, so tests can call the form's
            // private handlers directly.
            var m = typeof(ConfigurationForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return m.Invoke(form, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                // Never reached after the rethrow above; the language requires every path of the
                // catch block to end in a throw or return.
                throw;
            }
        }
    }
}
