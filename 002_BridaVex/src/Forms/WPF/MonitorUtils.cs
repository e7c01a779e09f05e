using System.Linq;
using System.Windows;

namespace BridaVex.Forms.WPF
{
    /// <summary>
    /// A saved window position: offsets from the top-left corner of the named monitor.
    /// </summary>
    public class PluginSettings
    {
        public string MonitorDeviceName { get; set; }
        public double WindowLeft { get; set; }
        public double WindowTop { get; set; }
    }

    public static class MonitorUtils
    {
        /// <summary>
        /// Desktop bounds of the monitor with this device name, or null when none is connected.
        /// </summary>
        public static Rect? GetMonitorBoundsByDeviceName(string deviceName)
        {
            var screen = System.Windows.Forms.Screen.AllScreens.FirstOrDefault(s => s.DeviceName == deviceName);
            if (screen == null)
                return null;
            var b = screen.Bounds;
            return new Rect(b.Left, b.Top, b.Width, b.Height);
        }
    }
}
