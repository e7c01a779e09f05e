// Stand-in for the VoiceAttack host program. It loads BridaVex.dll from {AppsDir}\{plug-in
// folder}, calls VA_Init1, then VA_Invoke1 once per command given, then VA_Exit1, and prints each
// log line with its colour and each variable the plug-in sets.
// Usage: VoiceAttackHost <AppsDir> [Context[=spoken phrase, segments split by '|']]...
// "VA_StopCommand[=ms]" calls VA_StopCommand that many milliseconds (default 1000) into the next
// command, as the host does when the user stops commands while one runs. A phrase that fits a
// wildcard entry ('*') of the phrases the plug-in set under the Context's name runs that entry
// (VaProxy.cs, CommandProxy.Set).
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace VoiceAttackHost
{
    public static class Program
    {
        public const string PluginFolder = "DraroNo BMS F16";

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: VoiceAttackHost <AppsDir> [Context[=phrase|segment|...]]...");
                return 2;
            }

            var proxy = new VaProxy { AppsDir = Path.GetFullPath(args[0]), Output = Console.WriteLine };
            // The plug-in's own libraries are found in its folder, whatever version a reference names.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string file = Path.Combine(proxy.AppsDir, PluginFolder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            var plugin = Assembly.LoadFrom(Path.Combine(proxy.AppsDir, PluginFolder, "BridaVex.dll"))
                .GetType("BridaVex.VoiceAttackPlugin", true);

            Console.WriteLine(plugin.GetMethod("VA_DisplayName").Invoke(null, null));
            plugin.GetMethod("VA_Init1").Invoke(null, new object[] { proxy });
            foreach (string command in args.Skip(1))
            {
                string[] parts = command.Split(new[] { '=' }, 2);
                if (parts[0] == "VA_StopCommand")
                {
                    int delay = parts.Length > 1 ? int.Parse(parts[1]) : 1000;
                    Console.WriteLine($"> VA_StopCommand in {delay} ms");
                    System.Threading.Tasks.Task.Delay(delay).ContinueWith(_ =>
                    {
                        Console.WriteLine("> VA_StopCommand");
                        plugin.GetMethod("VA_StopCommand").Invoke(null, null);
                    });
                    continue;
                }
                proxy.SetCommand(parts[0], parts.Length > 1 ? parts[1].Split('|').ToList() : new System.Collections.Generic.List<string>());
                Console.WriteLine($"> {proxy.Context} {proxy.Command.Phrase}");
                plugin.GetMethod("VA_Invoke1").Invoke(null, new object[] { proxy });
            }
            plugin.GetMethod("VA_Exit1").Invoke(null, new object[] { proxy });
            return 0;
        }
    }
}
