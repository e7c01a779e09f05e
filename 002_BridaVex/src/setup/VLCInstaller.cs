using System.IO;
using System.Windows.Forms;
using BridaVex.commands.other;

namespace BridaVex.setup
{
    /// <summary>
    /// The settings form's side of the player install: the player library is unpacked into the
    /// plug-in folder's libvlc subfolder (as VlcInstallerWpf does for the WPF form).
    /// </summary>
    public static class VLCInstaller
    {
        private const string DownloadUrl = "https://downloads.example/DraroNo/files/libvlc.zip";

        private static string InstallFolder => $@"{Globals.vaProxy.AppsDir}\{Globals.PluginName}";

        public static bool CheckIfIsInstalled()
        {
            return Directory.Exists(InstallFolder + "/libvlc");
        }

        public static void InstallVLC(Form owner)
        {
            if (CheckIfIsInstalled() &&
                MessageBox.Show(owner, "It appears VLCPlayer for DraroNo is already installed. Do you want to reinstall?",
                    "Reinstall VLC", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            var tempZip = Path.Combine(Path.GetTempPath(), "libvlc.zip");
            using (var progress = new ProgressForm(DownloadUrl, tempZip, InstallFolder))
            {
                progress.ShowDialog(owner);
            }
        }
    }
}
