using BridaVex.setup.Forms;
using System;
using System.Windows.Forms;

namespace BridaVex.setup
{
    public class SendConfigurationForm
    {
        [STAThread]
        public static void Create()
        {
            // When a window titled "DraroNo ProfileFile" is already open it is brought forward, so
            // no second copy opens.
            if (!FormHelper.BringToFront("DraroNo ProfileFile"))
            {
                Application.EnableVisualStyles();

                ConfigurationForm TempForm = new ConfigurationForm();

                var TempPoint = new System.Drawing.Point(Screen.AllScreens[0].Bounds.X + 1000, 500); //paranoid redundant stuff aimed and getting the form to open at 1000x and 500y pixels.

                // Position comes from saved settings.
                TempForm.Location = Config.GenFormLocation("ConfigDefaultMonitor");
                // Modal, so Create returns only after the window closes.
                TempForm.ShowDialog();
            }
        }
    }
}
