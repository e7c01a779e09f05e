namespace BridaVex.commands.sim
{
    /// <summary>
    /// Plain data holder for a simulator command definition; the constructor copies every argument
    /// as given, with no defaults, validation or null checks.
    /// </summary>
    public class SimCmdStruct
    {
        public string Cmd;
        public string VaPrePhrase;
        public string EmptyOrStringList;
        public string VaPostPhrase;
        public bool IsCallback;
        public string SayWhat;
        public string Remark;

        public bool IsHidden;
        public string Category;

        public SimCmdStruct(string cmd, string vaPrePhrase, string emptyOrStringList, string vaPostPhrase, bool isCallback, string sayWhat, string remark
            ,bool isHidden, string category)
        {
            Cmd = cmd;
            VaPrePhrase = vaPrePhrase;
            // Kept as a string rather than a list; going by the name, it holds either an empty
            // value or a list encoded in text.
            EmptyOrStringList = emptyOrStringList;
            VaPostPhrase = vaPostPhrase;
            IsCallback = isCallback;
            SayWhat = sayWhat;
            Remark = remark;
            
            IsHidden = isHidden;
            Category = category;
        }
    }

}
