using Ookii.Dialogs.Wpf;
using System.IO;
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;
using BridaVex.Forms.WPF;
using BridaVex.setup;

namespace BridaVex.commands.other
{
    public class VlcInstallerWpf
    {
        private static readonly string InstallFolder =
            $@"{Globals.vaProxy.AppsDir}\{Globals.PluginName}";

        /// <summary>
        /// Same path as InstallFolder.
        /// </summary>
        private static readonly string pluginFolder =
            InstallFolder;

        private static readonly string DownloadUrl =
            "https://downloads.example/DraroNo/files/libvlc.zip";

        private static readonly string TempZipPath =
            System.IO.Path.Combine(System.IO.Path.GetTempPath(), "libvlc.zip");

        public static void InstallVlc(Window parentWindow)
        {
            // The presence of the libvlc subfolder is the only check for an existing install; any
            // leftover folder triggers the reinstall prompt.
            if (Directory.Exists(InstallFolder + "/libvlc"))
            {
                var result = WpfMessageBox.Show(
                    "It appears VLCPlayer for DraroNo is already installed. Do you want to reinstall?",
                    "Reinstall VLC",
                    WpfMessageBox.MessageBoxButtons.YesNo,
                    WpfMessageBox.MessageBoxIcon.Question);

                if (result != WpfMessageBox.DialogResult.Yes)
                    return;
            }

            // The archive goes to a fixed temp path, so repeated runs reuse the same file name,
            // and it is unpacked into the add-on folder.
            var progressWindow = new BridaVex.Forms.WPF.ProgressWindow(
                DownloadUrl, TempZipPath, pluginFolder)
            {
                Owner = parentWindow
            };

            // ShowDialog blocks until the progress window closes, keeping the parent window
            // inactive during the download.
            progressWindow.ShowDialog();
        }
    }
}
