using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using GeographicLib.Projections;
using BridaVex.Forms.WPF;


namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Represents a campaign in the BMS simulation.
    /// </summary>
    #region Represents a campaign in the BMS simulation
    public partial class MyCamp
    {
        /// <summary>
        /// Initializes the Transverse Mercator projection parameters from the theater metadata file.
        /// </summary>
        void InitTransverseMercator()
        {
            string file = $"{terraindir}NewTerrain\\Theater.txt";

            // Check if the file exists
            if (File.Exists(file))
            {
                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader ins = new StreamReader(fs);

                // Any parse or projection error leaves the offsets at whatever they held when the
                // error happened.
                try
                {
                    while (!ins.EndOfStream)
                    {
                        string strLine = ins.ReadLine();
                        if (strLine is not null)
                        {
                            // find seperator
                            int index = strLine.IndexOf("=");

                            // Lines with no '=' are skipped, and so are lines where '=' is the
                            // first character, because the key would be empty.
                            if (index > 0)
                            {
                                string setting = strLine.Substring(0, index);
                                string value = strLine.Substring(index + 1);
                                // Keys are matched case-insensitively, but neither the key nor the
                                // value is trimmed. A line must read "theater name=X", since a
                                // space before the '=' stops the key from matching.
                                if (setting.ToLower().Equals("theater name"))
                                {
                                    TransverseMercatorMeta.theaterName = value;
                                }

                                if (setting.ToLower().Equals("theater size in km") && Information.IsNumeric(value))
                                {
                                       // The size is given in km and stored as whole metres, so
                                       // "1024" becomes 1,024,000 and "1.5" becomes 1500.
                                       TransverseMercatorMeta.theaterSizeInMeters = (uint)Math.Round((Conversions.ToDouble(value) * 1000));
                                }

                                if (setting.ToLower().Equals("center latitude") && Information.IsNumeric(value))
                                {
                                    TransverseMercatorMeta.centerLat = Conversions.ToDouble(value);
                                }

                                if (setting.ToLower().Equals("center longitude") && Information.IsNumeric(value))
                                {
                                    TransverseMercatorMeta.centerLon = Conversions.ToDouble(value);
                                    // The longitude of the centre is used as the central meridian,
                                    // so the theater centre lies on the meridian of the
                                    // projection.
                                    TransverseMercatorMeta.Meridian = TransverseMercatorMeta.centerLon;
                                }

                                if (setting.ToLower().Equals("projection string"))
                                {
                                    // The whole line is split, key included, so the first token is
                                    // "string=..." and never matches +x_0 or +y_0. Only
                                    // space-separated "+key=value" tokens are picked up.
                                    string[] projStrings = strLine.Split(' ');

                                    for (int i = 0; i <= projStrings.Length - 1; i++)
                                    {
                                        index = projStrings[i].IndexOf("=");
                                        if (index > 0)
                                        {
                                            string projSetting = projStrings[i].Substring(0, index);
                                            value = projStrings[i].Substring(index + 1);
                                            if (projSetting == "+x_0" && Information.IsNumeric(value))
                                            {
                                                TransverseMercatorMeta.offsetX = Conversions.ToDouble(value);
                                            }

                                            if (projSetting == "+y_0" && Information.IsNumeric(value))
                                            {
                                                TransverseMercatorMeta.offsetY = Conversions.ToDouble(value);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    var projection = TransverseMercator.UTM;
                    // Forward writes both offsets, so any +x_0/+y_0 values read from the
                    // projection string are replaced here. The central meridian equals centerLon,
                    // so offsetX comes out as 0 and offsetY as the northing of centerLat.
                    (TransverseMercatorMeta.offsetX, TransverseMercatorMeta.offsetY) = projection.Forward(TransverseMercatorMeta.Meridian, TransverseMercatorMeta.centerLat, TransverseMercatorMeta.centerLon);
                    // This shifts the origin from the theater centre to its lower-left corner,
                    // half the theater width away. For "theater size in km=1024",
                    // theaterSizeInMeters is 1,024,000, so 512,000 is subtracted from each axis.
                    TransverseMercatorMeta.offsetX -= TransverseMercatorMeta.theaterSizeInMeters / 2.0;
                    TransverseMercatorMeta.offsetY -= TransverseMercatorMeta.theaterSizeInMeters / 2.0;
                }
                catch (Exception)
                {
                    // Ignore any exceptions quietly as we'll just end up with Pixel Co-ord = Sim Co-ord.
                    // No big deal.
                }

                fs.Flush();
                fs.Close();
            }
            else BridaVex.Forms.WPF.WpfMessageBox.Show($"File not found:\r\n{file}", "Info",
                                BridaVex.Forms.WPF.WpfMessageBox.MessageBoxButtons.OK,
                                BridaVex.Forms.WPF.WpfMessageBox.MessageBoxIcon.Information);
        }


        /// <summary>
        /// Initializes the new terrain settings from existing a heightmap file.
        /// </summary>
        void InitNewTerrainOrg()
        {
            // The default path is used only when no heightmap path was set beforehand. An empty
            // string is kept as it is.
            if (HeightmapFile is null)
            {
                HeightmapFile = terraindir + "NewTerrain\\Heightmaps\\HeightMap.raw";
            }

            if (File.Exists(HeightmapFile))
            {
                ulong fileLength;
                try
                {
                    // File.Open with FileMode.Open uses the default sharing, so a heightmap held
                    // open by another process makes this throw.
                    using var reader = new BinaryReader(File.Open(HeightmapFile, FileMode.Open));
                    fileLength = (ulong)reader.BaseStream.Length;
                    reader.Close();
                }
                catch (Exception)
                {
                    // If the heightmap can't be opened, all grid and projection values keep their
                    // previous state.
                    return;
                }

                // The heightmap is taken to be a square grid of 2-byte samples, so the side is
                // sqrt(bytes / 2). For example, 2,097,152 bytes give 1,048,576 samples and a side
                // of 1024. A length that is not a perfect square is rounded to the nearest side.
                HEIGHTMAP_SAMPLES_UINT = (uint)Math.Round(Math.Sqrt(fileLength / 2.0));
                HEIGHTMAP_SAMPLES = HEIGHTMAP_SAMPLES_UINT;
                // checked makes an oversized grid throw instead of wrapping the total sample
                // count.
                HEIGHTMAP_TOTAL_SAMPLES = checked(HEIGHTMAP_SAMPLES_UINT * HEIGHTMAP_SAMPLES_UINT);
                // A side of 1024 samples spans 1023 intervals.
                TransverseMercatorMeta.HEIGHTMAP_SIZE = HEIGHTMAP_SAMPLES - 1;
                // The theater is fixed at 1,024,000 m across whatever the sample count is. 1024
                // samples give 1000 m per sample, and 2048 give 500 m.
                TransverseMercatorMeta.METER_RES = (1024f * 1000f) / HEIGHTMAP_SAMPLES;

                // With the resolution above, this always comes back to 1024 km, because samples ×
                // (1,024,000 / samples) / 1000 = 1024.
                THEATER_SIZE_KM = (HEIGHTMAP_SAMPLES * TransverseMercatorMeta.METER_RES) / 1000;
                THEATER_SIZE_M = THEATER_SIZE_KM * 1000;

                // One grid step in km. With 1024 samples this is 1 km per step, and KM_TO_GRID is
                // its inverse.
                GRID_TO_KM = THEATER_SIZE_KM / HEIGHTMAP_SAMPLES;
                KM_TO_GRID = 1 / GRID_TO_KM;

                // The feet-per-grid-step factor follows the metre resolution, so it must be
                // computed after METER_RES.
                TransverseMercatorMeta.GRID_TO_FT = TransverseMercatorMeta.METER_RES * L.METERS_TO_FT;
                TransverseMercatorMeta.FT_TO_GRID = 1 / TransverseMercatorMeta.GRID_TO_FT;
                // Half the grid span. With 1024 samples the span is 1023, and this offset puts
                // grid coordinates relative to the middle of the map.
                TransverseMercatorMeta.GRID_OFFSET = TransverseMercatorMeta.HEIGHTMAP_SIZE / 2;

                // The projection is read only after the grid values are set, and only when the
                // heightmap exists. With no heightmap, neither the grid values nor the projection
                // are touched.
                InitTransverseMercator();
            }
        }

        /// <summary>
        /// Initializes the Transverse Mercator projection parameters from the theater metadata file.
        /// </summary>
        void InitTransverseMercatorOrg()
        {
            string file = $"{terraindir}NewTerrain\\Theater.txt";

            // Check if the file exists
            if (File.Exists(file))
            {
                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader ins = new StreamReader(fs);

                try
                {
                    while (!ins.EndOfStream)
                    {
                        string strLine = ins.ReadLine();
                        if (strLine is not null)
                        {
                            // find seperator
                            int index = strLine.IndexOf("=");

                            if (index > 0)
                            {
                                string setting = strLine.Substring(0, index);
                                string value = strLine.Substring(index + 1);
                                // Keys are compared lower-cased but untrimmed, so spaces around
                                // '=' stop a match.
                                if (setting.ToLower().Equals("theater name"))
                                {
                                    TransverseMercatorMeta.theaterName = value;
                                }

                                if (setting.ToLower().Equals("theater size in km") && Information.IsNumeric(value))
                                {
                                    TransverseMercatorMeta.theaterSizeInMeters = (uint)Math.Round((Conversions.ToDouble(value) * 1000));
                                }

                                if (setting.ToLower().Equals("center latitude") && Information.IsNumeric(value))
                                {
                                    TransverseMercatorMeta.centerLat = Conversions.ToDouble(value);
                                }

                                if (setting.ToLower().Equals("center longitude") && Information.IsNumeric(value))
                                {
                                    TransverseMercatorMeta.centerLon = Conversions.ToDouble(value);
                                    TransverseMercatorMeta.Meridian = TransverseMercatorMeta.centerLon;
                                }

                                if (setting.ToLower().Equals("projection string"))
                                {
                                    // The split includes the key text, and only "+x_0=" and
                                    // "+y_0=" tokens are read.
                                    string[] projStrings = strLine.Split(' ');

                                    for (int i = 0; i <= projStrings.Length - 1; i++)
                                    {
                                        index = projStrings[i].IndexOf("=");
                                        if (index > 0)
                                        {
                                            string projSetting = projStrings[i].Substring(0, index);
                                            value = projStrings[i].Substring(index + 1);
                                            if (projSetting == "+x_0" && Information.IsNumeric(value))
                                            {
                                                TransverseMercatorMeta.offsetX = Conversions.ToDouble(value);
                                            }

                                            if (projSetting == "+y_0" && Information.IsNumeric(value))
                                            {
                                                TransverseMercatorMeta.offsetY = Conversions.ToDouble(value);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    var projection = TransverseMercator.UTM;
                    // Forward writes both offsets, so any +x_0/+y_0 values read above are
                    // replaced. With the meridian equal to centerLon, offsetX comes out as 0.
                    (TransverseMercatorMeta.offsetX, TransverseMercatorMeta.offsetY) = projection.Forward(TransverseMercatorMeta.Meridian, TransverseMercatorMeta.centerLat, TransverseMercatorMeta.centerLon);
                    // This moves the origin to the lower-left corner. A 1024 km theater subtracts
                    // 512,000 m on each axis.
                    TransverseMercatorMeta.offsetX -= TransverseMercatorMeta.theaterSizeInMeters / 2.0;
                    TransverseMercatorMeta.offsetY -= TransverseMercatorMeta.theaterSizeInMeters / 2.0;
                }
                catch (Exception)
                {
                    // Ignore any exceptions quietly as we'll just end up with Pixel Co-ord = Sim Co-ord.
                    // No big deal.
                }

                fs.Flush();
                fs.Close();
            }
            else BridaVex.Forms.WPF.WpfMessageBox.Show($"File not found:\r\n{file}", "Info",
                                BridaVex.Forms.WPF.WpfMessageBox.MessageBoxButtons.OK,
                                BridaVex.Forms.WPF.WpfMessageBox.MessageBoxIcon.Information);
        }



        /// <summary>
        /// Camo
        /// </summary>
        private void FillCamo()
        {
            // Each squadron texture slot gets a team label and a vehicle label, built from its
            // team, type, subtype and specific values.
            int endIndex1 = SqTexSets.Length - 1;
            for (int iCntSlot = 0; iCntSlot <= endIndex1; iCntSlot++)
            {
                
                string text;
                // The team name is used only when the team index falls inside TeamTable. Otherwise
                // the label is the bare number.
                if (TeamTable.Length > SqTexSets[iCntSlot].team)
                {
                    text = TeamTable[SqTexSets[iCntSlot].team].name + " (" +
                           Conversions.ToString(SqTexSets[iCntSlot].team) + ")";
                }
                else
                {
                    text = Conversions.ToString(SqTexSets[iCntSlot].team);
                }

                string text2 = "(" + Conversions.ToString(SqTexSets[iCntSlot].type) + " " +
                               Conversions.ToString(SqTexSets[iCntSlot].SubType) + " " +
                               Conversions.ToString(SqTexSets[iCntSlot].Specific) + ") No Specific";

                // With no vehicle entries loaded, the label stays "No Specific".
                if (VehicleDataEntries is not null)
                {
                    int num3 = VehicleDataEntries.Length - 1;
                    for (int iCntVeh = 0; iCntVeh <= num3; iCntVeh++)
                    {
                        int index = VehicleDataEntries[iCntVeh].Index;
                        // Vehicle entries whose class index falls outside classTableEntries are
                        // skipped instead of throwing.
                        if (index >= 0 & index < classTableEntries.Length)
                        {
                            int cd = classTableEntries[index].vuClassData.classInfo_[0];
                            int master_id = classTableEntries[index].vuClassData.classInfo_[1];
                            int type = (int)classTableEntries[index].vuClassData.classInfo_[2];
                            // The class must have these exact first two class-info values and the
                            // slot's type. Subtype and specific are checked only after that.
                            if (cd == 2 & master_id == 7 & type == SqTexSets[iCntSlot].type)
                            {
                                int subtype = classTableEntries[index].vuClassData.classInfo_[3];
                                int specific = classTableEntries[index].vuClassData.classInfo_[4];
                                if (subtype == SqTexSets[iCntSlot].SubType &
                                    specific == SqTexSets[iCntSlot].Specific)
                                {
                                    text2 = "(" + Conversions.ToString(SqTexSets[iCntSlot].type) + ", " +
                                            Conversions.ToString(SqTexSets[iCntSlot].SubType) + ", " +
                                            Conversions.ToString(SqTexSets[iCntSlot].Specific) + ") " +
                                            new string(VehicleDataEntries[iCntVeh].Name);
                                    // The first vehicle that matches wins. Later matches for the
                                    // same slot are not looked at.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a whitespace-separated list where each line holds a code, a range and a name, and
        /// the name may contain spaces. It returns true only when the whole file was read.
        /// </summary>
        private bool ReadPPT(string pptFile)
        {
            var returnValue = false;
            string name = "";
            string range = "";
            if (File.Exists(pptFile))
            {
                var fs = new FileStream(pptFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                var reader = new StreamReader(fs);
                int num = 0;
                try
                {
                    // The table is emptied first, so a successful read never keeps entries from an
                    // earlier file.
                    Array.Resize(ref PPT, 0);
                    while (!reader.EndOfStream)
                    {
                        string text = reader.ReadLine();
                        // Tabs are treated as spaces so tab-separated and space-separated lines
                        // parse the same way.
                        text = Strings.Replace(text, "\t", " ");
                        text = Strings.Trim(text);
                        // Blank lines add no entry.
                        if (Operators.CompareString(text, "", false) != 0)
                        {
                            int iPos = text.IndexOf(" ");
                            string left;
                            // A line with a single token gets an empty code, and that token is
                            // then taken as the range.
                            if (iPos == -1)
                            {
                                left = "";
                                name = left;
                            }
                            else
                            {
                                left = Strings.Mid(text, 1, iPos);
                                text = Strings.Mid(text, iPos + 1);
                            }

                            text = Strings.Trim(text);
                            if (Operators.CompareString(text, "", false) != 0)
                            {
                                iPos = text.IndexOf(" ");
                                if (iPos == -1)
                                {
                                    range = text;
                                    // With only two tokens the code doubles as the name, so "ABC
                                    // 5" gives code ABC, range 5, name ABC.
                                    name = left;
                                }
                                else
                                {
                                    range = Strings.Mid(text, 1, iPos);
                                    text = Strings.Mid(text, iPos + 1);
                                    text = Strings.Trim(text);
                                    if (Operators.CompareString(text, "", false) != 0)
                                    {
                                        // Everything after the range, inner spaces included,
                                        // becomes the name.
                                        name = text;
                                    }
                                }
                            }

                            name = Strings.Trim(name);
                            range = Strings.Trim(range);
                            left = Strings.Trim(left);
                            // The table grows by one per line, which keeps num equal to the index
                            // of the new last element.
                            Array.Resize(ref PPT, PPT.Length + 1);
                            PPT[num].Code = left;
                            // A range that is not numeric falls back to 0.1 instead of 0.
                            if (Versioned.IsNumeric(range))
                            {
                                PPT[num].Range = Conversions.ToDouble(range);
                            }
                            else
                            {
                                PPT[num].Range = 0.1;
                            }

                            PPT[num].Name = name;
                            num++;
                        }
                    }

                    fs.Close();
                    fs.Dispose();
                    returnValue = true;
                }
                catch (Exception)
                {
                    // On failure the entries read so far stay in PPT, and false is returned.
                    fs.Close();
                    fs.Dispose();


                    BridaVex.Forms.WPF.WpfMessageBox.Show("Unable to read the file: " + pptFile, "Error",
                                BridaVex.Forms.WPF.WpfMessageBox.MessageBoxButtons.OK,
                                BridaVex.Forms.WPF.WpfMessageBox.MessageBoxIcon.Information);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Reads the texture tile definitions. It returns false only when the file is missing and
        /// true once parsing finishes.
        /// </summary>
        private bool ReadTextBin(string PathName)
        {
            // The name is "texture.bin", or "texture_<tileSet>.bin" when a tile set name is given.
            string tile_name = PathName + "texture\\texture";
            if (Operators.CompareString(tileSet, "", false) != 0)
            {
                tile_name = tile_name + "_" + tileSet + ".bin";
            }
            else
            {
                tile_name += ".bin";
            }

            if (!File.Exists(tile_name))
            {
                return false;
            }

            var stream_tiles = new FileStream(tile_name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            // The buffer is one byte longer than the file, and the whole file is read in one call.
            byte[] content = new byte[(int)(stream_tiles.Length + 1L)];
            stream_tiles.Read(content, 0, (int)stream_tiles.Length);
            stream_tiles.Close();
            int pos = 0;
            // The file starts with an int32 set count and an int32 tile count, both read with
            // BitConverter in the machine's byte order.
            TextureSets = BitConverter.ToInt32(content, pos);
            pos += 4;
            TextureTiles = BitConverter.ToInt32(content, pos);
            pos += 4;
            // Each set is an int32 tile count, then a one-byte type, then its tiles.
            Array.Resize(ref textureSet, TextureSets);
            int endIndex2 = textureSet.Length - 1;
            for (int iCntTextureSet = 0; iCntTextureSet <= endIndex2; iCntTextureSet++)
            {
                textureSet[iCntTextureSet].nTiles = BitConverter.ToInt32(content, pos);
                pos += 4;
                textureSet[iCntTextureSet].Type = content[pos];
                pos++;
                // A tile count of 0 gives an empty tile array. A negative count throws.
                textureSet[iCntTextureSet].Tiles = new Tile[textureSet[iCntTextureSet].nTiles - 1 + 1];
                int num = textureSet[iCntTextureSet].Tiles.Length - 1;
                for (int iCntTiles = 0; iCntTiles <= num; iCntTiles++)
                {
                    // Tile numbers assume 16 slots per set, whatever nTiles is. Tile 5 of set 3
                    // becomes 53.
                    int realIndex = iCntTextureSet * 16 + iCntTiles;
                    textureSet[iCntTextureSet].Tiles[iCntTiles].tileNr = realIndex;
                    // Each tile name takes a fixed 20 bytes, decoded with the system's default
                    // code page and passed through L.FixName.
                    textureSet[iCntTextureSet].Tiles[iCntTiles].tName =
                        L.FixName(Encoding.Default.GetString(content, pos, 20));
                    pos += 20;
                    // Each tile has 24 bytes of header: the name, an int32 area count and an int32
                    // path count.
                    textureSet[iCntTextureSet].Tiles[iCntTiles].Areas = BitConverter.ToInt32(content, pos);
                    pos += 4;
                    textureSet[iCntTextureSet].Tiles[iCntTiles].Paths = BitConverter.ToInt32(content, pos);
                    pos += 4;
                    // An area is 16 bytes: an int32 type followed by radius, centre X and centre Y
                    // as floats. With no areas, TileAreas stays unset.
                    if (textureSet[iCntTextureSet].Tiles[iCntTiles].Areas != 0)
                    {
                        textureSet[iCntTextureSet].Tiles[iCntTiles].TileAreas =
                            new TileArea[textureSet[iCntTextureSet].Tiles[iCntTiles].Areas - 1 + 1];
                        int num2 = textureSet[iCntTextureSet].Tiles[iCntTiles].TileAreas.Length - 1;
                        for (int iCntAreas = 0; iCntAreas <= num2; iCntAreas++)
                        {
                            textureSet[iCntTextureSet].Tiles[iCntTiles].TileAreas[iCntAreas].AreaType =
                                BitConverter.ToInt32(content, pos);
                            pos += 4;
                            textureSet[iCntTextureSet].Tiles[iCntTiles].TileAreas[iCntAreas].Radius =
                                BitConverter.ToSingle(content, pos);
                            pos += 4;
                            textureSet[iCntTextureSet].Tiles[iCntTiles].TileAreas[iCntAreas].CenterX =
                                BitConverter.ToSingle(content, pos);
                            pos += 4;
                            textureSet[iCntTextureSet].Tiles[iCntTiles].TileAreas[iCntAreas].CenterY =
                                BitConverter.ToSingle(content, pos);
                            pos += 4;
                        }
                    }

                    // A path is 24 bytes: an int32 type followed by width, start X/Y and end X/Y
                    // as floats. With no paths, TilePaths stays unset.
                    if (textureSet[iCntTextureSet].Tiles[iCntTiles].Paths != 0)
                    {
                        textureSet[iCntTextureSet].Tiles[iCntTiles].TilePaths =
                            new TilePath[textureSet[iCntTextureSet].Tiles[iCntTiles].Paths - 1 + 1];
                        int num3 = textureSet[iCntTextureSet].Tiles[iCntTiles].TilePaths.Length - 1;
                        for (int iCntPaths = 0; iCntPaths <= num3; iCntPaths++)
                        {
                            textureSet[iCntTextureSet].Tiles[iCntTiles].TilePaths[iCntPaths].PathType =
                                (byte)BitConverter.ToInt32(content, pos);
                            pos += 4;
                            textureSet[iCntTextureSet].Tiles[iCntTiles].TilePaths[iCntPaths].Width =
                                BitConverter.ToSingle(content, pos);
                            pos += 4;
                            textureSet[iCntTextureSet].Tiles[iCntTiles].TilePaths[iCntPaths].StartX =
                                BitConverter.ToSingle(content, pos);
                            pos += 4;
                            textureSet[iCntTextureSet].Tiles[iCntTiles].TilePaths[iCntPaths].StartY =
                                BitConverter.ToSingle(content, pos);
                            pos += 4;
                            textureSet[iCntTextureSet].Tiles[iCntTiles].TilePaths[iCntPaths].EndX =
                                BitConverter.ToSingle(content, pos);
                            pos += 4;
                            textureSet[iCntTextureSet].Tiles[iCntTiles].TilePaths[iCntPaths].EndY =
                                BitConverter.ToSingle(content, pos);
                            pos += 4;
                        }
                    }
                }
            }

            return true;
        }

        // Read all Xml Change files found from the SubDirectory.
        private string[] GetChangeFiles(string SubDir)
        {
            // Returns every file in the folder, unfiltered. A missing folder gives an empty array,
            // never null.
            string[] fn = new string[0];
            string path = objectdir + SubDir;
            if (Directory.Exists(path))
            {
                fn = Directory.GetFiles(path);
            }
            
            return fn;
        }

        private void ReadObjFile(byte[] contents, int version, int SubVer)
        {
            // The objectives are read through the late-bound "objectives" member, and a null
            // result adds nothing.
            var objFile = (Objective[])NewLateBinding.LateGet(new ObjFile(contents, version, ref SubVer),
                                                null, "objectives", Array.Empty<object>(),
                                                null, null, null);

            if (objFile is not null)
            {
                foreach (Objective objective in objFile)
                {
                    uint lastRepair = objective.lastRepair;
                    uint obj_flags = objective.obj_flags;
                    byte supply = objective.supply;
                    byte fuel = objective.fuel;
                    byte losses = objective.losses;
                    byte[] fstatus = objective.fstatus;
                    byte priority = objective.priority;
                    short nameId = objective.nameId;
                    F4Structs.VU_ID parent = objective.parent;
                    byte first_owner = objective.first_owner;
                    byte links = objective.links;
                    F4Structs.CampObjectiveLinkDataType[] link_data = objective.link_data;
                    float[] detect_ratio = objective.detect_ratio;

                    // Objectives are appended from ObjNr on, so ObjNr carries over between calls.
                    // ObjectiveTable must already be large enough for every objective read.
                    ObjectiveTable[ObjNr] = objective;
                    ObjNr++;
                }
            }
        }


        // Load the Database Change files
        public void LoadDatabaseChanges()
        {
           // Load the Change files SSD_Nnn.xml
           // SSD has been implemented
           var urls = GetChangeFiles("SSD");

           // Each change file replaces one whole table entry. An entry changes only when its slot
           // number is in range and the reader returns a result.
           if (!(urls is null))
            {
                int endIndex = urls.Length - 1;
                for (int iCntCf = 0; iCntCf <= endIndex; iCntCf++)
                {
                    string fileName = Path.GetFileNameWithoutExtension(urls[iCntCf]);

                    //sample: SSD_0023.xml (Only read files with a number in the correct range)
                    fileName = fileName.Replace("SSD_", "");

                    if (Information.IsNumeric(fileName))
                    {
                        int slotnumber = Conversions.ToInteger(fileName);
                        // Slot numbers outside the table are ignored instead of throwing.
                        if (slotnumber >= 0 & slotnumber < SquadronStoresDataTable.Length)
                        {
                            // The reader gets the current MinorPart and Build, so the same file
                            // can be read differently depending on those values.
                            var sqSD = new SquadronStoresTable { MinorPart = MinorPart, Build = Build };
                            var changeFile = sqSD.ReadXmlSSD_DOM_Single(urls[iCntCf]);
                            if (!(changeFile.Stores is null))
                            {
                                // When two files name the same slot, the one later in the
                                // directory listing wins.
                                SquadronStoresDataTable[slotnumber] = changeFile;
                            }
                        }
                    }
                }
            }

           // Load the Change files SWD_Nnn.xml
           var strGetFiles = GetChangeFiles("SWD");
           if (!(strGetFiles is null))
           {
                int upperBound1 = strGetFiles.Length - 1;
                for (int iCntCf = 0; iCntCf <= upperBound1; iCntCf++)
                {
                    string fileName = Path.GetFileName(strGetFiles[iCntCf]);

                    //sample: SWD_0028_NAME.xml (Only read files with a number in the correct range)
                    int num2 = fileName.IndexOf("_");
                    // The file name must contain an underscore after its first character, or the
                    // file is skipped.
                    if (num2 > 0 & num2 <= fileName.Length)
                    {
                        fileName = Strings.Mid(fileName, 1, num2);
                        if (Information.IsNumeric(fileName))
                        {
                            int slotnumber = Conversions.ToInteger(fileName);
                            if (slotnumber >= 0 & slotnumber < SimWeaponDataEntries.Length)
                            {
                                var SWD = new SimWeaponTable();
                                // An empty result (no mnemonic read) leaves the existing entry unchanged.
                                var changeFile = SWD.ReadXmlSWD_Single(strGetFiles[iCntCf]);
                                if (!(changeFile.mnemonic is null))
                                {
                                    SimWeaponDataEntries[slotnumber] = changeFile;
                                }
                            }
                        }
                    }
                }
           }

           // Load the Change files UCD_Nnn.xml
           var urls2 = GetChangeFiles("UCD");


           if (!(urls2 is null))
           {
                int endIndex = urls2.Length - 1;
                for (int iCntCf = 0; iCntCf <= endIndex; iCntCf++)
                {
                    string fileName = Path.GetFileName(urls2[iCntCf]);

                    //sample: UCD_0043_NAME.xml (Only read files with a number in the correct range)
                    int num1 = fileName.IndexOf("_");
                    if (num1 > 0 & num1 <= fileName.Length)
                    {
                        fileName = Strings.Mid(fileName, 1, num1);
                        if (Information.IsNumeric(fileName))
                        {
                            int slotnumber = Conversions.ToInteger(fileName);
                            if (slotnumber >= 0 & slotnumber < UnitDataEntries.Length)
                            {
                                var ucd = new UnitTable();
                                var changeFile = ucd.ReadXmlUCD_DOM_Single(urls2[iCntCf]);
                                if (!(changeFile.Name is null))
                                {
                                    // An entry is replaced only with a result that holds a record, so a file
                                    // that fails to read keeps the loaded data.
                                    UnitDataEntries[slotnumber] = changeFile;
                                }
                            }
                        }
                    }
                }
           }


           // Load the Change files VCD_Nnn.xml urls
           var urls3 = GetChangeFiles("VCD");


           if (!(urls3 is null))
            {
                int endIndex = urls3.Length - 1;
                for (int iCntCf = 0; iCntCf <= endIndex; iCntCf++)
                {
                    string fileName = Path.GetFileName(urls3[iCntCf]);

                    //sample: VCD_0007_VCLASS_NAME.xml (Only read files with a number in the correct range)
                    int num1 = fileName.IndexOf("_");
                    if (num1 > 0 & num1 <= fileName.Length)
                    {
                        fileName = Strings.Mid(fileName, 1, num1);
                        if (Information.IsNumeric(fileName))
                        {
                            int slotnumber = Conversions.ToInteger(fileName);
                            if (slotnumber >= 0 & slotnumber < VehicleDataEntries.Length)
                            {
                                var vcd = new VehicleTable();
                                var changeFile = vcd.ReadXmlVCD_Single(urls3[iCntCf]);
                                if (!(changeFile.Name is null))
                                {
                                    // Vehicle entries replaced here are the ones FillCamo searches
                                    // when labelling texture slots.
                                    VehicleDataEntries[slotnumber] = changeFile;
                                }
                            }
                        }
                    }
                }
           }

           // Load the Change files WCD_Nnn.xml
           var urls4 = GetChangeFiles("WCD");

           if (!(urls4 is null))
            {
                int endIndex = urls4.Length - 1;
                for (int iCntCf = 0; iCntCf <= endIndex; iCntCf++)
                {
                    string fileName = Path.GetFileName(urls4[iCntCf]);

                    //sample: WCD_0043_NAME.xml (Only read files with a number in the correct range)
                    int num1 = fileName.IndexOf("_");
                    if (num1 > 0 & num1 <= fileName.Length)
                    {
                        fileName = Strings.Mid(fileName, 1, num1);
                        if (Information.IsNumeric(fileName))
                        {
                            int slotnumber = Conversions.ToInteger(fileName);
                            if (slotnumber >= 0 & slotnumber < WeaponDataEntries.Length)
                            {
                                var wcdTable = new WeaponTable();
                                var changeFile = wcdTable.ReadXmlWCD_Single(urls4[iCntCf]);
                                if (!(changeFile.Name is null))
                                {
                                    WeaponDataEntries[slotnumber] = changeFile;
                                }
                            }
                        }
                    }
                }
           }


           var urls5 = GetChangeFiles("WLD");
           if (!(urls4 is null))
           {
               int endIndex = urls5.Length - 1;
            
                for (int ict = 0; ict <= endIndex; ict++)
                {
                    string fileName = Path.GetFileName(urls5[ict]);

                    //sample: WLD_0010_NAME.xml (Only read files with a number in the correct range)
                    int num1 = fileName.IndexOf("_");
                    if (num1 > 0 & num1 <= fileName.Length)
                    {
                        fileName = Strings.Mid(fileName, 1, num1);
                        if (Information.IsNumeric(fileName))
                        {
                            int slotnumber = Conversions.ToInteger(fileName);
                            // Slots are bounded by WeaponListDataTable, so out-of-range numbers
                            // are ignored.
                            if (slotnumber >= 0 & slotnumber < WeaponListDataTable.Length)
                            {
                                var WLD = new WeaponListData();
                                var changeFile = WLD.ReadXmlWLD_Single(urls5[ict]);
                                if (!(changeFile.Name is null))
                                {
                                    WeaponListDataTable[slotnumber] = changeFile;
                                }
                            }
                        }
                    }
                }
            
           }
        }
    }
    #endregion
}
