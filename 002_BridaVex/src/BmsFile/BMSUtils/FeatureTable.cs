using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static BridaVex.BmsFile.BMSUtils.F4Structs;



namespace BridaVex.BmsFile.BMSUtils
{

    public class FeatureTable
    {
        private readonly CampLib L;

        public FeatureTable()
        {
            this.L = new CampLib();
        }

        public FeatureClassDataType[] LoadFCD(string DefaultDir, string fName, ref bool ReadXml)
        {
            // Forces en-US with "." as the decimal separator on the calling thread.
            // Conversions.ToSingle then parses RampAngle the same way on any machine. This setting
            // stays in effect after the method returns.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            FeatureClassDataType[] FeatTable = null;


            if (ReadXml)
            {
                if (File.Exists(fName))
                {
                    // If read XML is specified then read XML version
                    FeatTable = ReadXmlFCD(fName);
                }
                else
                {
                    // The path is lowercased before Replace so the file name matches whatever its
                    // case. The whole path becomes lowercase, which Windows file lookup ignores.
                    fName = Strings.LCase(fName);
                    fName = fName.Replace("falcon4_fcd.xml", "falcon4.fcd");
                    if (File.Exists(fName))
                    {
                        // If read XML is specified but XML version has not been found then read FCD version
                        FeatTable = ReadFalconFCD(fName);
                        // ReadXml is passed by ref so the caller learns that the binary form was
                        // loaded instead of the XML.
                        ReadXml = false;
                    }
                    else
                    {
                        // DefaultDir is concatenated directly, so it must end with a path
                        // separator.
                        fName = DefaultDir + "falcon4_fcd.xml";
                        if (File.Exists(fName))
                        {
                            // Always check in User folder first then in Falcon BMS 4.33 folder
                            FeatTable = ReadXmlFCD(fName);
                        }
                        else
                        {
                            fName = Strings.LCase(fName);
                            fName = fName.Replace("falcon4_fcd.xml", "falcon4.fcd");
                            if (File.Exists(fName))
                            {
                                FeatTable = ReadFalconFCD(fName);
                                ReadXml = false;
                            }

                        }
                    }
                }
            }
            else
            {
                // If read XML is not specified then read FCD version
                if (File.Exists(fName))
                {
                    // Only this path swallows read errors and returns null. The other branches let
                    // exceptions from the readers propagate.
                    try
                    {
                        FeatTable = ReadFalconFCD(fName);
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    fName = DefaultDir + "falcon4.fcd";
                    if (File.Exists(fName))
                    {
                        // Always check in User folder first then in Falcon BMS 4.33 folder
                        FeatTable = ReadFalconFCD(fName);
                    }
                }
            }

            // Null when no candidate file exists.
            return FeatTable;
        }

        public FeatureClassDataType[] ReadFalconFCD(string FeatureDataFilePath)
        {
            FeatureClassDataType[] FCD;
            if (File.Exists(FeatureDataFilePath))
            {
                FileStream FS = new FileStream(FeatureDataFilePath, FileMode.Open, FileAccess.Read);
                // Allocated one byte longer than the file, so a valid file's contents always lie
                // within the first FS.Length bytes.
                byte[] FCD_Bytes = new byte[(int)FS.Length + 1];
                FS.Read(FCD_Bytes, 0, (int)FS.Length);
                FS.Close();

                int ByteIndex = 0;
                // The record count is a signed 16-bit value at the start of the file. A count of
                // zero gives an empty array.
                short FCDnum = BitConverter.ToInt16(FCD_Bytes, ByteIndex);
                ByteIndex += 2;
                // Same as new FeatureClassDataType[FCDnum]. A negative count makes this throw
                // OverflowException inside checked.
                FCD = new FeatureClassDataType[checked(FCDnum - 1 + 1)];

                int Levelnum = checked(FCDnum - 1);
                for (int n = 0, loopTo = Levelnum; n <= loopTo; n++)
                {
                    FCD[n] = new FeatureClassDataType
                    {
                        Index = BitConverter.ToInt16(FCD_Bytes, ByteIndex)
                    };
                    ByteIndex += 2;
                    FCD[n].RepairTime = BitConverter.ToInt16(FCD_Bytes, ByteIndex);
                    ByteIndex += 2;
                    // Priority is stored in a 2-byte slot. Only the low byte is read, and the
                    // cursor then skips both bytes.
                    FCD[n].Priority = (byte)Buffer.GetByte(FCD_Bytes, ByteIndex);
                    ByteIndex += 2;
                    FCD[n].Flags = BitConverter.ToUInt16(FCD_Bytes, ByteIndex);
                    ByteIndex += 2;
                    Array.Resize(ref FCD[n].Name, 20);
                    // The 20 name bytes are decoded as Latin-1 (code page 28591), so each byte maps
                    // to exactly one char below U+0100. Trailing NULs stay in the array.
                    FCD[n].Name = Conversions.ToCharArrayRankOne(Encoding.GetEncoding(28591).GetString(FCD_Bytes, ByteIndex, 20));
                    ByteIndex += 20;
                    FCD[n].HitPoints = BitConverter.ToInt16(FCD_Bytes, ByteIndex);
                    ByteIndex += 2;
                    FCD[n].Height = BitConverter.ToInt16(FCD_Bytes, ByteIndex);
                    ByteIndex += 2;
                    FCD[n].Angle = BitConverter.ToSingle(FCD_Bytes, ByteIndex);
                    ByteIndex += 4;
                    FCD[n].RadarType = BitConverter.ToInt16(FCD_Bytes, ByteIndex);
                    ByteIndex += 2;
                    Array.Resize(ref FCD[n].Detection, 8);
                    int m = 0;
                    do
                    {
                        FCD[n].Detection[m] = (byte)Buffer.GetByte(FCD_Bytes, ByteIndex);
                        ByteIndex += 1;
                        m = checked(m + 1);
                    }
                    while (!(m > 7));
                    Array.Resize(ref FCD[n].DamageMod, 11);
                    int m2 = 0;
                    do
                    {
                        FCD[n].DamageMod[m2] = (byte)Buffer.GetByte(FCD_Bytes, ByteIndex);
                        ByteIndex += 1;
                        m2 = checked(m2 + 1);
                    }
                    while (!(m2 > 10));
                    // Each record ends with 3 padding bytes. A record is 2+2+2+2+20+2+2+4+2+8+11+3
                    // = 60 bytes, so a file holding N records is 2 + 60*N bytes long.
                    ByteIndex += 3;
                }
            }
            else
            {
                FCD = null;
            }
            return FCD;

        }

        public byte[] WriteFalconFCD(FeatureClassDataType[] FCD)
        {
            // The single starting byte is dropped by the resize to 2 below, so the output starts
            // with exactly the 2-byte count.
            byte[] FCDarray = new byte[1]; // Initial Byte Array
            int ByteIndex = 0;

            // FCD.Length is an int, but only its low 2 bytes are copied, written little-endian to
            // match the 16-bit count that ReadFalconFCD reads back. More than 32767 entries would
            // be read back as a wrong count.
            var array1 = BitConverter.GetBytes(FCD.Length);
            Array.Resize(ref FCDarray, 2);
            Array.Copy(array1, 0, FCDarray, ByteIndex, 2);
            ByteIndex += 2;

            int FCDnum = checked(FCD.Length - 1);
            for (int n = 0, loopTo = FCDnum; n <= loopTo; n++)
            {
                byte[] bytarry = WriteFCD(FCD[n]);
                Array.Resize(ref FCDarray, FCDarray.Length + bytarry.Length);
                Array.Copy(bytarry, 0, FCDarray, ByteIndex, bytarry.Length);
                ByteIndex += bytarry.Length;

            }
            return FCDarray;
        }

        public byte[] WriteFCD(FeatureClassDataType FCD)
        {
            // The resize to 2 below discards this placeholder byte. Each call returns exactly one
            // record's bytes.
            byte[] FCDarray = new byte[1]; // Initial Byte Array
            int ByteIndex = 0;

            var array1 = BitConverter.GetBytes(FCD.Index);
            Array.Resize(ref FCDarray, 2);
            Array.Copy(array1, 0, FCDarray, ByteIndex, 2);
            ByteIndex += 2;

            var array2 = BitConverter.GetBytes(FCD.RepairTime);
            Array.Resize(ref FCDarray, FCDarray.Length + 2);
            Array.Copy(array2, 0, FCDarray, ByteIndex, 2);
            ByteIndex += 2;

            // Priority is widened to short so it fills the same 2-byte slot that ReadFalconFCD
            // skips over.
            var array3 = BitConverter.GetBytes((short)FCD.Priority);
            Array.Resize(ref FCDarray, FCDarray.Length + 2);
            Array.Copy(array3, 0, FCDarray, ByteIndex, 2);
            ByteIndex += 2;

            var array4 = BitConverter.GetBytes(FCD.Flags);
            Array.Resize(ref FCDarray, FCDarray.Length + 2);
            Array.Copy(array4, 0, FCDarray, ByteIndex, 2);
            ByteIndex += 2;

            // Pads or truncates Name to 20 chars. This changes the caller's record, because FCD is
            // passed by value but Name is an array reference.
            Array.Resize(ref FCD.Name, 20);
            int n = 0;
            do
            {
                Array.Resize(ref FCDarray, FCDarray.Length + 1);
                // The 20th byte is always written as NUL, so at most 19 name characters are saved
                // even if the XML held 20.
                if (n == 19)
                {
                    FCDarray[ByteIndex] = Convert.ToByte(char.MinValue);
                }
                else
                {
                    // Convert.ToByte throws OverflowException for any character above U+00FF.
                    FCDarray[ByteIndex] = Convert.ToByte(FCD.Name[n]);
                }

                ByteIndex += 1;
                n = checked(n + 1);
            }
            while (!(n > 19));
            var array5 = BitConverter.GetBytes(FCD.HitPoints);
            Array.Resize(ref FCDarray, FCDarray.Length + 2);
            Array.Copy(array5, 0, FCDarray, ByteIndex, 2);
            ByteIndex += 2;

            var array6 = BitConverter.GetBytes(FCD.Height);
            Array.Resize(ref FCDarray, FCDarray.Length + 2);
            Array.Copy(array6, 0, FCDarray, ByteIndex, 2);
            ByteIndex += 2;

            var array7 = BitConverter.GetBytes(FCD.Angle);
            Array.Resize(ref FCDarray, FCDarray.Length + 4);
            Array.Copy(array7, 0, FCDarray, ByteIndex, 4);
            ByteIndex += 4;

            var array8 = BitConverter.GetBytes(FCD.RadarType);
            Array.Resize(ref FCDarray, FCDarray.Length + 2);
            Array.Copy(array8, 0, FCDarray, ByteIndex, 2);
            ByteIndex += 2;

            // The output length follows Detection.Length and DamageMod.Length. The binary layout
            // stays at 60 bytes only when these are 8 and 11, as the readers allocate.
            int loopTo = checked(FCD.Detection.Length - 1);
            for (int i = 0; i <= loopTo; i++)
            {
                Array.Resize(ref FCDarray, FCDarray.Length + 1);
                FCDarray[ByteIndex] = FCD.Detection[i];
                ByteIndex += 1;
            }

            int loopTo2 = checked(FCD.DamageMod.Length - 1);
            for (int j = 0; j <= loopTo2; j++)
            {
                Array.Resize(ref FCDarray, FCDarray.Length + 1);
                FCDarray[ByteIndex] = FCD.DamageMod[j];
                ByteIndex += 1;
            }


            // The 3 padding bytes are zero, because Array.Resize fills new elements with zeros.
            Array.Resize(ref FCDarray, FCDarray.Length + 3);
            ByteIndex += 3;

            return FCDarray;
        }


        public FeatureClassDataType[] ReadXmlFCD(string FeatureDataFilePath)
        {
            if (!File.Exists(FeatureDataFilePath))
                return null;

            List<FeatureClassDataType> featureDataEntries = new List<FeatureClassDataType>();
            FeatureClassDataType currentFCD = new FeatureClassDataType();
            bool isInFCDRecord = false;

            using (XmlReader reader = XmlReader.Create(FeatureDataFilePath))
            {
                while (reader.Read())
                {
                    // Only element nodes are handled. Text and end-element nodes are skipped.
                    if (reader.NodeType != XmlNodeType.Element) continue;
                    string elementName = reader.Name;

                    if (elementName == "FCD")
                    {
                        // A record is committed only when the next <FCD> starts or the document
                        // ends, so the last record is added after the loop.
                        if (isInFCDRecord)
                            featureDataEntries.Add(currentFCD);

                        currentFCD = new FeatureClassDataType
                        {
                            Detection = new byte[8],
                            DamageMod = new byte[11]
                        };

                        string Num = reader.GetAttribute("Num");
                        isInFCDRecord = true;
                        continue;
                    }

                    // Elements before the first <FCD>, such as the FCDRecords root, are ignored.
                    if (!isInFCDRecord) continue;

                    // Advances to the element's text node. For an empty element like <Name/> this
                    // moves to the next node instead, and the empty or newline check below treats
                    // that value as "".
                    reader.Read(); // Move to value
                    string value = reader.Value;
                    // Whitespace spanning a line break means the element held child elements
                    // rather than a value. It is cleared so that no numeric field picks it up.
                    if (string.IsNullOrEmpty(value) || value.Contains(Environment.NewLine))
                        value = "";

                    // Fields that are missing or non-numeric keep their default of zero. Name
                    // keeps null.
                    if (elementName == "CtIdx" && Versioned.IsNumeric(value))
                        currentFCD.Index = Conversions.ToShort(value);
                    else if (elementName == "RepairTime" && Versioned.IsNumeric(value))
                        currentFCD.RepairTime = Conversions.ToShort(value);
                    else if (elementName == "DisplayPriority" && Versioned.IsNumeric(value))
                        currentFCD.Priority = Conversions.ToByte(value);
                    else if (elementName == "Flags" && Versioned.IsNumeric(value))
                        currentFCD.Flags = Conversions.ToUShort(value);
                    else if (elementName == "Name")
                    {
                        value = value.Trim();
                        // Names longer than 20 characters are cut to 20. Shorter names are left
                        // short, and WriteFCD pads them later.
                        currentFCD.Name = value.Length <= 20 ? value.ToCharArray() : value.Substring(0, 20).ToCharArray();
                    }
                    else if (elementName == "HitPoints" && Versioned.IsNumeric(value))
                        currentFCD.HitPoints = Conversions.ToShort(value);
                    else if (elementName == "RampHeight" && Versioned.IsNumeric(value))
                        currentFCD.Height = Conversions.ToShort(value);
                    else if (elementName == "RampAngle" && Versioned.IsNumeric(value))
                        currentFCD.Angle = Conversions.ToSingle(value);
                    else if (elementName == "RadarIdx" && Versioned.IsNumeric(value))
                        currentFCD.RadarType = Conversions.ToShort(value);
                    else if (Versioned.IsNumeric(value))
                    {
                        int detectionIndex = GetDetectionIndex(elementName);
                        // Both lookups are tried for every other numeric element. An element name
                        // matches at most one table, and unknown names return -1, so they are
                        // ignored.
                        if (detectionIndex >= 0 && detectionIndex < currentFCD.Detection.Length)
                            currentFCD.Detection[detectionIndex] = Conversions.ToByte(value);

                        int damageIndex = GetDamageIndex(elementName);
                        if (damageIndex >= 0 && damageIndex < currentFCD.DamageMod.Length)
                            currentFCD.DamageMod[damageIndex] = Conversions.ToByte(value);
                    }
                }
            }

            if (isInFCDRecord)
                featureDataEntries.Add(currentFCD);

            return featureDataEntries.ToArray();
        }

        public FeatureClassDataType[] ReadXmlFCD_good(string FeatureDataFilePath)
        {
            if (!File.Exists(FeatureDataFilePath))
                return null;

            List<FeatureClassDataType> featureDataEntries = new List<FeatureClassDataType>();
            FeatureClassDataType currentFCD = new FeatureClassDataType
            {
                Detection = new byte[8],
                DamageMod = new byte[11]
            };

            using (XmlReader reader = XmlReader.Create(FeatureDataFilePath))
            {
                bool isInFCDRecord = false;

                while (reader.Read())
                {
                    // Like ReadXmlFCD, this version adds the final record after the loop.
                    if (reader.IsStartElement())
                    {
                        string name = reader.Name;

                        if (name == "FCD")
                        {
                            if (isInFCDRecord)
                                featureDataEntries.Add(currentFCD);

                            currentFCD = new FeatureClassDataType
                            {
                                Detection = new byte[8],
                                DamageMod = new byte[11]
                            };
                            isInFCDRecord = true;
                        }
                        else if (isInFCDRecord)
                        {
                            reader.Read(); // content node
                            string value = reader.Value.Trim();

                            // Every field except Name is assigned only when its trimmed text
                            // is numeric.
                            if (Versioned.IsNumeric(value) || name == "Name")
                            {
                                if (name == "CtIdx")
                                    currentFCD.Index = Conversions.ToShort(value);
                                else if (name == "RepairTime")
                                    currentFCD.RepairTime = Conversions.ToShort(value);
                                else if (name == "DisplayPriority")
                                    currentFCD.Priority = Conversions.ToByte(value);
                                else if (name == "Flags")
                                    currentFCD.Flags = Conversions.ToUShort(value);
                                else if (name == "Name")
                                    currentFCD.Name = value.Length <= 20 ? value.ToCharArray() : value.Substring(0, 20).ToCharArray();
                                else if (name == "HitPoints")
                                    currentFCD.HitPoints = Conversions.ToShort(value);
                                else if (name == "RampHeight")
                                    currentFCD.Height = Conversions.ToShort(value);
                                else if (name == "RampAngle")
                                    currentFCD.Angle = Conversions.ToSingle(value);
                                else if (name == "RadarIdx")
                                    currentFCD.RadarType = Conversions.ToShort(value);
                                else
                                {
                                    int detectionIndex = GetDetectionIndex(name);
                                    if (detectionIndex != -1)
                                        currentFCD.Detection[detectionIndex] = Conversions.ToByte(value);

                                    int damageIndex = GetDamageIndex(name);
                                    if (damageIndex != -1)
                                        currentFCD.DamageMod[damageIndex] = Conversions.ToByte(value);
                                }
                            }
                        }
                    }
                }

                if (isInFCDRecord)
                    featureDataEntries.Add(currentFCD);
            }

            return featureDataEntries.ToArray();
        }

        private int GetDetectionIndex(string elementName)
        {
            for (int i = 0; i < 8; i++)
            {
                // Element names are built the same way WriteXmlFCD writes them, so index i
                // round-trips through "Det_" + MoveTypeToString(i).
                if (elementName == "Det_" + L.MoveTypeToString(i))
                    return i;
            }
            return -1;
        }

        private int GetDamageIndex(string elementName)
        {
            for (int i = 0; i <= 10; i++)
            {
                // Index 0 is always named "None". Other names drop "Dam" from
                // DamageDataTypeToString to match the tags written by WriteXmlFCD.
                string damageTypeName = (i == 0) ? "None" : L.DamageDataTypeToString(i).Replace("Dam", "");
                if (elementName == "Dam_" + damageTypeName)
                    return i;
            }
            return -1;
        }

        public FeatureClassDataType[] ReadXmlFCDx(string FeatureDataFilePath)
        {
            FeatureClassDataType[] FCD;
            if (File.Exists(FeatureDataFilePath))
            {

                F4Structs F4S = new F4Structs();

                var FCDx = new F4Structs.FeatureClassDataType[0];
                var start = DateTime.Now;
                var Levelnum = 0;
                using (XmlReader reader = XmlReader.Create(FeatureDataFilePath))
                {
                    while (reader.Read())
                    {
                        // Levelnum counts the <FCD> records read so far. Each new <FCD> grows
                        // FCDx by one and fills its last slot.
                        if (reader.IsStartElement())
                        {
                            if (Operators.CompareString(reader.Name, "FCDRecords", false) != 0)
                            {
                                if (Operators.CompareString(reader.Name, "FCD", false) == 0)
                                {
                                    string Num = reader["Num"];
                                    Levelnum = checked(Levelnum + 1);
                                    Array.Resize(ref FCDx, Levelnum);
                                    Array.Resize(ref FCDx[checked(Levelnum - 1)].Detection, 8);
                                    Array.Resize(ref FCDx[checked(Levelnum - 1)].DamageMod, 11);
                                }
                            }
                        }

                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            string Name = reader.Name;
                            reader.Read();
                            string value = ((string.IsNullOrEmpty(reader.Value) || reader.Value.Contains(Environment.NewLine)) ? "" : reader.Value);
                            if (Operators.CompareString(Name, "CtIdx", false) == 0 && Versioned.IsNumeric(value))
                            {
                                FCDx[checked(Levelnum - 1)].Index = Conversions.ToShort(value);
                            }


                            if (Operators.CompareString(Name, "RepairTime", false) == 0 && Versioned.IsNumeric(value))
                            {
                                FCDx[checked(Levelnum - 1)].RepairTime = Conversions.ToShort(value);
                            }


                            if (Operators.CompareString(Name, "DisplayPriority", false) == 0 && Versioned.IsNumeric(value))
                            {
                                FCDx[checked(Levelnum - 1)].Priority = Conversions.ToByte(value);
                            }


                            if (Operators.CompareString(Name, "Flags", false) == 0 && Versioned.IsNumeric(value))
                            {
                                FCDx[checked(Levelnum - 1)].Flags = Conversions.ToUShort(value);
                            }


                            if (Operators.CompareString(Name, "Name", false) == 0)
                            {
                                string Left = Strings.Trim(value);
                                if (Left.Length > 20)
                                {
                                    FCDx[checked(Levelnum - 1)].Name = Conversions.ToCharArrayRankOne(Strings.Mid(Left, 1, 20));
                                }
                                else
                                {
                                    FCDx[checked(Levelnum - 1)].Name = Conversions.ToCharArrayRankOne(Left);
                                }

                            }

                            if (Operators.CompareString(Name, "HitPoints", false) == 0 && Versioned.IsNumeric(value))
                            {
                                FCDx[checked(Levelnum - 1)].HitPoints = Conversions.ToShort(value);
                            }


                            if (Operators.CompareString(Name, "RampHeight", false) == 0 && Versioned.IsNumeric(value))
                            {
                                FCDx[checked(Levelnum - 1)].Height = Conversions.ToShort(value);
                            }


                            if (Operators.CompareString(Name, "RampAngle", false) == 0 && Versioned.IsNumeric(value))
                            {
                                FCDx[checked(Levelnum - 1)].Angle = Conversions.ToSingle(value);
                            }


                            if (Operators.CompareString(Name, "RadarIdx", false) == 0 && Versioned.IsNumeric(value))
                            {
                                FCDx[checked(Levelnum - 1)].RadarType = Conversions.ToShort(value);
                            }


                            int m = 0;
                            do
                            {
                                if (Operators.CompareString(Name, "Det_" + this.L.MoveTypeToString(m), false) == 0 && Versioned.IsNumeric(value))
                                {
                                    FCDx[checked(Levelnum - 1)].Detection[m] = Conversions.ToByte(value);
                                }

                                m = checked(m + 1);
                            }
                            while (!(m > 7));
                            int m2 = 0;
                            do
                            {
                                string mt;
                                if (m2 == 0)
                                {
                                    mt = "None";
                                }
                                else
                                {
                                    mt = this.L.DamageDataTypeToString(m2).Replace("Dam", "").ToString();
                                }

                                if (Operators.CompareString(Name, "Dam_" + mt, false) == 0 && Versioned.IsNumeric(value))
                                {
                                    FCDx[checked(Levelnum - 1)].DamageMod[m2] = Conversions.ToByte(value);
                                }

                                m2 = checked(m2 + 1);
                            }
                            while (!(m2 > 10));
                        }
                    }
                }
                FCD = FCDx;
            }
            else
            {
                FCD = null;
            }

            return FCD;
        }

