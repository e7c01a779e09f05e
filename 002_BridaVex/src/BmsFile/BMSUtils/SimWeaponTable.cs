using System.Xml;
using System;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Microsoft.VisualBasic;
using System.Text;
using System.IO;
using static BridaVex.BmsFile.BMSUtils.F4Structs;

namespace BridaVex.BmsFile.BMSUtils
{
    public class SimWeaponTable
    {
        public F4Structs.SimWeaponDataType[] LoadSWD(string DefaultDir, string fName, ref bool ReadXml)
        {

            // The thread culture is forced to en-US with a '.' separator, so float parsing in the
            // readers below does not depend on the user's locale; this stays in effect for the
            // calling thread after the method returns.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";

            // Load Sim Weapon Table file
            F4Structs.SimWeaponDataType[] ReturnEnties = null;

            // ReadXml is both an input and an output: it is cleared whenever the binary file is
            // loaded instead, so the caller saves back in the format actually read.
            if (ReadXml)
            {
                if (File.Exists(fName))
                {
                    ReturnEnties = ReadXmlSWD(fName);
                }
                else
                {
                    // The name is lowercased before the replace so a differently cased
                    // "Falcon4_SWD.xml" still maps to the binary name; the resulting path is
                    // lowercase.
                    fName = Strings.LCase(fName);
                    fName = fName.Replace("falcon4_swd.xml", "falcon4.swd");
                    if (File.Exists(fName))
                    {
                        ReturnEnties = ReadSimWpnTable(fName);
                        ReadXml = false;
                    }
                    else
                    {
                        // DefaultDir is joined by plain concatenation, so it must end with a path
                        // separator.
                        fName = DefaultDir + "falcon4_swd.xml";
                        if (File.Exists(fName))
                        {
                            ReturnEnties = ReadXmlSWD(fName);
                        }
                        else
                        {
                            fName = Strings.LCase(fName);
                            fName = fName.Replace("falcon4_swd.xml", "falcon4.swd");
                            if (File.Exists(fName))
                            {
                                ReturnEnties = ReadSimWpnTable(fName);
                                ReadXml = false;
                            }
                        }

                    }
                }
            }
            else
            {
                if (File.Exists(fName))
                {
                    ReturnEnties = ReadSimWpnTable(fName);
                }
                else
                {
                    fName = DefaultDir + "falcon4.swd";
                    if (File.Exists(fName))
                    {
                        ReturnEnties = ReadSimWpnTable(fName);
                    }
                }
            }

            // Returns null when none of the candidate files exist.
            return ReturnEnties;
        }

        /// <summary>
        /// Writes the table as XML or binary depending on ReadXml; returns false for a null array
        /// or when the binary write throws.
        /// </summary>
        public bool SaveSWD(F4Structs.SimWeaponDataType[] SimWeaponDataEntries, string fName, ref bool ReadXml)
        {

            bool Status = false;
            if (Information.IsNothing((object)SimWeaponDataEntries))
                return false;

            // save Sim_Table file
            if (ReadXml)
            {
                Status = WriteXmlSWD(SimWeaponDataEntries, fName);
            }
            else
            {
                byte[] BinaryData = new byte[1];

                // Convert Sim_Table to binaryData
                BinaryData = WriteFalconSWD(SimWeaponDataEntries);

                // save binaryData
                try
                {
                    // OpenOrCreate does not truncate, so when the new data is shorter than an
                    // existing file the old trailing bytes remain after it.
                    using (var withBlock = new FileStream(fName, FileMode.OpenOrCreate))
                    {
                        withBlock.Write(BinaryData, 0, BinaryData.Length);
                        withBlock.Close();

                        Status = true;
                    }
                }
                catch (Exception)
                {
                    Status = false;
                }
            }

            return Status;
        }

