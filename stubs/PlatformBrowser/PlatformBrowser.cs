// Stand-in for the outside browser-discovery library (not served here).
// It lists the browsers registered under SOFTWARE\Clients\StartMenuInternet (machine, then user);
// with none registered (as under Mono) the program uses the browsers named in Config/Browser.cfg.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace BMSManualFinder
{
    internal enum EBrowserSource
    {
        Registry,
        Custom
    }

    internal static class PlatformBrowser
    {
        public static Task<ReadOnlyCollection<Browser>> GetInstalledBrowsers()
        {
            var found = new List<Browser>();
            foreach (RegistryKey hive in new[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                using (RegistryKey clients = hive.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet"))
                {
                    foreach (string keyName in clients?.GetSubKeyNames() ?? new string[0])
                    {
                        using (RegistryKey key = clients.OpenSubKey(keyName))
                        using (RegistryKey command = key?.OpenSubKey(@"shell\open\command"))
                        {
                            string exe = command?.GetValue(null)?.ToString().Trim('"');
                            if (!string.IsNullOrEmpty(exe))
                            {
                                found.Add(new Browser { KeyName = keyName, Name = key.GetValue(null)?.ToString() ?? keyName, ExecutablePath = exe, Source = EBrowserSource.Registry });
                            }
                        }
                    }
                }
            }
            return Task.FromResult(new ReadOnlyCollection<Browser>(found));
        }
    }
}
