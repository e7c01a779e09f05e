using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Microsoft.VisualBasic.CompilerServices;

namespace BridaVex.BmsFile.BMSUtils;

/// <summary>
/// Loads and saves infrared sensor tables either as a binary .icd file or as XML with converted
/// units.
/// </summary>
public class IRSTTable
{
    /// <summary>
    /// Tries, in order: fName as XML, fName with "falcon4_icd.xml" replaced by "falcon4.icd" as
    /// binary, then the same two names under DefaultDir. ReadXml is set to false whenever a binary
    /// file was loaded, so a later SaveICD writes the same format. Returns null if no candidate
    /// exists. DefaultDir is joined by plain concatenation, so it must end with a separator.
    /// </summary>
    public F4Structs.IRDataType[] LoadICD(string DefaultDir, string fName, ref bool ReadXml)
    {
        // Changes the calling thread's culture and leaves it changed. The XML parsing below
        // converts through culture-sensitive VB conversions and relies on "." as the decimal
        // separator.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
        F4Structs.IRDataType[] IRSTTable = null;
        if (ReadXml)
        {
            if (File.Exists(fName))
            {
                IRSTTable = ReadXmlIRST(fName);
            }
            else
            {
                // Lowercasing lets the Replace match any casing of the file name. The whole path
                // is lowercased with it.
                fName = fName.ToLower();
                fName = fName.Replace("falcon4_icd.xml", "falcon4.icd");
                if (File.Exists(fName))
                {
                    IRSTTable = ReadIRSTTable(fName);
                    ReadXml = false;
                }
                else
                {
                    fName = DefaultDir + "falcon4_icd.xml";
                    if (File.Exists(fName))
                    {
                        IRSTTable = ReadXmlIRST(fName);
                    }
                    else
                    {
                        fName = fName.ToLower();
                        fName = fName.Replace("falcon4_icd.xml", "falcon4.icd");
                        if (File.Exists(fName))
                        {
                            IRSTTable = ReadIRSTTable(fName);
                            ReadXml = false;
                        }
                    }
                }
            }
        }
        else if (File.Exists(fName))
        {
            IRSTTable = ReadIRSTTable(fName);
        }
        else
        {
            fName = DefaultDir + "falcon4.icd";
            if (File.Exists(fName))
            {
                IRSTTable = ReadIRSTTable(fName);
            }
        }
        return IRSTTable;
    }

    /// <summary>
    /// Returns false for a null table or on any write failure. ReadXml picks XML or the binary
    /// layout.
    /// </summary>
    public bool SaveICD(F4Structs.IRDataType[] IRSTDataTable, string fName, ref bool ReadXml)
    {
        var IsSaved = false;
        if (IRSTDataTable == null)
        {
            return false;
        }

        var contents = new byte[1];
        if (ReadXml)
            IsSaved = WriteXmlICD(IRSTDataTable, fName);
        else
        {
            contents = WriteFalconICD(IRSTDataTable);
            try
            {
                using (var output = new FileStream(fName, FileMode.Create))
                {
                    output.Write(contents, 0, contents.Length);
                    output.Close();
                    IsSaved = true;
                }
            }
            catch (Exception)
            {
                // Write errors are reported through the return value, not thrown.
                IsSaved = false;
            }
        }

        return IsSaved;
    }

    /// <summary>
    /// Dest starts unassigned, so every field of the struct must be set here before it can be
    /// returned.
    /// </summary>
    public F4Structs.IRDataType CopyIRDataType(ref F4Structs.IRDataType src)
    {
        F4Structs.IRDataType Dest;

        Dest.FlareChance = src.FlareChance;
        Dest.FOVHalfAngle = src.FOVHalfAngle;
        Dest.GimbalLimitHalfAngle = src.GimbalLimitHalfAngle;
        Dest.GroundFactor = src.GroundFactor;
        Dest.Name = src.Name;
        Dest.NominalRange = src.NominalRange;
        return Dest;
    }

