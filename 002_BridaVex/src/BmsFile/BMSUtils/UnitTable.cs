namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>The unit data (FALCON4_UCD.xml): name, movement, vehicles and icon of each unit type.</summary>
    public class UnitTable
    {
        private const int VehiclesPerUnit = 16;

        public F4Structs.UnitClassDataType[] LoadUCD(string DefaultDir, string fName, ref bool ReadXml)
        {
            return XmlRecord.Load(DefaultDir, fName, ReadXml, "UCD", Make);
        }

        /// <summary>Reads a change file holding one record; Name stays null when it holds none.</summary>
        public F4Structs.UnitClassDataType ReadXmlUCD_DOM_Single(string fName)
        {
            var r = XmlRecord.ReadSingle(fName, "UCD");
            return r is null ? new F4Structs.UnitClassDataType() : Make(r);
        }

        /// <summary>RadarVehicle is the slot of the unit's radar vehicle, 255 when it has none.</summary>
        private static F4Structs.UnitClassDataType Make(XmlRecord r)
        {
            var u = new F4Structs.UnitClassDataType
            {
                Index = (short)r.Number("CtIdx"),
                Name = r.Name("Name", 20),
                MoveType = (int)r.Number("MovementType"),
                RadarVehicle = r.Has("RadarVehicle") ? (byte)r.Number("RadarVehicle") : byte.MaxValue,
                IconIndex = (short)r.Number("IconIdx"),
                VehicleType = new short[VehiclesPerUnit]
            };
            for (int i = 0; i < VehiclesPerUnit; i++)
            {
                u.VehicleType[i] = (short)r.Number("VehicleType_" + i);
            }
            return u;
        }
    }
}
