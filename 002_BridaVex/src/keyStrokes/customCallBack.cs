namespace BridaVex.keyStrokes
{
    public class customCallback
    {
        public string Name;
        public string KeyFileMod;
        public string KeyFileKey;
        public string KeyFileCmbMod;
        public string KeyFileCmbKey;
        public string Description;
        public string Key;
        public string Modifier;

        /// <summary>
        /// Converts modifier and key names to key-file codes at construction; an unknown key name
        /// throws from the ScanCodes lookup. Combo fields default to "0", meaning no combo.
        /// </summary>
        public customCallback(string callBackName, string modifier, string key, string description = "", string comboMod = "0", string comboKey = "0")
        {
            this.Name = callBackName;
            this.KeyFileMod = Modifiers.XTcodeFromStr(modifier);
            this.KeyFileKey = Modifiers.ScanCodes[key];
            this.KeyFileCmbMod = comboMod;
            this.KeyFileCmbKey = comboKey;
            this.Description = description;
            this.Key = key;
            this.Modifier = modifier;
        }
    }
}