    /// <summary>
    /// Binary layout: an Int16 count, then count records of five 4-byte floats in the order below.
    /// Example: 3 entries take 2 + 3 * 20 = 62 bytes. Names are not stored, so Name stays null.
    /// Returns null if the file is absent.
    /// </summary>
    public F4Structs.IRDataType[] ReadIRSTTable(string IRSTTableFilePath)
    {
        if (!File.Exists(IRSTTableFilePath))
        {
            return null;
        }

        var ICDTableFile = new FileStream(IRSTTableFilePath, FileMode.Open, FileAccess.Read);
        var bytes = new byte[checked((int)ICDTableFile.Length + 1)];
        ICDTableFile.Read(bytes, 0, checked((int)ICDTableFile.Length));
        ICDTableFile.Close();
        var offset = 0;
        var num = BitConverter.ToInt16(bytes, offset);
        offset = checked(offset + 2);
        // A count of 0 gives an empty table. A negative count throws.
        var IRSTTable = new F4Structs.IRDataType[checked(num - 1 + 1)];
        var num4 = checked(num - 1);
        var num5 = 0;
        while (!(num5 > num4))
        {
            var Entry = default(F4Structs.IRDataType);
            Entry.NominalRange = BitConverter.ToSingle(bytes, offset);
            offset = checked(offset + 4);
            Entry.FOVHalfAngle = BitConverter.ToSingle(bytes, offset);
            offset = checked(offset + 4);
            Entry.GimbalLimitHalfAngle = BitConverter.ToSingle(bytes, offset);
            offset = checked(offset + 4);
            Entry.GroundFactor = BitConverter.ToSingle(bytes, offset);
            offset = checked(offset + 4);
            Entry.FlareChance = BitConverter.ToSingle(bytes, offset);
            offset = checked(offset + 4);
            IRSTTable[num5] = Entry;
            num5 = checked(num5 + 1);
        }

        return IRSTTable;
    }

    /// <summary>
    /// Mirror of ReadIRSTTable. Only the first two bytes of the Int32 length are kept, so the count
    /// must fit in an Int16. Output size is 2 + 20 * entries.
    /// </summary>
    public byte[] WriteFalconICD(F4Structs.IRDataType[] ICD)
    {
        var FalconICDFileContents = new byte[1];
        var offset = 0;
        var wvCount = BitConverter.GetBytes(ICD.Length);
        Array.Resize(ref FalconICDFileContents, 2);
        Array.Copy(wvCount, 0, FalconICDFileContents, offset, 2);
        offset = checked(offset + 2);
        var num2 = checked(unchecked(ICD.Length) - 1);
        var num3 = 0;
        while (!(num3 > num2))
        {
            var icdbytes = WriteICD(ICD[num3]);
            Array.Resize(ref FalconICDFileContents, checked(unchecked(FalconICDFileContents.Length) + unchecked(icdbytes.Length)));
            Array.Copy(icdbytes, 0, FalconICDFileContents, offset, icdbytes.Length);
            offset = checked(offset + unchecked(icdbytes.Length));
            num3 = checked(num3 + 1);
        }

        return FalconICDFileContents;
    }

    /// <summary>
    /// Produces exactly 20 bytes. The field order must match what ReadIRSTTable reads back.
    /// </summary>
    public byte[] WriteICD(F4Structs.IRDataType ICD)
    {
        var FalconICDFileContents = new byte[1];
        var offset = 0;
        var wvCount = BitConverter.GetBytes(ICD.NominalRange);
        Array.Resize(ref FalconICDFileContents, 4);
        Array.Copy(wvCount, 0, FalconICDFileContents, offset, 4);
        offset = checked(offset + 4);
        wvCount = BitConverter.GetBytes(ICD.FOVHalfAngle);
        Array.Resize(ref FalconICDFileContents, checked(unchecked(FalconICDFileContents.Length) + 4));
        Array.Copy(wvCount, 0, FalconICDFileContents, offset, 4);
        offset = checked(offset + 4);
        wvCount = BitConverter.GetBytes(ICD.GimbalLimitHalfAngle);
        Array.Resize(ref FalconICDFileContents, checked(unchecked(FalconICDFileContents.Length) + 4));
        Array.Copy(wvCount, 0, FalconICDFileContents, offset, 4);
        offset = checked(offset + 4);
        wvCount = BitConverter.GetBytes(ICD.GroundFactor);
        Array.Resize(ref FalconICDFileContents, checked(unchecked(FalconICDFileContents.Length) + 4));
        Array.Copy(wvCount, 0, FalconICDFileContents, offset, 4);
        offset = checked(offset + 4);
        wvCount = BitConverter.GetBytes(ICD.FlareChance);
        Array.Resize(ref FalconICDFileContents, checked(unchecked(FalconICDFileContents.Length) + 4));
        Array.Copy(wvCount, 0, FalconICDFileContents, offset, 4);
        offset = checked(offset + 4);
        return FalconICDFileContents;
    }

