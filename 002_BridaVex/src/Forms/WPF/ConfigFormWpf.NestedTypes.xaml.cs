using BridaVex.setup;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;
using Visibility = System.Windows.Visibility;
using Window = System.Windows.Window;

namespace BridaVex.Forms.WPF
{
    public partial class ConfigFormWpf : Window
    {
        public class GroundThreatTypeItem
        {
            public string Name { get; set; }
            public bool IsSelected { get; set; }
            public bool CanEdit { get; set; } = true;
        }
        
        public class TheaterCountryItem
        {
            public string Name { get; set; }
            public bool IsSelected { get; set; }
        }

        public static class ClipboardHelper
        {
            /// <summary>
            /// Makes up to retryCount attempts, waiting retryDelayMs after each busy failure. A
            /// count of zero or less makes no attempt. If every attempt fails, it returns without
            /// error and the clipboard stays unchanged.
            /// </summary>
            public static void SafeSetClipboard(string text, int retryCount = 3, int retryDelayMs = 100)
            {
                for (int i = 0; i < retryCount; i++)
                {
                    try
                    {
                        // Only a COMException counts as busy and is retried. Any other exception
                        // goes to the caller.
                        System.Windows.Clipboard.SetText(text);
                        break; // Success, exit loop
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                        // Clipboard is busy, wait and try again
                        System.Threading.Thread.Sleep(retryDelayMs);
                    }
                }
            }
        }
    }
}