        /// <summary>
        /// Returns a copy with its own mnemonic array, so changing the copy's characters does not
        /// touch the source; src.mnemonic must not be null.
        /// </summary>
        public F4Structs.SimWeaponDataType CopySimWeaponDataType(ref F4Structs.SimWeaponDataType src)
        {
            F4Structs.SimWeaponDataType dst = new F4Structs.SimWeaponDataType();
            dst.area = src.area;
            dst.cd = src.cd;
            dst.dataIdx = src.dataIdx;
            dst.domain = src.domain;
            dst.flags = src.flags;

            // The length expression equals src.mnemonic.Length.
            dst.mnemonic = new char[src.mnemonic.Count() - 1 + 1];

            Array.Copy((Array)src.mnemonic, (Array)dst.mnemonic, src.mnemonic.Length);

            dst.weaponClass = src.weaponClass;
            dst.weaponType = src.weaponType;
            dst.weight = src.weight;
            dst.xEjection = src.xEjection;
            dst.yEjection = src.yEjection;
            dst.zEjection = src.zEjection;
            return dst;
        }

        public F4Structs.SimWeaponDataType[] ReadSimWpnTable(string SimWpnTableFilePath)
        {
            if (!File.Exists(SimWpnTableFilePath))
                return null;


            FileStream stream;

            // load  file in memory
            stream = new FileStream(SimWpnTableFilePath, FileMode.Open, FileAccess.Read);
            // The buffer is one byte longer than the file, so the last byte stays zero and is
            // never read as record data.
            byte[] buffer = new byte[(int)stream.Length + 1];
            stream.Read(buffer, 0, (int)stream.Length);
            stream.Close();

            int i = 0;
            // The file starts with a 2-byte record count; every record after it is a fixed 52-byte
            // block, read in the same field order WriteSWD writes.
            short k = BitConverter.ToInt16(buffer, i);
            i += 2;

            // A count of zero gives an empty array; the count comes from the file alone, so the
            // file length must hold k full records for the reads below to stay in bounds.
            F4Structs.SimWeaponDataType[] SWT = new F4Structs.SimWeaponDataType[k - 1 + 1];
            int loopTo = k - 1;
            for (int j = 0; j <= loopTo; j++)
            {
                var SWD_Record = new F4Structs.SimWeaponDataType();
                SWD_Record.flags = BitConverter.ToInt32(buffer, i);
                i += 4;
                SWD_Record.cd = BitConverter.ToSingle(buffer, i);
                i += 4;
                SWD_Record.weight = BitConverter.ToSingle(buffer, i);
                i += 4;
                SWD_Record.area = BitConverter.ToSingle(buffer, i);
                i += 4;
                SWD_Record.xEjection = BitConverter.ToSingle(buffer, i);
                i += 4;
                SWD_Record.yEjection = BitConverter.ToSingle(buffer, i);
                i += 4;
                SWD_Record.zEjection = BitConverter.ToSingle(buffer, i);
                i += 4;

                Array.Resize(ref SWD_Record.mnemonic, 8);
                // The mnemonic is exactly 8 bytes decoded with the system default code page, so
                // trailing zero bytes come through as '\0' characters.
                SWD_Record.mnemonic = Conversions.ToCharArrayRankOne(Encoding.Default.GetString(buffer, i, 8));
                i += 8;

                SWD_Record.weaponClass = BitConverter.ToInt32(buffer, i);
                i += 4;
                SWD_Record.domain = BitConverter.ToInt32(buffer, i);
                i += 4;
                SWD_Record.weaponType = BitConverter.ToInt32(buffer, i);
                i += 4;
                SWD_Record.dataIdx = BitConverter.ToInt32(buffer, i);
                i += 4;

                SWT[j] = SWD_Record;
            }

            return SWT;
        }

        public byte[] WriteFalconSWD(F4Structs.SimWeaponDataType[] SWD)
        {
            byte[] ReturnData = new byte[1];
            int i = 0;
            Array src;

            // cnt
            src = BitConverter.GetBytes(SWD.Length);
            Array.Resize(ref ReturnData, 2);
            // Only the low 2 bytes of the 32-bit length are written, matching the 2-byte count
            // ReadSimWpnTable reads; for example 300 entries are written as 0x2C 0x01.
            Array.Copy(src, 0, (Array)ReturnData, i, 2);
            i += 2;


            int loopTo = SWD.Length - 1;
            for (int j = 0; j <= loopTo; j++)
            {
                byte[] data = WriteSWD(SWD[j]);

                // The buffer grows by one record per entry, so the result is always 2 + 52 *
                // SWD.Length bytes; for example 10 entries give 522 bytes.
                Array.Resize(ref ReturnData, ReturnData.Length + data.Length);
                Array.Copy(data, 0, (Array)ReturnData, i, data.Length);
                i += data.Length;
            }

            return ReturnData;
        }

