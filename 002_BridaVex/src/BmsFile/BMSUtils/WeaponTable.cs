namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>The weapon data (FALCON4_WCD.xml).</summary>
    public class WeaponTable
    {
        public F4Structs.WeaponClassDataType[] LoadWCD(string DefaultDir, string fName, ref bool ReadXml)
        {
            return XmlRecord.Load(DefaultDir, fName, ReadXml, "WCD", Make);
        }

        /// <summary>Reads a change file holding one record; Name stays null when it holds none.</summary>
        public F4Structs.WeaponClassDataType ReadXmlWCD_Single(string fName)
        {
            var r = XmlRecord.ReadSingle(fName, "WCD");
            return r is null ? new F4Structs.WeaponClassDataType() : Make(r);
        }

        private static F4Structs.WeaponClassDataType Make(XmlRecord r)
        {
            return new F4Structs.WeaponClassDataType
            {
                Index = (short)r.Number("CtIdx"),
                Name = r.Name("Name", 16)
            };
        }
    }
}
