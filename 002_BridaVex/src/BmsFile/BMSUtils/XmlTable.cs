using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// One record of the simulator's XML database (e.g. &lt;UCD Num="3"&gt;&lt;Name&gt;...&lt;/Name&gt;...&lt;/UCD&gt;):
    /// its Num attribute and the text of its child elements by name.
    /// </summary>
    internal class XmlRecord
    {
        public int Num;
        public readonly Dictionary<string, string> Fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Reads every element named record in the file, in file order.</summary>
        public static List<XmlRecord> ReadAll(string path, string record)
        {
            var list = new List<XmlRecord>();
            var doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlNode node in doc.GetElementsByTagName(record))
            {
                var r = new XmlRecord();
                int.TryParse(node.Attributes?["Num"]?.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out r.Num);
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.Element)
                    {
                        r.Fields[child.Name] = child.InnerText.Trim();
                    }
                }
                list.Add(r);
            }
            return list;
        }

        /// <summary>
        /// Loads a table from fName, or from DefaultDir when fName is missing. Only the XML
        /// database is read: a binary table name (ReadXml false) gives null.
        /// </summary>
        public static T[] Load<T>(string defaultDir, string fName, bool readXml, string record, Func<XmlRecord, T> make)
        {
            if (!readXml)
            {
                return null;
            }
            string path = File.Exists(fName) ? fName : defaultDir + Path.GetFileName(fName);
            return File.Exists(path) ? ReadAll(path, record).ConvertAll(r => make(r)).ToArray() : null;
        }

        /// <summary>Reads the records of the one record file; null when there is none.</summary>
        public static XmlRecord ReadSingle(string path, string record)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            var all = ReadAll(path, record);
            return all.Count > 0 ? all[0] : null;
        }

        public double Number(string name)
        {
            return Fields.TryGetValue(name, out string v) && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0.0;
        }

        public bool Has(string name) => Fields.ContainsKey(name);

        public char[] Name(string name, int maxLength)
        {
            string v = Fields.TryGetValue(name, out string s) ? s : "";
            return (v.Length > maxLength ? v.Substring(0, maxLength) : v).ToCharArray();
        }

        /// <summary>
        /// The objective data kept one folder per objective (ObjectiveRelatedData\OCDnnnn) with a
        /// file per table named like the folder (FEDnnnn.xml): all records of those files, folder
        /// by folder, and where each folder's records start and how many there are.
        /// </summary>
        public static List<XmlRecord> ReadSeparate(string dir, string table, List<F4Structs.ItemCountVec> counts)
        {
            if (!Directory.Exists(dir))
            {
                return null;
            }
            var all = new List<XmlRecord>();
            var folders = new DirectoryInfo(dir).GetDirectories();
            Array.Sort(folders, (a, b) => string.CompareOrdinal(a.Name, b.Name));
            foreach (var folder in folders)
            {
                string file = Path.Combine(folder.FullName, folder.Name.Replace("OCD", table) + ".xml");
                var count = new F4Structs.ItemCountVec { First = all.Count };
                if (File.Exists(file))
                {
                    var records = ReadAll(file, table);
                    count.Count = records.Count;
                    all.AddRange(records);
                }
                counts?.Add(count);
            }
            return all;
        }
    }
}