        /// <summary>
        /// Builds one 52-byte record: seven 4-byte numbers, an 8-byte mnemonic and four 4-byte
        /// integers, in the order ReadSimWpnTable expects.
        /// </summary>
        public byte[] WriteSWD(F4Structs.SimWeaponDataType SWD)
        {
            byte[] ReturnData = new byte[1];
            int i = 0;
            Array src;

            // SWD flags
            src = BitConverter.GetBytes(SWD.flags);
            Array.Resize(ref ReturnData, 4);
            Array.Copy(src, 0, (Array)ReturnData, i, 4);
            i += 4;

            // SWD Cd
            src = BitConverter.GetBytes(SWD.cd);
            Array.Resize(ref ReturnData, ReturnData.Length + 4);
            Array.Copy(src, 0, (Array)ReturnData, i, 4);
            i += 4;

            // SWD weight
            src = BitConverter.GetBytes(SWD.weight);
            Array.Resize(ref ReturnData, ReturnData.Length + 4);
            Array.Copy(src, 0, (Array)ReturnData, i, 4);
            i += 4;

            // SWD area
            src = BitConverter.GetBytes(SWD.area);
            Array.Resize(ref ReturnData, ReturnData.Length + 4);
            Array.Copy(src, 0, (Array)ReturnData, i, 4);
            i += 4;

            // SWD xEjection
            src = BitConverter.GetBytes(SWD.xEjection);
            Array.Resize(ref ReturnData, ReturnData.Length + 4);
            Array.Copy(src, 0, (Array)ReturnData, i, 4);
            i += 4;

            // SWD yEjection
            src = BitConverter.GetBytes(SWD.yEjection);
            Array.Resize(ref ReturnData, ReturnData.Length + 4);
            Array.Copy(src, 0, (Array)ReturnData, i, 4);
            i += 4;

            // SWD zEjection
            src = BitConverter.GetBytes(SWD.zEjection);
            Array.Resize(ref ReturnData, ReturnData.Length + 4);
            Array.Copy(src, 0, (Array)ReturnData, i, 4);
            i += 4;

            // SWD mnemonic(8) char
            Array.Resize(ref SWD.mnemonic, 8);
            int j = 0;
            do
            {
                Array.Resize(ref ReturnData, ReturnData.Length + 1);
                // Convert.ToByte throws for a character above 255, so the mnemonic must stay
                // within single-byte characters.
                ReturnData[i] = Convert.ToByte(SWD.mnemonic[j]);
                i += 1;
                j += 1;
            }
            while (j <= 7);

            // SWD weaponClass
            src = BitConverter.GetBytes(SWD.weaponClass);
            Array.Resize(ref ReturnData, ReturnData.Length + 4);
            Array.Copy(src, 0, (Array)ReturnData, i, 4);
            i += 4;

            // SWD domain
            src = BitConverter.GetBytes(SWD.domain);
            Array.Resize(ref ReturnData, ReturnData.Length + 4);
            Array.Copy(src, 0, (Array)ReturnData, i, 4);
            i += 4;

            // SWD weaponType
            src = BitConverter.GetBytes(SWD.weaponType);
            Array.Resize(ref ReturnData, ReturnData.Length + 4);
            Array.Copy(src, 0, (Array)ReturnData, i, 4);
            i += 4;

            // SWD dataIdx
            src = BitConverter.GetBytes(SWD.dataIdx);
            Array.Resize(ref ReturnData, ReturnData.Length + 4);
            Array.Copy(src, 0, (Array)ReturnData, i, 4);
            i += 4;

            return ReturnData;
        }

