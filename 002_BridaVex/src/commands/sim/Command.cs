namespace BridaVex.commands.sim
{
    /// <summary>
    /// Plain data holder; the parameterless constructor leaves every field null or false, so
    /// callers must set them.
    /// </summary>
    public class Command
    {

        public string Cmd;
        public bool IsCallBack;
        public string SayWhat;
        public string VaPhrase;
        public bool IsEnable;

        public Command() { }
        

    }
}
