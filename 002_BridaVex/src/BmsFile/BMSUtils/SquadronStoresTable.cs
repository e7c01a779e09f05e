using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>The squadron stores (FALCON4_SSD.xml): how many of each weapon a squadron holds.</summary>
    public class SquadronStoresTable
    {
        /// <summary>The simulator version of the data; set by the caller before loading.</summary>
        public int MinorPart { get; set; }
        public int Build { get; set; }

        public F4Structs.SquadronStoresDataType[] LoadSSD(string DefaultDir, string fName, ref bool ReadXml)
        {
            return XmlRecord.Load(DefaultDir, fName, ReadXml, "SSD", Make);
        }

        /// <summary>Reads a change file holding one record; Stores stays null when it holds none.</summary>
        public F4Structs.SquadronStoresDataType ReadXmlSSD_DOM_Single(string fName)
        {
            var r = XmlRecord.ReadSingle(fName, "SSD");
            return r is null ? new F4Structs.SquadronStoresDataType() : Make(r);
        }

        /// <summary>Stores_N is the count of weapon N; the array reaches the highest N given.</summary>
        private static F4Structs.SquadronStoresDataType Make(XmlRecord r)
        {
            var stores = new byte[0];
            foreach (var field in r.Fields)
            {
                if (field.Key.StartsWith("Stores_", StringComparison.OrdinalIgnoreCase) && int.TryParse(field.Key.Substring(7), out int n) && n >= 0)
                {
                    if (n >= stores.Length)
                    {
                        Array.Resize(ref stores, n + 1);
                    }
                    stores[n] = (byte)r.Number(field.Key);
                }
            }
            return new F4Structs.SquadronStoresDataType { Stores = stores };
        }
    }
}
