using System;
using System.Collections.Generic;
using System.Linq;
using BridaVex.setup;

namespace BridaVex.commands.sim
{
    public class IcpCmd
    {

        public string Cmd;          //The command to execute
        public string VaPrefix;     //The start of the phrase
        public string SayWhat;      //The end of the phrase, here for troubleshooting purposes
        public string PrePhrase;
        public List<string> PostPhrases;
        public string VaPhrase;
        public bool IsEnable;


        public IcpCmd(string cmd, string vaPrefix, string prePhrase, List<string>postPhrases, string sayWhat="", string vaPhrase="")
        {

            Cmd = cmd;
            
            VaPrefix = vaPrefix;
            PostPhrases = postPhrases;
            PrePhrase = prePhrase;
            SayWhat = sayWhat;
            
            VaPhrase = vaPhrase;
            // A command stays enabled unless filtering is on and its cmd is in the user's disabled
            // list; with FilterUserCommands false every command is enabled.
            IsEnable = !Globals.UserDisabledCommands.Contains(cmd) || !Globals.FilterUserCommands;
            // Only disabled commands are logged, so the log lists what the user filter removed.
            if (IsEnable == false) Debug.Print($"Disabling {cmd}", 1, "purple");


        }

    }

}