        // Use XmlReader for deserialization.
        public F4Structs.SimWeaponDataType[] ReadXmlSWD(string SimWpnTableFilePath)
        {
            if (!File.Exists(SimWpnTableFilePath))
                return null;

            var temp = new List<SimWeaponDataType>();
            var cur  = new SimWeaponDataType();
            bool started = false;
            bool advanced = false;

            using (var reader = XmlReader.Create(SimWpnTableFilePath))
            {
                while (advanced || reader.Read())
                {
                    advanced = false;
                    if (reader.NodeType != XmlNodeType.Element)
                        continue;

                    string name = reader.Name;

                    // new record
                    if (name == "SWD")
                    {
                        // The previous record is stored only when the next <SWD> begins, and the
                        // last one after the loop ends.
                        if (started)
                            temp.Add(cur);

                        cur     = new SimWeaponDataType();
                        started = true;
                        continue;
                    }

                    // before first <SWD>, ignore
                    if (!started)
                        continue;

                    // pull element text with one call:
                    string val = reader.ReadElementContentAsString().Trim();
                    advanced = true;

                    // Unknown element names are ignored, and a repeated element overwrites the
                    // earlier value.
                    switch (name)
                    {
                        case "Flags":
                            if (int.TryParse(val, out int i0)) cur.flags = i0;
                            break;

                        case "Drag":
                            if (float.TryParse(val, out float f1)) cur.cd = f1;
                            break;

                        case "Weight":
                            if (float.TryParse(val, out float f2)) cur.weight = f2;
                            break;

                        case "Area":
                            if (float.TryParse(val, out float f3)) cur.area = f3;
                            break;

                        case "EjectX":
                            if (float.TryParse(val, out float f4)) cur.xEjection = f4;
                            break;

                        case "EjectY":
                            if (float.TryParse(val, out float f5)) cur.yEjection = f5;
                            break;

                        case "EjectZ":
                            if (float.TryParse(val, out float f6)) cur.zEjection = f6;
                            break;

                        // Names longer than 8 characters are cut to the first 8 so they fit the
                        // fixed 8-byte binary field.
                        case "WpnName":
                            // limiting to 8 chars:
                            cur.mnemonic = val.Length <= 8
                                ? val.ToCharArray()
                                : val.Substring(0, 8).ToCharArray();
                            break;

                        case "WpnClass":
                            if (int.TryParse(val, out int i1)) cur.weaponClass = i1;
                            break;

                        case "Domain":
                            if (int.TryParse(val, out int i2)) cur.domain = i2;
                            break;

                        case "WpnType":
                            if (int.TryParse(val, out int i3)) cur.weaponType = i3;
                            break;

                        case "WpnDatIdx":
                            if (int.TryParse(val, out int i4)) cur.dataIdx = i4;
                            break;
                    }
                }

                // catch the last record:
                if (started)
                    temp.Add(cur);
            }

            // A file with no <SWD> element returns an empty array, not null.
            return temp.ToArray();
        }



