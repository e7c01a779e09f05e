// Stand-in for the outside browser-discovery library (not served here).
// It finds no installed browsers: the program then uses the browsers named in Config/Browser.cfg.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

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
            return Task.FromResult(new ReadOnlyCollection<Browser>(new List<Browser>()));
        }
    }
}
