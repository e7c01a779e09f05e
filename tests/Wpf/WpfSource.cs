/*
 * Walks up from the test binaries' folder to the first one holding "002_BridaVex", then returns
 * each simple binding path in the named WPF XAML, in document order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace BridaVex.Tests.Wpf
{
    /// <summary>Reads the binding paths of a window's XAML from the plug-in's source folder.</summary>
    internal static class WpfSource
    {
        public static List<string> BindingPaths(string xamlName)
        {
            var dir = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "002_BridaVex")))
                dir = dir.Parent;
            string xaml = File.ReadAllText(Path.Combine(dir.FullName, "002_BridaVex", "src", "Forms", "WPF", xamlName));
            // Only the exact form Binding="{Binding Tcn}" matches, giving "Tcn"; dotted paths or
            // converters don't match, and repeated paths stay.
            return Regex.Matches(xaml, @"Binding=""\{Binding (\w+)\}""").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }
    }
}
