/*
 * Builds vehicle class records from the XML database through XmlRecord. LoadVCD reads every VCD
 * element of the table file, and ReadXmlVCD_Single reads the first one in a change file; both pass
 * each record to Make.
 */
namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>The vehicle data (FALCON4_VCD.xml).</summary>
    public class VehicleTable
    {
        public F4Structs.VehicleClassDataType[] LoadVCD(string DefaultDir, string fName, ref bool ReadXml)
        {
            return XmlRecord.Load(DefaultDir, fName, ReadXml, "VCD", Make);
        }

        /// <summary>Reads a change file holding one record; Name stays null when it holds none.</summary>
        public F4Structs.VehicleClassDataType ReadXmlVCD_Single(string fName)
        {
            var r = XmlRecord.ReadSingle(fName, "VCD");
            return r is null ? new F4Structs.VehicleClassDataType() : Make(r);
        }

        private static F4Structs.VehicleClassDataType Make(XmlRecord r)
        {
            // A missing or unparsable number becomes 0, and a missing name becomes an empty array;
            // Name is cut to 15 characters.
            return new F4Structs.VehicleClassDataType
            {
                Index = (short)r.Number("CtIdx"),
                Name = r.Name("Name", 15),
                HighAlt = (short)r.Number("HighAlt")
            };
        }
    }
}
