using System.Collections.Generic;
using System.IO;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>The objectives' feature entries (FALCON4_FED.xml): which feature class each entry is.</summary>
    public class FeatureEntryDataTable
    {
        /// <summary>Mode 0 reads the per-objective folders (ObjectiveRelatedData) first.</summary>
        public F4Structs.FeatureEntry[] LoadFED(string DefaultDir, string fName, ref bool ReadXml, int DataReadMode)
        {
            if (ReadXml && DataReadMode == 0)
            {
                var records = XmlRecord.ReadSeparate(Path.GetDirectoryName(fName) + "\\ObjectiveRelatedData", "FED", null);
                if (records != null)
                {
                    return records.ConvertAll(Make).ToArray();
                }
            }
            return XmlRecord.Load(DefaultDir, fName, ReadXml, "FED", Make);
        }

        /// <summary>Where each objective's entries start and how many it has, one per objective folder.</summary>
        public F4Structs.ItemCountVec[] ReadXmlFedItemCount(string NewDirPath)
        {
            var counts = new List<F4Structs.ItemCountVec>();
            return XmlRecord.ReadSeparate(NewDirPath, "FED", counts) is null ? null : counts.ToArray();
        }

        private static F4Structs.FeatureEntry Make(XmlRecord r)
        {
            return new F4Structs.FeatureEntry { Index = (short)r.Number("FeatureCtIdx") };
        }
    }
}
