using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BridaVex.setup;
using VoiceAttackHost;

namespace BridaVex.Tests.Common
{
    /// <summary>
    /// The plug-in's environment for a test: a host proxy set as Globals.vaProxy, an Apps folder
    /// holding the plug-in's Data folder, USERPROFILE, and the speech and audio stand-ins' record files.
    /// </summary>
    public static class PluginEnv
    {
        static PluginEnv()
        {
            // Speech that a job does not wait for runs on the thread pool; with no sound device some
            // workers stay blocked in playback, so the pool must not wait to add threads.
            System.Threading.ThreadPool.SetMinThreads(200, 200);
        }

        /// <summary>
        /// One Apps folder for the whole run: ConfigFile and WellaVo fix their paths when first used.
        /// </summary>
        public static readonly string AppsDir = Path.Combine(Path.GetTempPath(),
            "bridavex-tests-" + Process.GetCurrentProcess().Id, "Apps");

        public static string PluginDir => Path.Combine(AppsDir, Globals.PluginName);
        public static string DataDir => Path.Combine(PluginDir, "Data");
        public static string ConfigJson => Path.Combine(DataDir, "config.json");
        public static string SpeechRecord => Path.Combine(AppsDir, "speech.txt");
        public static string AudioRecord => Path.Combine(AppsDir, "audio.txt");

        /// <summary>
        /// A fresh proxy, an empty session state, and the Data folder as the build ships it (so
        /// no config.json) unless keepData is set.
        /// </summary>
        public static VaProxy Start(bool keepData = false)
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("USERPROFILE")))
            {
                string home = Path.Combine(Path.GetTempPath(), "bridavex-tests-" + Process.GetCurrentProcess().Id, "home");
                Directory.CreateDirectory(home);
                Environment.SetEnvironmentVariable("USERPROFILE", home);
            }
            Environment.SetEnvironmentVariable("BRIDAVEX_SPEECH_RECORD", SpeechRecord);
            File.Delete(SpeechRecord);
            Environment.SetEnvironmentVariable("BRIDAVEX_AUDIO_RECORD", AudioRecord);
            File.Delete(AudioRecord);

            if (!keepData)
            {
                if (Directory.Exists(DataDir))
                {
                    Directory.Delete(DataDir, true);
                }
                CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), DataDir);
            }
            Directory.CreateDirectory(DataDir);

            var proxy = new VaProxy { AppsDir = AppsDir };
            Globals.vaProxy = proxy;
            Globals.SessionState.Clear();
            return proxy;
        }

        /// <summary>
        /// One command as the host gives it (VaProxy.SetCommand): the Context and the spoken
        /// segments, then VA_Invoke1.
        /// </summary>
        public static void Invoke(VaProxy proxy, string context, params string[] segments)
        {
            proxy.SetCommand(context, segments.ToList());
            VoiceAttackPlugin.VA_Invoke1(proxy);
        }

        /// <summary>
        /// The texts spoken through the speech stand-in since Start.
        /// </summary>
        public static string[] Spoken()
        {
            return File.Exists(SpeechRecord) ? File.ReadAllLines(SpeechRecord) : new string[0];
        }

        private static void CopyFolder(string from, string to)
        {
            if (!Directory.Exists(from))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }
    }
}
