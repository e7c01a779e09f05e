using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Xml;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Aircraft definition table
    /// </summary>
    public class AcDefTable
    {
        /// <summary>
        /// Retrieve AC definition
        /// </summary>
        /// <param name="DefaultDir">Default directory</param>
        /// <param name="fName">File to read</param>
        /// <param name="ReadXml">Read XML (Optional), default is true</param>
        /// <returns>AC definitions</returns>
        public F4Structs.SimACDefType[] LoadACD(string DefaultDir, string fName, bool ReadXml = true)
        {
            // Changes the culture of the calling thread for all later parsing and formatting, not
            // just this load.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US")
            {
                NumberFormat = { NumberDecimalSeparator = "." }
            };

            F4Structs.SimACDefType[] ret = null;

            // Lookup order is the XML at fName, then falcon4.acd beside it, then the same pair
            // under DefaultDir; null is returned when none exists.
            if (ReadXml)
            {
                // Rather then using the *.acd try to use the new file
                if (File.Exists(fName))
                {
                    // Read file
                    ret = ReadXmlACD(fName);
                }
                else
                {
                    // Check actual file name
                    fName = fName.ToLower();
                    // Lower-casing first lets the file name be matched in any case, and the whole
                    // path is then lower-cased too.
                    fName = fName.Replace("falcon4_acd.xml", "falcon4.acd");
                    if (File.Exists(fName))
                    {
                        // read falcon4.acd
                        ret = ReadFalconACD(fName);

                        // Stop XML
                        ReadXml = false;
                    }
                    else
                    {
                        // Set default path
                        fName = DefaultDir + "falcon4_acd.xml";
                        if (File.Exists(fName))
                        {
                            // Read file
                            ret = ReadXmlACD(fName);
                        }
                        else
                        {
                            // Check actual file name
                            fName = fName.ToLower();
                            fName = fName.Replace("falcon4_acd.xml", "falcon4.acd");
                            if (File.Exists(fName))
                            {
                                // read falcon4.acd
                                ret = ReadFalconACD(fName);

                                // Stop XML
                                ReadXml = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // Binary mode tries fName, then falcon4.acd under DefaultDir.
                if (File.Exists(fName))
                {
                    // read falcon4.acd
                    ret = ReadFalconACD(fName);
                }
                else
                {
                    // Set default path
                    fName = DefaultDir + "falcon4.acd";
                    if (File.Exists(fName))
                    {
                        // Read file
                        ret = ReadFalconACD(fName);
                    }

                }
            }

            return ret;
        }

        /// <summary>
        /// Read AC definition
        /// </summary>
        /// <param name="ACDFilePath">File to read</param>
        /// <returns>AC definitions</returns>
        public F4Structs.SimACDefType[] ReadFalconACD(string ACDFilePath)
        {
            if (!File.Exists(ACDFilePath))
            {
                return null;
            }

            FileStream stream = new FileStream(ACDFilePath, FileMode.Open, FileAccess.Read);
            // The file must hold a 2-byte count followed by 52-byte records; for example, a count
            // of 2 needs 2 + 2 × 52 = 106 bytes.
            byte[] Fbuffer = new byte[(int)stream.Length + 1];

            stream.Read(Fbuffer, 0, (int)stream.Length);
            stream.Close();

            int Fidx = 0;
            Int16 totalAcD = BitConverter.ToInt16(Fbuffer, 0);
            Fidx += 2;

            // A count of zero yields an empty array.
            F4Structs.SimACDefType[] SADEF = new F4Structs.SimACDefType[totalAcD - 1 + 1];

            // Each record is combat class, airframe index and signature index, then five sensor
            // types and five sensor indices, all little-endian Int32: 13 × 4 = 52 bytes.
            for (int i = 0; i <= totalAcD - 1; i++)
            {
                F4Structs.SimACDefType tempVar = new F4Structs.SimACDefType(); // Holds SimACDefB From File
                tempVar.combatClass = BitConverter.ToInt32(Fbuffer, Fidx);
                Fidx += 4;
                tempVar.airframeIdx = BitConverter.ToInt32(Fbuffer, Fidx);
                Fidx += 4;
                tempVar.signatureIdx = BitConverter.ToInt32(Fbuffer, Fidx);
                Fidx += 4;
                Array.Resize(ref tempVar.sensorType, 4 + 1);
                for (int j = 0; j <= 4; j++)
                {
                    tempVar.sensorType[j] = BitConverter.ToInt32(Fbuffer, Fidx);
                    Fidx += 4;
                }

                Array.Resize(ref tempVar.sensorIdx, 4 + 1);
                for (int j = 0; j <= 4; j++)
                {
                    tempVar.sensorIdx[j] = BitConverter.ToInt32(Fbuffer, Fidx);
                    Fidx += 4;
                }

                SADEF[i] = tempVar;
            }
            return SADEF;
        }

        /// <summary>
        /// Read the provided XML file
        /// </summary>
        /// <param name="ACDFilePath">XML File path to read</param>
        /// <returns>AC definitions</returns>
        public F4Structs.SimACDefType[] ReadXmlACD(string ACDFilePath)
        {
            if (!File.Exists(ACDFilePath))
                return null;

            var list = new List<F4Structs.SimACDefType>();

            // A missing file gives null; a file with no ACD elements gives an empty array.
            using (XmlReader reader = XmlReader.Create(ACDFilePath))
            {
                F4Structs.SimACDefType current = default(F4Structs.SimACDefType);
                bool inAcd = false;
                bool advanced = false;

                while (advanced || reader.Read())
                {
                    advanced = false;
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Each ACD start begins a fresh record with five-slot sensor arrays, and
                        // child elements only count while inside one.
                        if (reader.Name == "ACD")
                        {
                            current = new F4Structs.SimACDefType
                            {
                                sensorType = new int[5],
                                sensorIdx = new int[5],
                            };
                            inAcd = true;
                        }
                        else if (inAcd)
                        {
                            string name = reader.Name;
                            // This read moves the reader past the child's end tag, so the end-tag
                            // branch below only sees the ACD end.
                            string valueStr = reader.ReadElementContentAsString();
                            advanced = true;

                            // A value that is not an integer leaves that field at zero.
                            if (!int.TryParse(valueStr, out int value))
                                continue;

                            switch (name)
                            {
                                case "CombatClass":
                                    current.combatClass = value;
                                    break;

                                case "AirframeDatIdx":
                                    current.airframeIdx = value;
                                    break;

                                case "IrSignatureIdx":
                                    current.signatureIdx = value;
                                    break;

                                default:
                                    if (name.StartsWith("SensorType_"))
                                    {
                                        // The number after the prefix selects the slot, and slots
                                        // outside 0 to 4 are ignored.
                                        if (int.TryParse(name.Substring(11), out int idx) && idx >= 0 && idx < 5)
                                            current.sensorType[idx] = value;
                                    }
                                    else if (name.StartsWith("SensorIdx_"))
                                    {
                                        if (int.TryParse(name.Substring(9), out int idx) && idx >= 0 && idx < 5)
                                            current.sensorIdx[idx] = value;
                                    }
                                    break;
                            }
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        // An ACD end tag without a matching start is ignored.
                        if (reader.Name == "ACD" && inAcd)
                        {
                            list.Add(current);
                            inAcd = false;
                        }
                    }
                }
            }

            return list.ToArray(); // caller can bounds-check with .Length
        }

    }
}
