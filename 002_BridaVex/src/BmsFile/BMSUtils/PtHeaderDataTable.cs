/*
 * Loads the objective point headers (runway and parking point lists) from XML through XmlRecord,
 * turning each record into a PtHeaderDataType with Make. LoadPHD tries the per-objective folders
 * only when ReadXml is set and DataReadMode is 0, and falls back to XmlRecord.Load otherwise or
 * when that folder read returns null. ReadXmlPhdItemCount runs the same folder read and returns
 * the list it handed to ReadSeparate.
 */
using System.Collections.Generic;
using System.IO;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>The point headers (FALCON4_PHD.xml): the runway and parking point lists of objectives.</summary>
    public class PtHeaderDataTable
    {
        /// <summary>Mode 0 reads the per-objective folders (ObjectiveRelatedData) first.</summary>
        public F4Structs.PtHeaderDataType[] LoadPHD(string DefaultDir, string fName, ref bool ReadXml, int DataReadMode)
        {
            if (ReadXml && DataReadMode == 0)
            {
                // The folder sits beside the file named by fName; no count list is passed, so only
                // the records come back.
                var records = XmlRecord.ReadSeparate(Path.GetDirectoryName(fName) + "\\ObjectiveRelatedData", "PHD", null);
                if (records != null)
                {
                    return records.ConvertAll(Make).ToArray();
                }
            }
            // Reached when ReadXml is off, when the mode is not 0, or when the folder read
            // returned null.
            return XmlRecord.Load(DefaultDir, fName, ReadXml, "PHD", Make);
        }

        /// <summary>Where each objective's headers start and how many it has, one per objective folder.</summary>
        public F4Structs.ItemCountVec[] ReadXmlPhdItemCount(string NewDirPath)
        {
            var counts = new List<F4Structs.ItemCountVec>();
            // A null result from ReadSeparate gives null here, not an empty array.
            return XmlRecord.ReadSeparate(NewDirPath, "PHD", counts) is null ? null : counts.ToArray();
        }

        private static F4Structs.PtHeaderDataType Make(XmlRecord r)
        {
            // Each field is read as a number and narrowed by a cast to the type of the struct
            // field it fills.
            return new F4Structs.PtHeaderDataType
            {
                objID = (short)r.Number("ObjIdx"),
                type = (byte)r.Number("Type"),
                count = (byte)r.Number("Count"),
                features = (byte)r.Number("Features"),
                data = (float)r.Number("Data"),
                first = (int)r.Number("First"),
                texIdx = (short)r.Number("TexIdx"),
                runwayNum = (byte)r.Number("RunwayNum"),
                ltrt = (sbyte)r.Number("LtRt"),
                nextHeader = (short)r.Number("NextHeader")
            };
        }
    }
}
