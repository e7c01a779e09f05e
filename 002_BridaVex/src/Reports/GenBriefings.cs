using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BridaVex.Reports.Templates;
using BridaVex.setup;
using static BridaVex.setup.ConfigFile;
using static BridaVex.setup.Globals;

namespace BridaVex.Reports
{
    /// <summary>Fills the embedded briefing templates and writes them as <c>.html</c> files into a folder
    /// under the plugin's misc folder, clearing that folder's previous contents first.</summary>
    public class GenBriefings
    {
        private const string ResourceNamePrefix = "BridaVex.Resources.";

        /// <summary>Resource stem -> builder + token-format map.</summary>
        private static readonly (string Stem, Func<(Dictionary<string, object>, Dictionary<string, string>)> Build, Dictionary<string, TokenFormat> TokenFormats)[] Templates =
        {
            ("Briefing_1", Briefing_1.Build, Briefing_1_TokenFormatMap.Map),
        };

        public static void GenerateBriefing()
        {
            // Embedded templates are looked up in the assembly that holds TemplateInspector.
            Assembly asm = typeof(TemplateInspector).Assembly;
            // The setting only picks the folder; the output file names are the same either way.
            string folderName = IsTrue("OK_UseSingleTab") ? "DraroNo" : "Briefing";
            string outputFolder = Path.Combine(PluginMiscFolder, folderName);

            if (Directory.Exists(outputFolder))
            {
                foreach (string file in Directory.GetFiles(outputFolder))
                {
                    // A file or directory that cannot be deleted aborts the whole run. Items
                    // already deleted stay gone and no briefing is written.
                    try { File.Delete(file); }
                    catch (IOException) { vaProxy.WriteToLog($"Unable to delete file {file}. It may be open.", "orange"); PluginSounds.PlayUiSound(PluginSounds.UiSound.Error); return; }
                    catch (UnauthorizedAccessException) { vaProxy.WriteToLog($"Access denied deleting file {file}.", "orange"); PluginSounds.PlayUiSound(PluginSounds.UiSound.Error); return; }
                }

                foreach (string dir in Directory.GetDirectories(outputFolder))
                {
                    try { Directory.Delete(dir, true); }
                    catch (IOException) { vaProxy.WriteToLog($"Unable to delete directory {dir}. It may be in use.", "orange"); PluginSounds.PlayUiSound(PluginSounds.UiSound.Error); return; }
                    catch (UnauthorizedAccessException) { vaProxy.WriteToLog($"Access denied deleting directory {dir}.", "orange"); PluginSounds.PlayUiSound(PluginSounds.UiSound.Error); return; }
                }
            }

            ReportExporter exporter = new ReportExporter();
            foreach (var t in Templates)
            {
                (Dictionary<string, object> values, Dictionary<string, string> notes) = t.Build();
                string outputPath = Path.Combine(outputFolder, "DraroNo_Briefing_" + t.Stem + ".html");
                // Templates are read from embedded resources named by ResourceNamePrefix plus the
                // stem. The stream is disposed after each export, while one exporter serves all
                // templates.
                using (Stream rtf = TemplateInspector.GetResourceStream(asm, ResourceNamePrefix, t.Stem))
                    exporter.ExportHtml(rtf, outputPath, values, t.TokenFormats, notes);
            }
        }
    }
}
