using System;
using System.Net.Http;

namespace BridaVex.setup
{
    /// <summary>
    /// Reads the latest plug-in version (a plain version text) from the updateUrl setting.
    /// </summary>
    public static class UpdateChecker
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Says whether a newer version is out. When the address cannot be read it says so only
        /// when asked by hand; at start-up that is only written to the log file.
        /// </summary>
        public static void CheckForUpdate(bool manual)
        {
            Version latest;
            try
            {
                using (var client = new HttpClient { Timeout = Timeout })
                {
                    string text = client.GetStringAsync(ConfigFile.GetEntry("updateUrl")).GetAwaiter().GetResult();
                    latest = Version.Parse(text.Trim());
                }
            }
            catch (Exception ex)
            {
                WellaVo.Log("Update check failed: " + ex.Message);
                if (manual)
                {
                    WellaVo.WriteToVaLog("Could not check for updates: " + ex.Message, "red");
                    PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
                }
                return;
            }

            if (latest.CompareTo(Version.Parse(Globals.PluginVersion)) > 0)
            {
                WellaVo.WriteToVaLog($"A new version of the plugin is available: {latest} (this is {Globals.PluginVersion})", "orange");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Notify);
            }
            else
            {
                WellaVo.WriteToVaLog($"The plugin is up to date ({Globals.PluginVersion})", "green");
                if (manual)
                {
                    PluginSounds.PlayUiSound(PluginSounds.UiSound.Click);
                }
            }
        }
    }
}