    /// <summary>
    /// Each &lt;ICD&gt; start tag appends an entry named "IRST n" (zero-based), and later child
    /// elements overwrite its fields. Unit conversions: DetectionRange is multiplied by 6076.211.
    /// FOV and GimbalLimit are full angles in degrees, halved and converted to radians (60 -&gt;
    /// 0.5236). FlareChance is a percentage (25 -&gt; 0.25). A field element that appears before
    /// the first &lt;ICD&gt; would index entry -1 and throw.
    /// </summary>
    public F4Structs.IRDataType[] ReadXmlIRST(string IRSTTableFilePath)
    {
        if (!File.Exists(IRSTTableFilePath))
        {
            return null;
        }

        var IRShortDown = Array.Empty<F4Structs.IRDataType>();
        float DEG2RAD = 0.01745329F;
        float NM2FT = 6076.211F;
        using (var reader = XmlReader.Create(IRSTTableFilePath))
        {
            var TableIndex = 0;
            while (reader.Read())
            {
                if (reader.IsStartElement() && !(Operators.CompareString(reader.Name, "ICDRecords", false) == 0) && Operators.CompareString(reader.Name, "ICD", false) == 0)
                {
                    TableIndex = checked(TableIndex + 1);
                    Array.Resize(ref IRShortDown, TableIndex);
                    checked
                    {
                        IRShortDown[TableIndex - 1].Name = "IRST " + Conversions.ToString(TableIndex - 1);
                    }
                }

                if (reader.NodeType == XmlNodeType.Element)
                {
                    var currname = reader.Name;
                    // This moves onto the element's content node, which the loop's own Read then
                    // skips. Elements are therefore expected to be separated by whitespace, as the
                    // indented output of WriteXmlICD is. A value containing a newline (the
                    // whitespace inside <ICD>) is treated as empty and ignored.
                    reader.Read();
                    var currvalue = !string.IsNullOrEmpty(reader.Value) && !reader.Value.Contains("\n") ? reader.Value : "";
                    if (Operators.CompareString(currname, "Name", false) == 0)
                    {
                        IRShortDown[checked(TableIndex - 1)].Name = currvalue;
                    }

                    if (Operators.CompareString(currname, "DetectionRange", false) == 0 && Versioned.IsNumeric(currvalue))
                    {
                        IRShortDown[checked(TableIndex - 1)].NominalRange = (float)(Conversions.ToDouble(currvalue) * NM2FT);
                    }

                    if (Operators.CompareString(currname, "FOV", false) == 0 && Versioned.IsNumeric(currvalue))
                    {
                        IRShortDown[checked(TableIndex - 1)].FOVHalfAngle = (float)(Conversions.ToDouble(currvalue) / 2.0 * DEG2RAD);
                    }

                    if (Operators.CompareString(currname, "GimbalLimit", false) == 0 && Versioned.IsNumeric(currvalue))
                    {
                        IRShortDown[checked(TableIndex - 1)].GimbalLimitHalfAngle = (float)(Conversions.ToDouble(currvalue) / 2.0 * DEG2RAD);
                    }

                    if (Operators.CompareString(currname, "GroundFactor", false) == 0 && Versioned.IsNumeric(currvalue))
                    {
                        IRShortDown[checked(TableIndex - 1)].GroundFactor = Conversions.ToSingle(currvalue);
                    }

                    if (Operators.CompareString(currname, "FlareChance", false) == 0 && Versioned.IsNumeric(currvalue))
                    {
                        IRShortDown[checked(TableIndex - 1)].FlareChance = (float)(Conversions.ToDouble(currvalue) / 100.0);
                    }
                }
            }
        }

        return IRShortDown;
    }