        // reads SWD Simulated Weapon Tables and outputs the data as SimWeaponDataType entries
        public F4Structs.SimWeaponDataType[] ReadXmlSWDOrg(string SimWpnTableFilePath)
        {
            if (!File.Exists(SimWpnTableFilePath))
                return null;

            List<SimWeaponDataType> TempList = new List<SimWeaponDataType>();
            int Cntr = 0;
            SimWeaponDataType NewEntry = new SimWeaponDataType();
            SimWeaponDataType[] ReturnEnties;

            using (XmlReader reader = XmlReader.Create(SimWpnTableFilePath))
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        string name = reader.Name;
                        if (name == "SWD")
                        {
                            // add entry to list
                            if (Cntr > 0)
                                TempList.Add(NewEntry);

                            // clear current entry
                            NewEntry = new SimWeaponDataType();
                            Cntr += 1;
                        }
                        else if (reader.NodeType == XmlNodeType.Element)
                        {
                            reader.Read();
                            // An element with no text, or a nested element, yields an empty value,
                            // which fails the numeric check and leaves the field unchanged.
                            string value = reader.NodeType == XmlNodeType.Text ? reader.Value.Trim() : "";

                            switch (name)
                            {
                                case "Flags":
                                    if (Information.IsNumeric(value)) NewEntry.flags = Conversions.ToInteger(value);
                                    break;

                                case "Drag":
                                    if (Information.IsNumeric(value)) NewEntry.cd = Conversions.ToSingle(value);
                                    break;

                                case "Weight":
                                    if (Information.IsNumeric(value)) NewEntry.weight = Conversions.ToSingle(value);
                                    break;

                                case "Area":
                                    if (Information.IsNumeric(value)) NewEntry.area = Conversions.ToSingle(value);
                                    break;

                                case "EjectX":
                                    if (Information.IsNumeric(value)) NewEntry.xEjection = Conversions.ToSingle(value);
                                    break;

                                case "EjectY":
                                    if (Information.IsNumeric(value)) NewEntry.yEjection = Conversions.ToSingle(value);
                                    break;

                                case "EjectZ":
                                    if (Information.IsNumeric(value)) NewEntry.zEjection = Conversions.ToSingle(value);
                                    break;

                                case "WpnName":
                                    // Strings.Mid is 1-based, so (value, 1, 8) takes the first 8
                                    // characters.
                                    if (value.Length <= 8)
                                        NewEntry.mnemonic = Conversions.ToCharArrayRankOne(value);
                                    else
                                        NewEntry.mnemonic = Conversions.ToCharArrayRankOne(Strings.Mid(value, 1, 8));
                                    break;

                                case "WpnClass":
                                    if (Information.IsNumeric(value)) NewEntry.weaponClass = Conversions.ToInteger(value);
                                    break;

                                case "Domain":
                                    if (Information.IsNumeric(value)) NewEntry.domain = Conversions.ToInteger(value);
                                    break;

                                case "WpnType":
                                    if (Information.IsNumeric(value)) NewEntry.weaponType = Conversions.ToInteger(value);
                                    break;

                                case "WpnDatIdx":
                                    if (Information.IsNumeric(value)) NewEntry.dataIdx = Conversions.ToInteger(value);
                                    break;

                            }
                        }
                    }

                }

