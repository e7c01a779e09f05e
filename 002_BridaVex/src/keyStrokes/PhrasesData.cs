using System.Collections.Generic;
using System.Data;
using BridaVex.setup;

namespace BridaVex.keyStrokes
{
    /// <summary>
    /// The spoken phrases as the phrase window lists them, with their categories.
    /// </summary>
    public class PhrasesData
    {
        public DataTable Phrases = new DataTable("Phrases");
        public List<string> Categories = new List<string>();

        public PhrasesData()
        {
            Phrases.Columns.Add("No", typeof(int));
            Phrases.Columns.Add("Phrase", typeof(string));
            Phrases.Columns.Add("Category", typeof(string));
            Phrases.Columns.Add("Cmd", typeof(string));
            Phrases.Columns.Add("CmdType", typeof(string));
            Phrases.Columns.Add("CmdGroup", typeof(string));
            Phrases.Columns.Add("Enable", typeof(bool));
        }

        /// <summary>
        /// A command the user disabled in the phrase window (Globals.UserDisabledCommands) is listed
        /// unticked.
        /// </summary>
        public void AddPhrase(string category, string phrase, string remark, string cmdType, string callBack, string source = "", string toolTip = "")
        {
            Phrases.Rows.Add(Phrases.Rows.Count + 1, phrase, category, callBack, cmdType, source,
                !Globals.UserDisabledCommands.Contains(callBack));
            if (!Categories.Contains(category))
            {
                Categories.Add(category);
            }
        }
    }
}
