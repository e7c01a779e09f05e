using BridaVex.setup;

namespace BridaVex.commands.sim
{
    /// <summary>
    /// One simulator command entry; IsEnable is fixed at construction from the global filter
    /// settings, so later changes to those settings do not affect existing instances.
    /// </summary>
    public class SimCmd
    {
        public string Cmd;
        public bool IsCallBack;
        public string SayWhat;
        public string VaPhrase;
        public bool IsEnable;
        public string PrePhrase;
        public string MidPhrase;
        public string PostPhrase;

        public SimCmd(string cmd, string sayWhat = "", bool isCallBack = true, string vaPhrase = "",
            string prePhrase = "", string midPhrase = "", string postPhrase = "")
        {
            Cmd = cmd;
            IsCallBack = isCallBack;
            SayWhat = sayWhat;
            VaPhrase = vaPhrase;
            
            // A command is disabled only when filtering is on and its Cmd appears in the user's
            // disabled list; with filtering off everything stays enabled.
            IsEnable = !Globals.UserDisabledCommands.Contains(cmd) || !Globals.FilterUserCommands;
            if (!IsEnable)
            { 
               Debug.Print($"Disabling {cmd}", 1, "purple");
            }
            
            PrePhrase = prePhrase;
            MidPhrase = midPhrase;
            PostPhrase = postPhrase;
        }
    }
}
