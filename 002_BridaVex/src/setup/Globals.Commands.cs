using System.Collections.Generic;
using BridaVex.commands.MFD;
using BridaVex.commands.radio;
using BridaVex.commands.sim;
using BridaVex.Forms.WPF;

namespace BridaVex.setup
{
    public static partial class Globals
    {
        public static Dictionary<string, RadioCommand> CommCommands = new Dictionary<string, RadioCommand>();
        public static Dictionary<string, SimCmd> SimCommands = new Dictionary<string, SimCmd>();
        public static Dictionary<string, IcpCmd> IcpCommands = new Dictionary<string, IcpCmd>();
        public static Dictionary<string, List<OsbButton>> MfdStates = new Dictionary<string, List<OsbButton>>();

        // Mono cannot load a class with a field of a WPF type: the window is kept as object.
        static object _configurationwindow;
        public static ConfigFormWpf configurationwindow
        {
            get => (ConfigFormWpf)_configurationwindow;
            set => _configurationwindow = value;
        }
    }
}
