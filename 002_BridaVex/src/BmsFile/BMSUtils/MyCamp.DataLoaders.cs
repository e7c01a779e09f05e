using BridaVex.Forms.WPF;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Text;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        /// <summary>
        /// Reads the object name strings. IdxFile holds a 16-bit count n, then n+1 little-endian
        /// 16-bit byte offsets into WchFile. String k spans offsets[k] up to offsets[k+1]. For n =
        /// 3, offsets sit at bytes 2, 4, 6 and 8, so IdxFile needs at least 10 bytes.
        /// </summary>
        private void ReadObjString(string IdxFile, string WchFile)
        {
            FileStream IdxFileStream = new(IdxFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            // The buffer is one byte longer than the file, but only Length bytes are read, so the
            // last byte stays zero.
            byte[] array = new byte[(int)(IdxFileStream.Length + 1L)];
            IdxFileStream.Read(array, 0, (int)IdxFileStream.Length);
            IdxFileStream.Close();
            ushort num = BitConverter.ToUInt16(array, 0);
            int sourceIndex = 2;
            // n+1 slots, so that the last string also has an end offset.
            Array.Resize(ref ObjectsIndex, num + 1);
            Array.Clear(ObjectsIndex, 0, ObjectsIndex.Length);
            int num2 = num;
            for (int i = 0; i <= num2; i++)
            {
                ObjectsIndex[i] = BitConverter.ToUInt16(array, sourceIndex);
                sourceIndex += 2;
            }

            FileStream WchFileStream = new(WchFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            byte[] array2 = new byte[(int)(WchFileStream.Length + 1L)];
            _ = WchFileStream.Read(array2, 0, (int)WchFileStream.Length);
            WchFileStream.Close();
            WchFileStream.Dispose();
            sourceIndex = 0;
            // One text slot per adjacent offset pair, so there are n strings against n+1 offsets.
            Array.Resize(ref ObjectsText, num);
            Array.Clear(ObjectsText, 0, ObjectsText.Length);
            int num3 = num;
            // Starts at 1 so that i-1 is always valid. The text for the pair (i-1, i) goes to slot
            // i-1, and sourceIndex tracks that slot.
            for (int i = 1; i <= num3; i++)
            {
                int num4;
                // An offset of zero on either side marks the entry as empty, so its length is 0.
                // The first entry is the only one that can still get a length through the inner
                // branch.
                if (ObjectsIndex[i] == 0 | ObjectsIndex[i - 1] == 0)
                {
                    if (i == 1 & ObjectsIndex[i] > 0)
                    {
                        num4 = ObjectsIndex[i] - ObjectsIndex[i - 1];
                    }
                    else
                    {
                        num4 = 0;
                    }
                }
                else if (ObjectsIndex[i] > ObjectsIndex[i - 1])
                {
                    // Offsets that are equal or going backwards give an empty string, not a
                    // negative length.
                    num4 = ObjectsIndex[i] - ObjectsIndex[i - 1];
                }
                else
                {
                    num4 = 0;
                }
                if (num4 < 0)
                {
                    num4 = 0;
                }
                // GetString throws when offset plus length runs past the buffer. The slot then
                // stays null from the Array.Clear above. sourceIndex still advances, so later
                // strings keep their positions.
                try
                {
                    // Encoding.Default is the system ANSI code page on .NET Framework, so
                    // non-ASCII names depend on the machine's locale.
                    string @string = Encoding.Default.GetString(array2, ObjectsIndex[i - 1], num4);
                    ObjectsText[sourceIndex] = @string;
                }
                catch (Exception)
                {
                }
                sourceIndex++;
            }
        }

        /// <summary>
        /// Fills VehToPPT from a built-in table and always returns true. Several vehicle spellings
        /// map to one threat category. Lookups go by the exact VehName text, so each spelling
        /// variant needs its own row.
        /// </summary>
        private bool ReadVehToPPT()
        {
            VehToPPT = new VehToPptIni[]
            {
                new VehToPptIni { VehName = "SA-2", PptName = "SA-2" },
               
                new VehToPptIni { VehName = "SA-2 (S-75)", PptName = "SA-2" },
               
                new VehToPptIni { VehName = "SA-2B Mod-1 (S-75M)", PptName = "SA-2" },
              
                new VehToPptIni { VehName = "SA-2E Mod-4 (S-75M)", PptName = "SA-2" },
               
                new VehToPptIni { VehName = "SA-2F Mod-5 (S-75M2)", PptName = "SA-2" },
              
                new VehToPptIni { VehName = "SA-3", PptName = "SA-3" },
             
                new VehToPptIni { VehName = "SA-3 (S-125)", PptName = "SA-3" },
                
                new VehToPptIni { VehName = "SA-3B Mod-1 (S-125M1)", PptName = "SA-3" },
                
                new VehToPptIni { VehName = "SA-4", PptName = "SA-4" },
                
                new VehToPptIni { VehName = "SA-4 (2K11)", PptName = "SA-4" },
                
                new VehToPptIni { VehName = "SA-4B Mod-1 (2K11M2)", PptName = "SA-4" },
               
                new VehToPptIni { VehName = "SA-5", PptName = "SA-5" },
                
                new VehToPptIni { VehName = "SA-5 (S-200)", PptName = "SA-5" },
               
                new VehToPptIni { VehName = "SA-5C (S-200D)", PptName = "SA-5" },
               
                new VehToPptIni { VehName = "SA-6", PptName = "SA-6" },
               
                new VehToPptIni { VehName = "SA-6 (2K12)", PptName = "SA-6" },
               
                new VehToPptIni { VehName = "SA-6B Mod-1 (2K12M4)", PptName = "SA-6" },
               
                new VehToPptIni { VehName = "SA-7", PptName = "SA-7" },
               
                new VehToPptIni { VehName = "SA-7 (9K32)", PptName = "SA-7" },
                
                new VehToPptIni { VehName = "SA-7B Mod-1 (9K32M)", PptName = "SA-7" },
              
                new VehToPptIni { VehName = "SA-8", PptName = "SA-8" },
                
                new VehToPptIni { VehName = "SA-8 (9K33)", PptName = "SA-8" },
              
                new VehToPptIni { VehName = "SA-8B Mod-1 (9K33M3)", PptName = "SA-8" },
               
                new VehToPptIni { VehName = "SA-9", PptName = "SA-9" },
               
                new VehToPptIni { VehName = "SA-9 (9K31)", PptName = "SA-9" },
                
                new VehToPptIni { VehName = "SA-9B Mod-1 (9K31M)", PptName = "SA-9" },
               
                new VehToPptIni { VehName = "SA-10", PptName = "SA-10" },
               
                new VehToPptIni { VehName = "SA-10 (S-300P)", PptName = "SA-10" },
                
                new VehToPptIni { VehName = "SA-11", PptName = "SA-11" },
                
                new VehToPptIni { VehName = "SA-11 (9K37-M1)", PptName = "SA-11" },
                
                new VehToPptIni { VehName = "SA-12", PptName = "SA-12" },
               
                new VehToPptIni { VehName = "SA-13", PptName = "SA-13" },
               
                new VehToPptIni { VehName = "SA-13 (9K35)", PptName = "SA-13" },
               
                new VehToPptIni { VehName = "SA-14", PptName = "SA-14" },
                
                new VehToPptIni { VehName = "SA-14 (9K34)", PptName = "SA-14" },
               
                new VehToPptIni { VehName = "SA-15", PptName = "SA-15" },
                
                new VehToPptIni { VehName = "SA-15 (9K330)", PptName = "SA-15" },
               
                new VehToPptIni { VehName = "SA-16", PptName = "SA-16" },
                
                new VehToPptIni { VehName = "SA-16 (9K310)", PptName = "SA-16" },
               
                new VehToPptIni { VehName = "SA-17", PptName = "SA-17" },
                
                new VehToPptIni { VehName = "SA-17 (9K37-M2)", PptName = "SA-17" },
               
                new VehToPptIni { VehName = "2S6", PptName = "SA-19" },
                
                new VehToPptIni { VehName = "SA-19 (2K22)", PptName = "SA-19" },
                
                new VehToPptIni { VehName = "Gepard", PptName = "AAA" },
               
                new VehToPptIni { VehName = "K200-AD", PptName = "AAA" },
               
                new VehToPptIni { VehName = "KS-12", PptName = "AAA" },
               
                new VehToPptIni { VehName = "KS-19", PptName = "AAA" },
                
                new VehToPptIni { VehName = "S-60", PptName = "AAA" },
               
                new VehToPptIni { VehName = "ZPU-2", PptName = "AAA" },
                
                new VehToPptIni { VehName = "ZSU-23-4", PptName = "AAA" },
                
                new VehToPptIni { VehName = "ZSU-57-2", PptName = "AAA" },
               
                new VehToPptIni { VehName = "ZU-23", PptName = "AAA" },
               
                new VehToPptIni { VehName = "MIM-72C Chaparral", PptName = "Chaparral" },
               
                new VehToPptIni { VehName = "Hawk ADS", PptName = "Hawk" },
               
                new VehToPptIni { VehName = "Hawk MIM-23", PptName = "Hawk" },
              
                new VehToPptIni { VehName = "I-Hawk MIM-23", PptName = "Hawk" },
                
                new VehToPptIni { VehName = "MIM-23 I-Hawk", PptName = "Hawk" },
              
                new VehToPptIni { VehName = "MIM-23 Hawk", PptName = "Hawk" },
                
                new VehToPptIni { VehName = "MIM-23C Hawk", PptName = "Hawk" },
                
                new VehToPptIni { VehName = "MIM23 Hawk", PptName = "Hawk" },
                
                new VehToPptIni { VehName = "Nike ADS", PptName = "Nike" },
               
                new VehToPptIni { VehName = "Nike MIM-14", PptName = "Nike" },
              
                new VehToPptIni { VehName = "MIM-14 Nike", PptName = "Nike" },
               
                new VehToPptIni { VehName = "MIM-14C Nike", PptName = "Nike" },
              
                new VehToPptIni { VehName = "MIM14 Nike", PptName = "Nike" },
               
                new VehToPptIni { VehName = "Patriot ADS", PptName = "Patriot" },
                
                new VehToPptIni { VehName = "Patriot MIM-104", PptName = "Patriot" },
               
                new VehToPptIni { VehName = "MIM-104 Patriot", PptName = "Patriot" },
                
                new VehToPptIni { VehName = "MIM-104A Patriot", PptName = "Patriot" },
                
                new VehToPptIni { VehName = "MIM-104F Patriot", PptName = "Patriot" },
               
                new VehToPptIni { VehName = "MIM104 Patriot", PptName = "Patriot" },
               
                new VehToPptIni { VehName = "Skyguard", PptName = "Skyguard" },
                
                new VehToPptIni { VehName = "AMX 30R Roland", PptName = "Roland" },
               
                new VehToPptIni { VehName = "FlaRakRad Roland", PptName = "Roland" },
                
                new VehToPptIni { VehName = "Marder Roland", PptName = "Roland" },
                
                new VehToPptIni { VehName = "Crotale 4000 ADV", PptName = "Crotale" },
                
                new VehToPptIni { VehName = "Crotale NG", PptName = "Crotale" }
            };

            return true;
        }

        /// <summary>
        /// Loads the same mapping from VehToPpt.ini in the program folder. Returns false when the
        /// file is missing or reading fails. After a failure, VehToPPT keeps whatever rows were
        /// read before the error.
        /// </summary>
        private bool ReadVehToPPTOrg()
        {
            string path = ProgramPath + "\\VehToPpt.ini";
            bool result = false;
            if (File.Exists(path))
            {
                FileStream fileStream = new(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader streamReader = new(fileStream);
                int num = 0;
                try
                {
                    // Starts from an empty array, so the file replaces the built-in table rather
                    // than adding to it.
                    Array.Resize(ref VehToPPT, 0);
                    while (!streamReader.EndOfStream)
                    {
                        string text = streamReader.ReadLine();
                        text = Strings.Replace(text, "\t", " ");
                        text = Strings.Trim(text);
                        // Lines starting with a backslash, a forward slash or '#' are comments.
                        // Blank lines are skipped too.
                        string value = Strings.Mid(text, 1, 1);
                        if (!(Operators.CompareString(value, "\\", false) == 0 | Operators.CompareString(value, "/", false) == 0 | Operators.CompareString(value, "#", false) == 0) && Operators.CompareString(text, "", false) != 0)
                        {
                            // Splits at the first '='. Any later '=' stays part of the category
                            // name.
                            int num2 = text.IndexOf("=");
                            string text2;
                            string text3;
                            if (num2 == -1)
                            {
                                // A line without '=' still adds a row, with both names empty.
                                text3 = (text2 = "");
                            }
                            else
                            {
                                text2 = Strings.Mid(text, 1, num2);
                                // Mid is 1-based, so num2 + 2 is the character just past '='. For
                                // "SA-2 = SA-2", '=' is at index 5. The name is Mid(1, 5) = "SA-2
                                // ", which the Trim below cleans up, and the category starts at
                                // position 7.
                                text3 = Strings.Mid(text, num2 + 2, text.Length);
                            }
                            text2 = Strings.Trim(text2);
                            text3 = Strings.Trim(text3);
                            Array.Resize(ref VehToPPT, VehToPPT.Length + 1);
                            VehToPPT[num].VehName = text2;
                            VehToPPT[num].PptName = text3;
                            num++;
                        }
                    }
                    fileStream.Close();
                    fileStream.Dispose();
                    result = true;
                }
                catch (Exception)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                    WpfMessageBox.Show("Unable to read the file: " + path, "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the campaign's list of allowed aircraft. Each entry has eight numeric fields, and
        /// the first five are matched against the class table. An empty fName means ValidAc.act in
        /// the campaign folder.
        /// </summary>
        private void ReadValidPlanes(string fName)
        {
            // On builds that meet both limits this returns at once. ValidPlanes is then neither
            // cleared nor read, so it keeps its previous contents.
            if (MinorPart >= 36 & Build >= 22931)
            {
                return;
            }

            if (Operators.CompareString(fName, "", false) == 0)
            {
                fName = campaigndir + "ValidAc.act";
            }
            // Cleared before the file check, so a missing file leaves an empty list.
            Array.Resize(ref ValidPlanes, 0);
            int num = 0;
            if (File.Exists(fName))
            {
                using FileStream fileStream = new(fName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader streamReader = new(fileStream);
                char OldChar = '\t';
                char NewChar = ' ';
                string[] array = new string[0];
                while (!streamReader.EndOfStream)
                {
                    string text = streamReader.ReadLine();
                    text = text.Replace(OldChar, NewChar);
                    text = Strings.Trim(text);
                    if (Operators.CompareString(text, "", false) != 0)
                    {
                        if (SH.IsComment(text))
                        {
                            _ = Strings.Trim(text.Replace("/", "").Replace("\\", ""));
                        }
                        else
                        {
                            // Splitting on single spaces gives empty tokens wherever spaces
                            // repeat. The loop below drops those, so columns can be padded freely.
                            string[] array2 = Strings.Split(text, " ", -1);
                            Array.Resize(ref array, 0);
                            int num2 = array2.Length - 1;
                            for (int i = 0; i <= num2; i++)
                            {
                                if (Operators.CompareString(array2[i], "", false) != 0)
                                {
                                    Array.Resize(ref array, array.Length + 1);
                                    array[array.Length - 1] = array2[i];
                                }
                            }
                            // The first single-token line is the declared entry count. While the
                            // count is still 0, each later single-token line is read as the count
                            // again. Conversions.ToInteger throws on a non-numeric token.
                            if (array.Length == 1 & num == 0)
                            {
                                num = Conversions.ToInteger(array[0]);
                            }
                            else if (array.Length > 7)
                            {
                                Array.Resize(ref ValidPlanes, ValidPlanes.Length + 1);
                                int i = ValidPlanes.Length - 1;
                                // A non-numeric field keeps its default of 0 rather than failing
                                // the line.
                                if (Versioned.IsNumeric(array[0]))
                                {
                                    ValidPlanes[i].Domain = Conversions.ToInteger(array[0]);
                                }
                                if (Versioned.IsNumeric(array[1]))
                                {
                                    ValidPlanes[i].eClass = Conversions.ToInteger(array[1]);
                                }
                                if (Versioned.IsNumeric(array[2]))
                                {
                                    ValidPlanes[i].Type = Conversions.ToInteger(array[2]);
                                }
                                if (Versioned.IsNumeric(array[3]))
                                {
                                    ValidPlanes[i].SubType = Conversions.ToInteger(array[3]);
                                }
                                if (Versioned.IsNumeric(array[4]))
                                {
                                    ValidPlanes[i].Specific = Conversions.ToInteger(array[4]);
                                }
                                if (Versioned.IsNumeric(array[5]))
                                {
                                    ValidPlanes[i].Extra_1 = Conversions.ToInteger(array[5]);
                                }
                                if (Versioned.IsNumeric(array[6]))
                                {
                                    ValidPlanes[i].Extra_2 = Conversions.ToInteger(array[6]);
                                }
                                if (Versioned.IsNumeric(array[7]))
                                {
                                    ValidPlanes[i].Extra_3 = Conversions.ToInteger(array[7]);
                                }
                                // Every class table entry is scanned, so when several match, the
                                // last one sets DataType. With no match, DataType keeps its
                                // default.
                                int num3 = classTableEntries.Length - 1;
                                for (int j = 0; j <= num3; j++)
                                {
                                    if (ValidPlanes[i].Domain == classTableEntries[j].vuClassData.classInfo_[0] && ValidPlanes[i].eClass == classTableEntries[j].vuClassData.classInfo_[1] && ValidPlanes[i].Type == classTableEntries[j].vuClassData.classInfo_[2] && ValidPlanes[i].SubType == classTableEntries[j].vuClassData.classInfo_[3] && ValidPlanes[i].Specific == classTableEntries[j].vuClassData.classInfo_[4])
                                    {
                                        ValidPlanes[i].DataType = classTableEntries[j].dataType;
                                    }
                                }
                            }
                        }
                    }
                }
                fileStream.Flush();
                fileStream.Close();
                fileStream.Dispose();
            }
            else
            {
                WpfMessageBox.Show("Could not find file: " + fName, "Warning", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
            }
            // A count mismatch only warns, and all parsed entries are kept. A missing file gives a
            // count of 0 and no entries, so only the missing-file warning appears.
            if (ValidPlanes.Length > num)
            {
                WpfMessageBox.Show("ValidAC.act has MORE entries than listed on the top!\r\nNr on top: " + Conversions.ToString(num) + ", Items: " + Conversions.ToString(ValidPlanes.Length), "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Asterisk);
            }
            else if (ValidPlanes.Length < num)
            {
                WpfMessageBox.Show("ValidAC.act has LESS entries than listed on the top!\r\nNr on top: " + Conversions.ToString(num) + ", Items: " + Conversions.ToString(ValidPlanes.Length), "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Asterisk);
            }
            // Names are resolved only after the whole file is read. This step needs
            // classTableEntries, UnitDataEntries and VehicleDataEntries to be loaded first.
            int num4 = ValidPlanes.Length - 1;
            for (int k = 0; k <= num4; k++)
            {
                int planeUnitSqCT = GetPlaneUnitSqCT(ValidPlanes[k].SubType, ValidPlanes[k].Specific);
                ValidPlanes[k].Name = GetValidAcVehicle(planeUnitSqCT);
            }
        }

        /// <summary>
        /// Returns the first class table index whose first three classInfo values are 2, 6 and 3
        /// and whose fourth and fifth match SubType and Specific. Returns -1 when nothing matches.
        /// </summary>
        private int GetPlaneUnitSqCT(int SubType, int Specific)
        {
            int num = classTableEntries.Length - 1;
            for (int i = 0; i <= num; i++)
            {
                if (classTableEntries[i].vuClassData.classInfo_[0] == 2 && classTableEntries[i].vuClassData.classInfo_[1] == 6 && classTableEntries[i].vuClassData.classInfo_[2] == 3 && classTableEntries[i].vuClassData.classInfo_[3] == SubType && classTableEntries[i].vuClassData.classInfo_[4] == Specific)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Follows a chain of lookups: class entry CT, then its unit data, then the first vehicle
        /// class index in that unit, then that class's vehicle data, and finally the vehicle name.
        /// Returns an empty string when UnitDataEntries is null, CT is -1, or any index along the
        /// chain is out of range.
        /// </summary>
        private string GetValidAcVehicle(int CT)
        {
            string result = "";
            string result2;
            if (Information.IsNothing(UnitDataEntries))
            {
                result2 = result;
            }
            else
            {
                if (CT != -1)
                {
                    int key = classTableEntries[CT].dataType;
                    if (key == -1)
                    {
                        return result;
                    }
                    if (key < UnitDataEntries.Length)
                    {
                        // Only the first VehicleType slot is used for the name.
                        int vehicleClassIdx = UnitDataEntries[key].VehicleType[0];
                        if (vehicleClassIdx >= 0 & vehicleClassIdx < classTableEntries.Length)
                        {
                            int key2 = classTableEntries[vehicleClassIdx].dataType;
                            if (key2 == -1)
                            {
                                // The warning does not stop the method. The range check below
                                // skips a dataType of -1, so the result stays empty.
                                WpfMessageBox.Show("Unit Squadron with CT: " + Conversions.ToString(CT) + "\r\nhas pointer to Vehicle CT: " + Conversions.ToString(vehicleClassIdx) + "\r\nwhich has a bad pointer to the Vehicle itself.\r\nThe aircraft name can not be retrieved.", "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand);
                            }
                            if (key2 >= 0 & key2 < VehicleDataEntries.Length)
                            {
                                result = L.FixName(new string(VehicleDataEntries[key2].Name));
                            }
                        }
                    }
                }
                result2 = result;
            }
            return result2;
        }

        /// <summary>
        /// Each loader reads its XML table from objectdir, with DefaultObjectdir passed as the
        /// source folder. The flag starts as true and is passed by reference. Its value after the
        /// call is not used here.
        /// </summary>
        private void bgwLoadUCDFile()
        {
            UnitTable ucdTools = new();
            UnitTable unitTable = ucdTools;
            string sourceDir = DefaultObjectdir;
            string fileName = objectdir + "FALCON4_UCD.xml";
            bool flag = true;
            UnitDataEntries = unitTable.LoadUCD(sourceDir, fileName, ref flag);
        }

        private void bgwLoadVCDFile()
        {
            VehicleTable vcdTools = new();
            VehicleTable vehicleTable = vcdTools;
            string sourceDir = DefaultObjectdir;
            string fileName = objectdir + "FALCON4_VCD.xml";
            bool flag = true;
            VehicleDataEntries = vehicleTable.LoadVCD(sourceDir, fileName, ref flag);
        }

        private void bgwLoadWCDFile()
        {
            WeaponTable wcdTools = new();
            WeaponTable weaponTable = wcdTools;
            string sourceDir = DefaultObjectdir;
            string fileName = objectdir + "FALCON4_WCD.xml";
            bool flag = true;
            WeaponDataEntries = weaponTable.LoadWCD(sourceDir, fileName, ref flag);
        }

        private void bgwLoadCTFile()
        {
            ClassTable ctTools = new();
            ClassTable classTable = ctTools;
            string sourceDir = DefaultObjectdir;
            string fileName = objectdir + "FALCON4_CT.xml";
            bool flag = true;
            classTableEntries = classTable.LoadCT(sourceDir, fileName, ref flag);
        }

        /// <summary>
        /// The version numbers are handed to the loader before loading starts.
        /// </summary>
        private void bgwLoadSSDFile()
        {
            SquadronStoresTable ssdTools = new()
            {
                MinorPart = Conversions.ToInteger(MinorPart),
                Build = Build
            };
            SquadronStoresTable squadronStoresTable = ssdTools;
            string sourceDir = DefaultObjectdir;
            string fileName = objectdir + "FALCON4_SSD.xml";
            bool flag = true;
            SquadronStoresDataTable = squadronStoresTable.LoadSSD(sourceDir, fileName, ref flag);
        }

        private void bgwLoadFCDFile()
        {
            FeatureTable fcdTools = new();
            FeatureTable featureTable = fcdTools;
            string sourceDir = DefaultObjectdir;
            string fileName = objectdir + "FALCON4_FCD.xml";
            bool flag = true;
            FeatureDataEntries = featureTable.LoadFCD(sourceDir, fileName, ref flag);
        }

        private void bgwLoadFEDFile()
        {
            FeatureEntryDataTable fedTools = new();
            FeatureEntryDataTable featureEntryDataTable = fedTools;
            string sourceDir = DefaultObjectdir;
            string fileName = objectdir + "FALCON4_FED.xml";
            bool flag = true;
            // This loader and the OCD, PDX and PHD loaders also take the objective data read mode.
            this.FeatureEntryDataTable = featureEntryDataTable.LoadFED(sourceDir, fileName, ref flag, g_nObjectiveDataReadMode);
        }

        private void bgwLoadOCDFile()
        {
            ObjectTable ocdTools = new();
            ObjectTable objectTable = ocdTools;
            string sourceDir = DefaultObjectdir;
            string fileName = objectdir + "FALCON4_OCD.xml";
            bool flag = true;
            ObjectDataEntries = objectTable.LoadOCD(sourceDir, fileName, ref flag, g_nObjectiveDataReadMode);
        }

        private void bgwLoadPDXFile()
        {
            PtDataTable pdxTools = new();
            PtDataTable ptDataTable = pdxTools;
            string sourceDir = DefaultObjectdir;
            string fileName = objectdir + "FALCON4_PDX.xml";
            bool flag = true;
            PtDataEntriesExtended = ptDataTable.LoadPDXNew(sourceDir, fileName, ref flag, g_nObjectiveDataReadMode);
        }

        private void bgwLoadPHDFile()
        {
            PtHeaderDataTable phdTools = new();
            PtHeaderDataTable ptHeaderDataTable = phdTools;
            string sourceDir = DefaultObjectdir;
            string fileName = objectdir + "FALCON4_PHD.xml";
            bool flag = true;
            PtHeaderDataEntries = ptHeaderDataTable.LoadPHD(sourceDir, fileName, ref flag, g_nObjectiveDataReadMode);
        }

        private void bgwLoadSWDFile()
        {
            SimWeaponTable swdTools = new();
            SimWeaponTable simWeaponTable = swdTools;
            string sourceDir = DefaultObjectdir;
            string fileName = objectdir + "FALCON4_SWD.xml";
            bool flag = true;
            SimWeaponDataEntries = simWeaponTable.LoadSWD(sourceDir, fileName, ref flag);
        }

        private void bgwLoadWLDFile()
        {
            WeaponListData wldTools = new();
            WeaponListData weaponListData = wldTools;
            string sourceDir = DefaultObjectdir;
            string fileName = objectdir + "FALCON4_WLD.xml";
            bool flag = true;
            WeaponListDataTable = weaponListData.LoadWLD(sourceDir, fileName, ref flag);
        }

        /// <summary>
        /// Tables are resized to zero length rather than set to null. Length-based loops and bounds
        /// checks, such as the ones in GetValidAcVehicle, then see an empty table instead of
        /// throwing. The IsNothing test in GetValidAcVehicle still passes after a clear.
        /// </summary>
        private void ClearDbAll()
        {
            Array.Resize(ref classTableEntries, 0);
            Array.Resize(ref this.FeatureEntryDataTable, 0);
            Array.Resize(ref FeatureDataEntries, 0);
            Array.Resize(ref ObjectDataEntries, 0);
            Array.Resize(ref PtDataEntries, 0);
            Array.Resize(ref PtDataEntriesExtended, 0);
            Array.Resize(ref PtHeaderDataEntries, 0);
            Array.Resize(ref UnitDataEntries, 0);
            Array.Resize(ref VehicleDataEntries, 0);
            Array.Resize(ref WeaponDataEntries, 0);
            Array.Resize(ref WeaponListDataTable, 0);
        }
    }
}
