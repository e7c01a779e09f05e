namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>The class table (FALCON4_CT.xml): what every entity type is and where its data lies.</summary>
    public class ClassTable
    {
        private static readonly string[] ClassInfo = { "Domain", "Class", "Type", "SubType", "Specific", "Owner", "Class_6", "Class_7" };

        /// <summary>classInfo_ holds domain, class, type, subtype, specific, owner and two spare bytes; dataType is the entity's index in its data table.</summary>
        public F4Structs.Falcon4EntityClassType[] LoadCT(string DefaultDir, string fName, ref bool ReadXml)
        {
            return XmlRecord.Load(DefaultDir, fName, ReadXml, "CT", r =>
            {
                var ct = new F4Structs.Falcon4EntityClassType();
                ct.vuClassData.id_ = (ushort)r.Number("Id");
                ct.vuClassData.classInfo_ = new byte[ClassInfo.Length];
                for (int i = 0; i < ClassInfo.Length; i++)
                {
                    ct.vuClassData.classInfo_[i] = (byte)r.Number(ClassInfo[i]);
                }
                ct.dataType = (short)r.Number("EntityIdx");
                ct.vehicleDataIndex = (int)r.Number("VehicleDataIndex");
                return ct;
            });
        }
    }
}
