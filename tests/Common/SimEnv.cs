using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;

namespace BridaVex.Tests.Common
{
    /// <summary>
    /// The simulator environment for a test: a temporary copy of the install-folder stand-in
    /// (stubs/FalconBMS) named by the registry value baseDir in Mono's registry, the flight data the
    /// shared-memory stand-in reads, the record file of the native stand-ins (key events, window focus,
    /// kneeboard commands) and, on demand, a running process named "Falcon BMS". Dispose undoes it all.
    /// </summary>
    public sealed class SimEnv : IDisposable
    {
        public const string RecordVariable = "BRIDAVEX_RECORD";
        public const string FlightDataVariable = "BRIDAVEX_FLIGHTDATA";

        public readonly string Version;
        public readonly string FalconDir;
        public readonly string RecordFile;
        private readonly string _root;
        private Process _falcon;

        public static string RepoDir
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (dir != null && !File.Exists(Path.Combine(dir.FullName, "BridaVex.sln"))) dir = dir.Parent;
                return dir?.FullName ?? throw new DirectoryNotFoundException("BridaVex.sln not found above the test folder");
            }
        }

        public string RegistryKey => @"SOFTWARE\WOW6432Node\Benchmark Sims\Falcon BMS " + Version;
        public string KeyFile => Path.Combine(FalconDir, "User", "Config", "BMS - Full.key");
        public string FlightDataFile => Path.Combine(FalconDir, "FlightData.json");

        /// <param name="inCockpit">false: no flight data (the simulator's shared memory is absent)</param>
        public SimEnv(bool inCockpit = true, string version = "4.38")
        {
            Version = version;
            _root = Path.Combine(Path.GetTempPath(), "bridavex-sim-" + Guid.NewGuid().ToString("N"));
            FalconDir = Path.Combine(_root, "Falcon BMS " + version);
            CopyDir(Path.Combine(RepoDir, "stubs", "FalconBMS"), FalconDir);
            RecordFile = Path.Combine(_root, "record.txt");
            File.WriteAllText(RecordFile, "");
            // the terrain reader lower-cases its whole path: baseDir names the copy through a lower-case link
            string baseDir = Path.Combine(_root, "falconbms");
            Process.Start("ln", $"-s \"{FalconDir}\" \"{baseDir}\"").WaitForExit();
            using (var key = Registry.LocalMachine.CreateSubKey(RegistryKey))
            {
                key.SetValue("baseDir", baseDir);
            }
            Environment.SetEnvironmentVariable(RecordVariable, RecordFile);
            Environment.SetEnvironmentVariable(FlightDataVariable, inCockpit ? FlightDataFile : null);
        }

        /// <summary>Starts the process named "Falcon BMS" (stubs/native/bin, built by tests/run.sh).</summary>
        public void StartFalcon()
        {
            if (_falcon != null) return;
            // it ends by itself after 10 minutes should a test run be cut short
            _falcon = Process.Start(new ProcessStartInfo(Path.Combine(RepoDir, "stubs", "native", "bin", "Falcon BMS"), "600")
            {
                UseShellExecute = false,
                WorkingDirectory = FalconDir
            });
            // the process list shows the new name once the program has been loaded
            for (int i = 0; i < 50 && Process.GetProcessesByName("Falcon BMS").Length == 0; i++) System.Threading.Thread.Sleep(20);
        }

        public void StopFalcon()
        {
            if (_falcon == null) return;
            if (!_falcon.HasExited) _falcon.Kill();
            _falcon.WaitForExit();
            _falcon.Dispose();
            _falcon = null;
        }

        /// <summary>Changes the flight data the shared-memory stand-in returns.</summary>
        public void EditFlightData(Action<JObject> edit)
        {
            var json = JObject.Parse(File.ReadAllText(FlightDataFile));
            edit(json);
            File.WriteAllText(FlightDataFile, json.ToString());
        }

        /// <summary>The record lines of one kind ("key", "front", "kneeboard"), without the kind word.</summary>
        public List<string> Record(string kind)
        {
            return File.ReadAllLines(RecordFile)
                .Where(line => line.StartsWith(kind + " "))
                .Select(line => line.Substring(kind.Length + 1))
                .ToList();
        }

        public void ClearRecord()
        {
            File.WriteAllText(RecordFile, "");
        }

        /// <summary>cp -a keeps the folder's symbolic links (other spellings of folder names) as links.</summary>
        private static void CopyDir(string from, string to)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            using (var cp = Process.Start(new ProcessStartInfo("cp", $"-a \"{from}\" \"{to}\"") { UseShellExecute = false }))
            {
                cp.WaitForExit();
                if (cp.ExitCode != 0) throw new IOException($"cp -a {from} {to} failed");
            }
        }

        public void Dispose()
        {
            StopFalcon();
            Environment.SetEnvironmentVariable(RecordVariable, null);
            Environment.SetEnvironmentVariable(FlightDataVariable, null);
            Registry.LocalMachine.DeleteSubKeyTree(RegistryKey, false);
            try
            {
                Directory.Delete(_root, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