    /// <summary>
    /// Builds "&lt;name&gt;_Temp.xml" next to fName and then copies it over fName. Units are
    /// converted back from the loaded form. Example: a 30000 range gives 30000 * 0.0001646 = 4.938,
    /// written as "4.9". A 0.5236 half-angle gives 0.5236 * 57.29578 * 2 = 60.0. These factors do
    /// not invert the load factors exactly, so round trips can drift slightly.
    /// </summary>
    public bool WriteXmlICD(F4Structs.IRDataType[] IRSTDataTable, string fName)
    {
        if (IRSTDataTable == null)
        {
            return false;
        }

        var tempSaveFilePath = Path.Combine(Path.GetDirectoryName(fName), Path.GetFileNameWithoutExtension(fName) + "_Temp.xml");
        float RAD2DEG = 57.29578F;
        var FT2NM = 0.0001646F;
        if (File.Exists(tempSaveFilePath))
        {
            File.Delete(tempSaveFilePath);
        }

        if (!File.Exists(tempSaveFilePath))
        {
            var x = XmlWriter.Create(tempSaveFilePath, new XmlWriterSettings
            {
                Indent = true,
                IndentChars = @"    "
            });
            x.WriteStartDocument();
            x.WriteStartElement("ICDRecords");
            var endIndex = checked(unchecked(IRSTDataTable.Length) - 1);
            var i = 0;
            while (true)
            {
                var unsigned = i;
                var index = endIndex;
                if (unsigned > index)
                {
                    break;
                }

                x.WriteStartElement("ICD");
                x.WriteAttributeString("Num", Conversions.ToString(i));
                x.WriteElementString("Name", IRSTDataTable[i].Name);
                // useUserOverride false keeps "." as the decimal point regardless of user
                // settings. Each value is rounded with mulFact and then printed with
                // NumberDecimalDigits places: 1 for most fields, 3 for GroundFactor.
                var NFI = new CultureInfo("en-US", false).NumberFormat;
                NFI.NumberDecimalDigits = 1;
                var mulFact = (float)Math.Pow(10.0, NFI.NumberDecimalDigits);
                x.WriteElementString("DetectionRange", (Math.Round(IRSTDataTable[i].NominalRange * FT2NM * mulFact) / mulFact).ToString("F", NFI));
                NFI.NumberDecimalDigits = 1;
                mulFact = (float)Math.Pow(10.0, NFI.NumberDecimalDigits);
                x.WriteElementString("FOV", (Math.Round(IRSTDataTable[i].FOVHalfAngle * RAD2DEG * 2f * mulFact) / mulFact).ToString("F", NFI));
                NFI.NumberDecimalDigits = 1;
                mulFact = (float)Math.Pow(10.0, NFI.NumberDecimalDigits);
                x.WriteElementString("GimbalLimit", (Math.Round(IRSTDataTable[i].GimbalLimitHalfAngle * RAD2DEG * 2f * mulFact) / mulFact).ToString("F", NFI));
                NFI.NumberDecimalDigits = 3;
                mulFact = (float)Math.Pow(10.0, NFI.NumberDecimalDigits);
                x.WriteElementString("GroundFactor", (Math.Round(IRSTDataTable[i].GroundFactor * mulFact) / mulFact).ToString("F", NFI));
                NFI.NumberDecimalDigits = 1;
                mulFact = (float)Math.Pow(10.0, NFI.NumberDecimalDigits);
                x.WriteElementString("FlareChance", (Math.Round(IRSTDataTable[i].FlareChance * 100f * mulFact) / mulFact).ToString("F", NFI));
                x.WriteEndElement();
                i = checked(i + 1);
            }

            x.WriteEndDocument();
            x.Close();
            using (var sw = File.AppendText(tempSaveFilePath))
            {
                sw.WriteLine("");
            }
        }

        // File.Copy does not overwrite, so the target must be removed first.
        if (File.Exists(fName))
        {
            File.Delete(fName);
        }

        File.Copy(tempSaveFilePath, fName);
        if (File.Exists(tempSaveFilePath))
        {
            File.Delete(tempSaveFilePath);
        }

        return true;
    }
}
