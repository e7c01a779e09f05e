using BridaVex.setup;

namespace BridaVex.Forms.WPF
{
    /// <summary>
    /// Starts the shared-memory viewer program that ships in the plug-in folder, as the Windows
    /// Forms settings window does.
    /// </summary>
    public static class SendSharedMemoryViewer
    {
        public static void Create()
        {
            Misc.StartProcess($"{Globals.vaProxy.AppsDir}\\{Globals.PluginName}\\F4SharedMemViewer.exe");
        }
    }
}
