using System.Linq;

namespace BridaVex.keyStrokes
{
	public class KeyFileLine
	{
		public string CallBack = "";
		public string SoundID = "";
		public string NotUsed_DxBehave = "";
		public string Key = "";
		public string ModKey = "";
		public string ComboKey = "0";
		public string ComboModKey = "0";
		public string Visibility = "";

		public string Description;

		public bool IsDx;
		public bool IsEmpty; //This is unassigned (0XFFFFFFFF)
		public bool IsComment;
		public bool IsCallBack = true;// all lines with a callback
		public bool IsChangeable; //this is a callback with a keystroke that can be changed (visibility = -2 or 1)
        public bool PrintAsIs; // not to be treated as a callback but as a line to be printed as is
        public bool UseCombo; // this callback uses a combo key

		

		/// <summary>
		/// Splitting on double quotes leaves the command text first and any trailing description
		/// second; an empty or blank line counts as a comment.
		/// </summary>
		public KeyFileLine(string line)
		{
			string EmptyKey1 = "0XFFFFFFFF";
			string EmptyKey2 = "0xFFFFFFFF";

			//if a comment or empty
			if (line.StartsWith("#") || line.Trim() == "")
			{
				IsComment = true;
				Description = line;
				IsCallBack = false;
			}
			else //check for comment or buttontype and add additional infos
			{
				//Split
				string[] lineElements = line
					.Split(new[] { "\"" }, System.StringSplitOptions.RemoveEmptyEntries)
					.Select(segment => segment.Trim())
					.Where(s => s != string.Empty)
					.ToArray();

				//get comment after command if available
				if (lineElements.Length == 2)
				{
					Description = lineElements[1];
				}

				string[] commandElements = lineElements[0].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries); // the command (before comment)

				// Seven fields mark a device entry, which is kept whole and printed back
				// unchanged.
				if (commandElements.Length == 7) //a dx hash
				{
					IsDx = true;
					Description = line;
				}
				else
				{
					// Fewer than eight fields logs a warning; the line is kept as read.
					if (commandElements.Length < 8)
					{
						System.Console.WriteLine("    Check command " + commandElements[0]);
						IsCallBack = false;
						Description = line;
						return;
					}

					CallBack = commandElements[0]; SoundID = commandElements[1]; NotUsed_DxBehave = commandElements[2];
					// Hex prefixes are lowercased so the comparisons below see one spelling.
					Key = commandElements[3].Replace("0X", "0x");
					ModKey = commandElements[4];
					ComboKey = commandElements[5].Replace("0X", "0x");
					ComboModKey = commandElements[6];
					Visibility = commandElements[7];

					// An unassigned combo key makes the whole line print back exactly as read.
					if (ComboKey == EmptyKey2 || ComboKey == EmptyKey1)
					{
						PrintAsIs = true;
                        Description = line;
					}
					else if (CallBack == "SimDoNothing")
					{
						if (Key == EmptyKey2 || ComboKey == EmptyKey1)
						{  //no keystroke assigned, comment the line
							Description = line;
							IsComment = true;
						}
						else if (ComboKey == "0" || ComboModKey == "0")
						{
							
							IsCallBack = true;
						}
					} else if (CallBack == "SimHotasPinkyShift" || CallBack == "SimPinkySwitch") {
                    }
                    else
					{
                        // Only lines in this branch can be flagged empty, changeable or using a
                        // combo.
                        IsCallBack = true;
						if (Key == EmptyKey2 || ComboKey == EmptyKey1) { IsEmpty = true; }
						if (Visibility == "-2" || Visibility == "1") IsChangeable = true;
						if (ComboKey != "0" && ComboModKey != "0") UseCombo = true;
					}
				}
			} 
		}

        /// <summary>
        /// Without a combo, the combo fields are written as "0 0" whatever they hold.
        /// </summary>
        public string GetKeyStrokes()
        {
            if (UseCombo)
                return Key + " " + ModKey + " " + ComboKey + " " + ComboModKey;
            else
                return Key + " " + ModKey + " 0 0";
        }
        /// <summary>
        /// Expects at least four space-separated fields (key, modifier, combo key, combo modifier)
        /// and throws if fewer are given.
        /// </summary>
        public void SetKeyBinding(string keyBinding)
        {
            var str = keyBinding.Split(new char[] { ' ' });
            Key = str[0]; ModKey = str[1]; ComboKey = str[2]; ComboModKey = str[3];
        }

        /// <summary>
        /// Lines not rebuilt from fields return Description, which holds the raw line or comment
        /// text.
        /// </summary>
        public string PrintLine()
        {
            if (IsComment || !IsCallBack || PrintAsIs || IsDx)
            {
                return Description;
            }
            else
                return CallBack + " " + SoundID + " " + NotUsed_DxBehave + " " + Key + " " + ModKey + " " + ComboKey + " " + ComboModKey + " " + Visibility + " \"" + Description + "\"";
            
        }
    }
}
