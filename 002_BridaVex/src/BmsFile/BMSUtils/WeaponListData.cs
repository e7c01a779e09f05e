namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>The weapon lists (FALCON4_WLD.xml): named lists of weapon ids.</summary>
    public class WeaponListData
    {
        private const int WeaponsPerList = 64;

        public F4Structs.WeaponListDataType[] LoadWLD(string DefaultDir, string fName, ref bool ReadXml)
        {
            return XmlRecord.Load(DefaultDir, fName, ReadXml, "WLD", Make);
        }

        /// <summary>Reads a change file holding one record; Name stays null when it holds none.</summary>
        public F4Structs.WeaponListDataType ReadXmlWLD_Single(string fName)
        {
            var r = XmlRecord.ReadSingle(fName, "WLD");
            return r is null ? new F4Structs.WeaponListDataType() : Make(r);
        }

        private static F4Structs.WeaponListDataType Make(XmlRecord r)
        {
            var w = new F4Structs.WeaponListDataType
            {
                Name = r.Name("Name", 16),
                WeaponId = new short[WeaponsPerList]
            };
            for (int i = 0; i < WeaponsPerList; i++)
            {
                w.WeaponId[i] = (short)r.Number("WeaponId_" + i);
            }
            return w;
        }
    }
}
