// Stand-in for Ookii.Dialogs.Wpf (not served here): the folder dialog members the plug-in calls,
// shown through the Windows Forms folder browser.
namespace Ookii.Dialogs.Wpf
{
    public class VistaFolderBrowserDialog
    {
        public string Description { get; set; } = "";
        public bool UseDescriptionForTitle { get; set; }
        public string SelectedPath { get; set; } = "";
        public bool ShowNewFolderButton { get; set; } = true;

        /// <summary>True when a folder was chosen; SelectedPath then holds it.</summary>
        public bool? ShowDialog()
        {
            using (var dlg = new System.Windows.Forms.FolderBrowserDialog())
            {
                dlg.Description = Description;
                dlg.SelectedPath = SelectedPath;
                dlg.ShowNewFolderButton = ShowNewFolderButton;
                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;
                SelectedPath = dlg.SelectedPath;
                return true;
            }
        }
    }
}