        public bool WriteXmlFCD(FeatureClassDataType[] FeatureDataEntries, string fName)
        {
            bool WriteXmlFCD;
            if (FeatureDataEntries == null)
            {
                WriteXmlFCD = false;
            }
            else
            {
                string tempFeatureFilePath;
                // The XML is built in a sibling "_Temp.xml" file and then copied over fName. A
                // leftover temp file from an earlier run is deleted first.
                tempFeatureFilePath = Path.GetDirectoryName(fName) + @"\" + Path.GetFileNameWithoutExtension(fName) + "_Temp.xml";
                if (File.Exists(tempFeatureFilePath))
                {
                    File.Delete(tempFeatureFilePath);
                }
                if (!File.Exists(tempFeatureFilePath))
                {
                    XmlWriter XmlWtr = XmlWriter.Create(tempFeatureFilePath, new XmlWriterSettings
                    {
                        Indent = true,
                        IndentChars = "    "
                    });
                    XmlWtr.WriteStartDocument();
                    XmlWtr.WriteStartElement("FCDRecords");
                    CultureInfo ci = new CultureInfo("en-US", false);
                    NumberFormatInfo provider = ci.NumberFormat;
                    int FCDnum = checked(FeatureDataEntries.Length - 1);
                    for (int n = 0, loopTo = FCDnum; n <= loopTo; n++)
                    {
                        string DataTxt = new string(FeatureDataEntries[n].Name);
                        // NUL and char 5 padding from the binary name are turned into spaces and
                        // then trimmed away.
                        DataTxt = DataTxt.Replace('\0', ' ');
                        DataTxt = DataTxt.Replace((char)5, ' ');
                        DataTxt = Strings.Trim(DataTxt);
                        // CompareString treats null as equal to "", so an empty name is written as
                        // a single space.
                        if (Operators.CompareString(DataTxt, null, false) == 0)
                        {
                            DataTxt = " ";
                        }
                        XmlWtr.WriteStartElement("FCD");
                        XmlWtr.WriteAttributeString("Num", Conversions.ToString(n));
                        XmlWtr.WriteElementString("CtIdx", FeatureDataEntries[n].Index.ToString());
                        XmlWtr.WriteElementString("RepairTime", FeatureDataEntries[n].RepairTime.ToString());
                        XmlWtr.WriteElementString("DisplayPriority", FeatureDataEntries[n].Priority.ToString());
                        XmlWtr.WriteElementString("Flags", FeatureDataEntries[n].Flags.ToString());
                        XmlWtr.WriteElementString("Name", DataTxt.ToString());
                        XmlWtr.WriteElementString("HitPoints", FeatureDataEntries[n].HitPoints.ToString());
                        XmlWtr.WriteElementString("RampHeight", FeatureDataEntries[n].Height.ToString());
                        // The angle is rounded half away from zero to 3 decimals. For example,
                        // 12.34567 becomes 12345.67, then 12346, then 12.346.
                        provider.NumberDecimalDigits = 3;
                        double factor = Math.Pow(10.0, provider.NumberDecimalDigits);
                        double temp = FeatureDataEntries[n].Angle;
                        temp *= factor;
                        temp = Math.Round(temp, MidpointRounding.AwayFromZero);
                        // The "F" format uses provider.NumberDecimalDigits, which was set to 3
                        // above, with an en-US "." separator regardless of thread culture.
                        XmlWtr.WriteElementString("RampAngle", (temp / factor).ToString("F", provider));

                        XmlWtr.WriteElementString("RadarIdx", FeatureDataEntries[n].RadarType.ToString());
                        int m = 0;
                        do
                        {
                            // Requires Detection to have at least 8 and DamageMod at least 11
                            // entries, or indexing throws.
                            XmlWtr.WriteElementString("Det_" + this.L.MoveTypeToString(m), FeatureDataEntries[n].Detection[m].ToString());
                            m = checked(m + 1);
                        }
                        while (!(m > 7));
                        int m2 = 0;
                        do
                        {
                            string mt;
                            if (m2 == 0)
                            {
                                mt = "None";
                            }
                            else
                            {
                                mt = this.L.DamageDataTypeToString(m2).Replace("Dam", "").ToString();
                            }

                            XmlWtr.WriteElementString("Dam_" + mt, FeatureDataEntries[n].DamageMod[m2].ToString());
                            m2 = checked(m2 + 1);
                        }
                        while (!(m2 > 10));
                        XmlWtr.WriteEndElement();
                    }
                    XmlWtr.WriteEndDocument();
                    XmlWtr.Close();
                    // Appends a trailing newline after the closed XML document.
                    using (StreamWriter fileWtr = File.AppendText(tempFeatureFilePath))
                    {
                        fileWtr.WriteLine("");
                    }
                }
                if (File.Exists(fName))
                {
                    // The old file is deleted before the copy because File.Copy without overwrite
                    // throws if the target exists.
                    File.Delete(fName); // delete existing file
                }
                File.Copy(tempFeatureFilePath, fName);
                if (File.Exists(tempFeatureFilePath))
                {
                    File.Delete(tempFeatureFilePath); // delete temp file
                }

                WriteXmlFCD = true;
            }

            return WriteXmlFCD;
        }

    }
}