                if (Cntr > 0)
                    TempList.Add(NewEntry);
            }


            // output list to Sim_Entries Array
            ReturnEnties = TempList.ToArray();

            return ReturnEnties;
        }

        /// <summary>
        /// Reads the same layout into a growing array, indexed by EntryCnt - 1.
        /// </summary>
        public F4Structs.SimWeaponDataType[] ReadXmlSWDx(string SimWpnTableFilePath)
        {
            if (!File.Exists(SimWpnTableFilePath))
                return null;

            F4Structs.SimWeaponDataType[] Entries = Array.Empty<F4Structs.SimWeaponDataType>();
            int EntryCnt = 0;
            using (XmlReader reader = XmlReader.Create(SimWpnTableFilePath))
            {
                while (reader.Read())
                {

                    // grow the array for each SWD record
                    if (reader.IsStartElement()
                        && Operators.CompareString(reader.Name, "SWDRecords", false) != 0
                        && Operators.CompareString(reader.Name, "SWD", false) == 0)
                    {
                        EntryCnt += 1;
                        Array.Resize(ref Entries, EntryCnt);
                    }

                    if (reader.NodeType != XmlNodeType.Element)
                        continue;

                    var nodename = reader.Name;
                    reader.Read();
                    var nodevalue = string.IsNullOrEmpty(reader.Value) || reader.Value.Contains("\n") ? "" : reader.Value;
                    int idx = EntryCnt - 1;

                    switch (nodename)
                    {
                        case "Flags":
                            if (Information.IsNumeric(nodevalue)) Entries[idx].flags = Conversions.ToInteger(nodevalue);
                            break;

                        case "Drag":
                            if (Information.IsNumeric(nodevalue)) Entries[idx].cd = Conversions.ToSingle(nodevalue);
                            break;

                        case "Weight":
                            if (Information.IsNumeric(nodevalue)) Entries[idx].weight = Conversions.ToSingle(nodevalue);
                            break;

                        case "Area":
                            if (Information.IsNumeric(nodevalue)) Entries[idx].area = Conversions.ToSingle(nodevalue);
                            break;

                        case "EjectX":
                            if (Information.IsNumeric(nodevalue)) Entries[idx].xEjection = Conversions.ToSingle(nodevalue);
                            break;

                        case "EjectY":
                            if (Information.IsNumeric(nodevalue)) Entries[idx].yEjection = Conversions.ToSingle(nodevalue);
                            break;

                        case "EjectZ":
                            if (Information.IsNumeric(nodevalue)) Entries[idx].zEjection = Conversions.ToSingle(nodevalue);
                            break;

                        case "WpnName":
                            Entries[idx].mnemonic = nodevalue.Length <= 8
                                ? Conversions.ToCharArrayRankOne(nodevalue)
                                : Conversions.ToCharArrayRankOne(Strings.Mid(nodevalue, 1, 8));
                            break;

                        case "WpnClass":
                            if (Information.IsNumeric(nodevalue)) Entries[idx].weaponClass = Conversions.ToInteger(nodevalue);
                            break;

                        case "Domain":
                            if (Information.IsNumeric(nodevalue)) Entries[idx].domain = Conversions.ToInteger(nodevalue);
                            break;

                        case "WpnType":
                            if (Information.IsNumeric(nodevalue)) Entries[idx].weaponType = Conversions.ToInteger(nodevalue);
                            break;

                        case "WpnDatIdx":
                            if (Information.IsNumeric(nodevalue)) Entries[idx].dataIdx = Conversions.ToInteger(nodevalue);
                            break;
                    }
                }
            }

            return Entries;
        }

        /// <summary>
        /// Reads one record's fields from a file; a missing file returns a default entry, and when
        /// several records exist later values overwrite earlier ones.
        /// </summary>
        public F4Structs.SimWeaponDataType ReadXmlSWD_Single(string SimWpnFilePath)
        {
            if (!File.Exists(SimWpnFilePath))
                return new SimWeaponDataType();

            // with Reader
            // Create an XML reader for this file.
            F4Structs.SimWeaponDataType NewEntry = new F4Structs.SimWeaponDataType();
            bool advanced = false;
            using (XmlReader reader = XmlReader.Create(SimWpnFilePath))
            {
                while (advanced || reader.Read())
                {
                    advanced = false;
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var nodename = reader.Name;
                        reader.Read();
                        advanced = reader.NodeType == XmlNodeType.Element;
                        // A text value containing a line break is treated as empty, which skips
                        // whitespace between nested elements.
                        var nodevalue = string.IsNullOrEmpty(reader.Value) || reader.Value.Contains("\n") ? "" : reader.Value;

                        if (Operators.CompareString(nodename, "Flags", false) == 0)
                        {
                            if (Information.IsNumeric(nodevalue))
                                NewEntry.flags = Conversions.ToInteger(nodevalue);
                        }

                        if (Operators.CompareString(nodename, "Drag", false) == 0)
                        {
                            if (Information.IsNumeric(nodevalue))
                                NewEntry.cd = Conversions.ToSingle(nodevalue);
                        }

                        if (Operators.CompareString(nodename, "Weight", false) == 0)
                        {
                            if (Information.IsNumeric(nodevalue))
                                NewEntry.weight = Conversions.ToSingle(nodevalue);
                        }


                        if (Operators.CompareString(nodename, "Area", false) == 0)
                        {
                            if (Information.IsNumeric(nodevalue))
                                NewEntry.area = Conversions.ToSingle(nodevalue);
                        }

                        if (Operators.CompareString(nodename, "EjectX", false) == 0)
                        {
                            if (Information.IsNumeric(nodevalue))
                                NewEntry.xEjection = Conversions.ToSingle(nodevalue);
                        }

                        if (Operators.CompareString(nodename, "EjectY", false) == 0)
                        {
                            if (Information.IsNumeric(nodevalue))
                                NewEntry.yEjection = Conversions.ToSingle(nodevalue);
                        }

                        if (Operators.CompareString(nodename, "EjectZ", false) == 0)
                        {
                            if (Information.IsNumeric(nodevalue))
                                NewEntry.zEjection = Conversions.ToSingle(nodevalue);
                        }

                        if (Operators.CompareString(nodename, "WpnName", false) == 0)
                        {
                            if (nodevalue.Length <= 8)
                                NewEntry.mnemonic = Conversions.ToCharArrayRankOne(nodevalue);
                            else
                                NewEntry.mnemonic = Conversions.ToCharArrayRankOne(Strings.Mid(nodevalue, 1, 8));
                        }

                        if (Operators.CompareString(nodename, "WpnClass", false) == 0)
                        {
                            if (Information.IsNumeric(nodevalue))
                                NewEntry.weaponClass = Conversions.ToInteger(nodevalue);
                        }


                        if (Operators.CompareString(nodename, "Domain", false) == 0)
                        {
                            if (Information.IsNumeric(nodevalue))
                                NewEntry.domain = Conversions.ToInteger(nodevalue);
                        }

                        if (Operators.CompareString(nodename, "WpnType", false) == 0)
                        {
                            if (Information.IsNumeric(nodevalue))
                                NewEntry.weaponType = Conversions.ToInteger(nodevalue);
                        }

                        if (Operators.CompareString(nodename, "WpnDatIdx", false) == 0)
                        {
                            if (Information.IsNumeric(nodevalue))
                                NewEntry.dataIdx = Conversions.ToInteger(nodevalue);
                        }
                    } // if NodeType

                } // while

            } // using

            return NewEntry;
        }


        /// <summary>
        /// Writes the table as indented XML to a side "_Temp.xml" file, then replaces fName with
        /// it; always returns true once the array is non-null.
        /// </summary>
        public bool WriteXmlSWD(F4Structs.SimWeaponDataType[] SimWeaponDataEntries, string fName)
        {
            if (SimWeaponDataEntries == null)
                return false;


            // the saved XML file when saved seems to be some odd combination of Cr, Lf and null chars
            // write the file to be saved as "_tmp" and fixp with stream writer 
            // Create a new XmlWriterSettings object
            string tmpFile = Path.GetDirectoryName(fName) + @"\" + Path.GetFileNameWithoutExtension(fName) + "_Temp.xml";
            // An existing temp file is removed first, so the data is always written afresh.
            if (File.Exists(tmpFile))
                File.Delete(tmpFile);
            if (!File.Exists(tmpFile))
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;                          // Specify the indentation.
                settings.IndentChars = "    ";                    // Specify the indent copmosition
                XmlWriter writer = XmlWriter.Create(tmpFile, settings);


                // ensure decimal separator is . to make "computer" .xml files
                NumberFormatInfo SwdNumFmt = new CultureInfo("en-US", false).NumberFormat;

                // output data structure for each weapon entry
                using (writer)
                {
                    var withBlock = writer;
                    withBlock.WriteStartDocument();

                    withBlock.WriteStartElement("SWDRecords");

                    int i;
                    {
                        var loopTo = SimWeaponDataEntries.Length - 1;
                        for (i = 0; i <= loopTo; i++)
                        {
                            string name = new string(SimWeaponDataEntries[i].mnemonic);
                            // stop excessiive carriage returns from stripping the 0's 
                            name = name.Replace('\0', ' ');
                            name = Strings.Trim(name);
                            // An empty name is replaced by a single space.
                            if (Operators.CompareString(name, null, false) == 0)
                                name = " ";


                            withBlock.WriteStartElement("SWD");                 // SWD num
                            // Num records the array position; the readers do not read it back.
                            withBlock.WriteAttributeString("Num", Conversions.ToString(i));

                            withBlock.WriteElementString("Flags", SimWeaponDataEntries[i].flags.ToString());

                            // round to 3 decimals
                            SwdNumFmt.NumberDecimalDigits = 3;
                            // Values are scaled by 1000, rounded half away from zero and scaled
                            // back, for example 0.12345 becomes 123.45, then 123, then "0.123",
                            // and 2.0005 becomes "2.001".
                            var RoundFactor = Math.Pow(10.0d, SwdNumFmt.NumberDecimalDigits);
                            double dblVal = SimWeaponDataEntries[i].cd;
                            dblVal *= RoundFactor;
                            dblVal = Math.Round(dblVal, MidpointRounding.AwayFromZero);
                            // "F" with NumberDecimalDigits 3 always writes exactly three decimals,
                            // such as "5.000".
                            withBlock.WriteElementString("Drag", (dblVal / RoundFactor).ToString("F", SwdNumFmt));         // use "F" format string to ensure 3 decimals written

                            // round to 3 decimals
                            SwdNumFmt.NumberDecimalDigits = 3;
                            RoundFactor = Math.Pow(10.0d, SwdNumFmt.NumberDecimalDigits);
                            dblVal = SimWeaponDataEntries[i].weight;
                            dblVal *= RoundFactor;
                            dblVal = Math.Round(dblVal, MidpointRounding.AwayFromZero);
                            withBlock.WriteElementString("Weight", (dblVal / RoundFactor).ToString("F", SwdNumFmt));

                            // round to 3 decimals
                            SwdNumFmt.NumberDecimalDigits = 3;
                            RoundFactor = Math.Pow(10.0d, SwdNumFmt.NumberDecimalDigits);
                            dblVal = SimWeaponDataEntries[i].area;
                            dblVal *= RoundFactor;
                            dblVal = Math.Round(dblVal, MidpointRounding.AwayFromZero);
                            withBlock.WriteElementString("Area", (dblVal / RoundFactor).ToString("F", SwdNumFmt));

                            // round to 3 decimals
                            SwdNumFmt.NumberDecimalDigits = 3;
                            RoundFactor = Math.Pow(10.0d, SwdNumFmt.NumberDecimalDigits);
                            dblVal = SimWeaponDataEntries[i].xEjection;
                            dblVal *= RoundFactor;
                            dblVal = Math.Round(dblVal, MidpointRounding.AwayFromZero);
                            withBlock.WriteElementString("EjectX", (dblVal / RoundFactor).ToString("F", SwdNumFmt));

                            // round to 3 decimals
                            SwdNumFmt.NumberDecimalDigits = 3;
                            RoundFactor = Math.Pow(10.0d, SwdNumFmt.NumberDecimalDigits);
                            dblVal = SimWeaponDataEntries[i].yEjection;
                            dblVal *= RoundFactor;
                            dblVal = Math.Round(dblVal, MidpointRounding.AwayFromZero);
                            withBlock.WriteElementString("EjectY", (dblVal / RoundFactor).ToString("F", SwdNumFmt));

                            // round to 3 decimals
                            SwdNumFmt.NumberDecimalDigits = 3;
                            RoundFactor = Math.Pow(10.0d, SwdNumFmt.NumberDecimalDigits);
                            dblVal = SimWeaponDataEntries[i].zEjection;
                            dblVal *= RoundFactor;
                            dblVal = Math.Round(dblVal, MidpointRounding.AwayFromZero);
                            withBlock.WriteElementString("EjectZ", (dblVal / RoundFactor).ToString("F", SwdNumFmt));

                            withBlock.WriteElementString("WpnName", name);
                            withBlock.WriteElementString("WpnClass", SimWeaponDataEntries[i].weaponClass.ToString());

                            withBlock.WriteElementString("Domain", SimWeaponDataEntries[i].domain.ToString());
                            withBlock.WriteElementString("WpnType", SimWeaponDataEntries[i].weaponType.ToString());

                            withBlock.WriteElementString("WpnDatIdx", SimWeaponDataEntries[i].dataIdx.ToString());

                            withBlock.WriteEndElement();
                        }
                    }

                    // End Document
                    withBlock.WriteEndDocument();

                    // Close the writer
                    withBlock.Close();

                }

                // add an empty line at end of file
                using (StreamWriter sw = File.AppendText(tmpFile))
                    sw.WriteLine("");
            }

            // Delete dest..... 
            if (File.Exists(fName))
                File.Delete(fName);

            // ...... and copy "fix" temp file to destFile 
            File.Copy(tmpFile, fName);


            //Delete temp file
            if (File.Exists(tmpFile))
                File.Delete(tmpFile);

            return true;
        }
    }
}
