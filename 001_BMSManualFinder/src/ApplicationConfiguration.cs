/*
 * Turns on visual styles and GDI-based default text rendering, which must happen before the first
 * window is created.
 */
using System.Windows.Forms;

namespace BMSManualFinder.Properties
{
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
