using System.Linq;

namespace BridaVex.keyStrokes
{
    public class FilterKey :  Modifiers
    {
        public string Key;
        public string Modifier;
        public string KeyFileMod;
        public string KeyFileKey;
        public string FilterXt;
        public bool UseCombo;

        /// <summary>
        /// The last word is the key and any earlier words form the modifier, so "Ctrl Alt F1" gives
        /// key "F1" and modifier "Ctrl Alt".
        /// </summary>
        public FilterKey(string keyCombo, bool useComboMod = false)
        {
            UseCombo = useComboMod;
            var kc = keyCombo.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (kc.Length == 1)
            {
                Key = kc[0];
                KeyFileKey = ScanCodes[Key];
                Modifier = "";//no modifier
                KeyFileMod = XTcodeFromStr(Modifier);
            }
            else
            {
                Key = kc[kc.Length - 1];
                Modifier = string.Join(" ", kc.Take(kc.Length - 1));
                KeyFileKey = ScanCodes[Key];//map to StockKeys
                KeyFileMod = XTcodeFromStr(Modifier);//map to StockKeys
            }
            // FilterXt holds the modifier code first and the key code second.
            FilterXt = KeyFileMod + " " + KeyFileKey;//Filterstring comparison 
        }

        public FilterKey(string key, string modifier, bool useComboMod)
        {
            Key = key; Modifier = modifier; //user has described key and modifier
            KeyFileKey = ScanCodes[key];
            KeyFileMod = XTcodeFromStr(modifier);
            // This constructor builds FilterXt with the modifier code first, the same order as the other
            // constructor, so the two strings compare equal for the same key.
            FilterXt = KeyFileMod + " " + KeyFileKey;
            UseCombo = useComboMod;
        }
    }
}
