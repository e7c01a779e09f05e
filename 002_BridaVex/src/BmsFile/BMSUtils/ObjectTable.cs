/*
 * Builds objective class records from OCD data: when XML reading is on and DataReadMode is 0, it
 * first tries the separate files under ObjectiveRelatedData beside fName, otherwise or on a null
 * result it loads through XmlRecord.Load; both paths map each record with Make.
 */
using System.IO;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>The objective data (FALCON4_OCD.xml): each objective type's features and points.</summary>
    public class ObjectTable
    {
        /// <summary>Mode 0 reads the per-objective folders (ObjectiveRelatedData) first.</summary>
        public F4Structs.ObjClassDataType[] LoadOCD(string DefaultDir, string fName, ref bool ReadXml, int DataReadMode)
        {
            if (ReadXml && DataReadMode == 0)
            {
                var records = XmlRecord.ReadSeparate(Path.GetDirectoryName(fName) + "\\ObjectiveRelatedData", "OCD", null);
                // A null result falls through to the single-source load below.
                if (records != null)
                {
                    return records.ConvertAll(Make).ToArray();
                }
            }
            return XmlRecord.Load(DefaultDir, fName, ReadXml, "OCD", Make);
        }

        /// <summary>
        /// Numbers are cast straight to the struct's field widths, so values outside byte or short
        /// range wrap.
        /// </summary>
        private static F4Structs.ObjClassDataType Make(XmlRecord r)
        {
            return new F4Structs.ObjClassDataType
            {
                FirstFeature = (int)r.Number("FirstFeature"),
                Features = (byte)r.Number("Features"),
                PtDataIndex = (short)r.Number("PtDataIdx")
            };
        }
    }
}
