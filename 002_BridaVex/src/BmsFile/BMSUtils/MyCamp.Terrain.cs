using BridaVex.BmsFile.BMSUtils.Terrain;
using BridaVex.BmsFile.BMSUtils.Terrain.Structs;
using BridaVex.Forms.WPF;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using static BridaVex.BmsFile.BMSUtils.F4Structs;
using L = BridaVex.BmsFile.BMSUtils.CampLib;
using static BridaVex.BmsFile.BMSUtils.Terrain.TerrainHeightCalculator;

namespace BridaVex.BmsFile.BMSUtils;

public partial class MyCamp
{
    public void LoadDatabase()
    {
        var ACDLoadFiles = new AcDefTable();
        SimACDefEntries = ACDLoadFiles.LoadACD(DefaultObjectdir, objectdir + "FALCON4_ACD.xml", true);
        var ClassLoadFiles = new ClassTable();
        var DrtLoadFiles = new DirtyDataTable();
        var FeatLoadFiles = new FeatureTable();
        var FedLoadFiles = new FeatureEntryDataTable();
        var IrstLoadFiles = new IRSTTable();
        var OcdLoadFiles = new ObjectTable();
        var PdLoadFiles = new PtDataTable();
        var PhdLoadFiles = new PtHeaderDataTable();
        var RadrLoadFiles = new RadarTable();
        var RktLoadFiles = new RocketDataTable();
        var RwrLoadFiles = new RwrTable();
        var SsdLoadFiles = new SquadronStoresTable();
        var SwdLoadFiles = new SimWeaponTable();
        var UcdLoadFiles = new UnitTable();
        var VcdLoadFiles = new VehicleTable();
        var VisLoadFiles = new VisualDataTable();
        var WpnLoadFiles = new WeaponTable();
        var WldLoadFiles = new WeaponListData();
        var HdrLoadFiles = new HDRTable();
        // Object file names are appended directly below, so the folder must end in a backslash.
        if (Operators.CompareString(Strings.Mid(objectdir, objectdir.Length, 1), "\\", TextCompare: false) != 0)
        {
            objectdir += "\\";
        }

        // Clear all old data
        ClearDbAll();
        // Newer builds always read XML. Otherwise the user flag or an earlier setting of
        // blnReadFromXml decides, and text files are the default.
        if (MinorPart >= 34 & Build > 17364)
        {
            blnReadFromXml = true;
        }
        // But now all database versions can read tokens from text, so just test for the flag only.
        else if (this.g_bUseXmlDatabase)
        {
            blnReadFromXml = true;
        }
        else if (blnReadFromXml)
        {
            blnReadFromXml = true;
        }
        else
        {
            blnReadFromXml = false;
        }

        // The format is either R4.29 text, or using xml if I3.4 and above.
        // All should be equivalent. The source files in the xml folder look human modifiable too.
        LoadErrorText = "";
        if (blnReadFromXml)
        {
            bgwLoadUCDFile();
            bgwLoadCTFile();
            bgwLoadSSDFile();
            bgwLoadFCDFile();
            bgwLoadFEDFile();
            bgwLoadOCDFile();
            bgwLoadPDXFile();
            bgwLoadPHDFile();
            bgwLoadSWDFile();
            bgwLoadVCDFile();
            bgwLoadWCDFile();
            bgwLoadWLDFile();
            // Read the total objective entity item count and points data because for this mode
            if (g_nObjectiveDataReadMode == 0)
            {
                // objectdir already ends in a backslash, so this path has a doubled separator.
                var strObjectiveDefDir = objectdir + @"\ObjectiveRelatedData";

                // We need to replace the item count for each entity and the offset of the point data for each entity.
                var fedItemCount = FedLoadFiles.ReadXmlFedItemCount(strObjectiveDefDir);
                if (fedItemCount != null)
                {
                    // The loop assumes both item-count lists have at least as many entries as
                    // ObjectDataEntries; shorter lists make the indexing throw.
                    for (int i = 0, loopTo = ObjectDataEntries.Length - 1; i <= loopTo; i++)
                    {
                        ObjectDataEntries[i].FirstFeature = fedItemCount[i].First;
                        ObjectDataEntries[i].Features = (byte)fedItemCount[i].Count;
                    }
                }

                var phdItemCount = PhdLoadFiles.ReadXmlPhdItemCount(strObjectiveDefDir);
                if (phdItemCount != null)
                {
                    for (int i = 0, loopTo1 = ObjectDataEntries.Length - 1; i <= loopTo1; i++)
                    {
                        ObjectDataEntries[i].PtDataIndex = (short)phdItemCount[i].First;
                    }
                }

                var loopTo2 = PtHeaderDataEntries.Length - 1;
                // The point headers are rebuilt so that each range starts where the previous one
                // ends. Index 0 keeps its own start, and index 1 is shifted by one more for the
                // leading location entry.
                for (int i = 1; i <= loopTo2; i++)
                {
                    int previousIdx = i - 1;
                    previousIdx = Math.Max(0, previousIdx);
                    PtHeaderDataEntries[i].first = PtHeaderDataEntries[previousIdx].first + PtHeaderDataEntries[previousIdx].count;
                    if (i == 1)
                    {
                        PtHeaderDataEntries[i].first += 1; // PDBs include extra Location at start.
                    }
                }
            }
        }
        else
        {
            var readFromXml = blnReadFromXml;
            classTableEntries = ClassLoadFiles.LoadCT(DefaultObjectdir, objectdir + "FALCON4.ct", ref readFromXml);
            FeatureDataEntries = FeatLoadFiles.LoadFCD(DefaultObjectdir, objectdir + "FALCON4.fcd", ref readFromXml);
            FeatureEntryDataTable = FedLoadFiles.LoadFED(DefaultObjectdir, objectdir + "FALCON4.fed", ref readFromXml, g_nObjectiveDataReadMode);
            ObjectDataEntries = OcdLoadFiles.LoadOCD(DefaultObjectdir, objectdir + "FALCON4.ocd", ref readFromXml, g_nObjectiveDataReadMode);

            PtDataEntriesExtended = PdLoadFiles.LoadPDXNew(DefaultObjectdir, objectdir + "FALCON4.pdx", ref readFromXml, g_nObjectiveDataReadMode);
            // The extended .pdx points take priority; the plain .pd file is loaded only when the
            // .pdx reader returns null.
            if (PtDataEntriesExtended is null)
            {
                PtDataEntries = PdLoadFiles.LoadPD(DefaultObjectdir, objectdir + "FALCON4.pd", ref readFromXml);
            }

            PtHeaderDataEntries = PhdLoadFiles.LoadPHD(DefaultObjectdir, objectdir + "FALCON4.phd", ref readFromXml, g_nObjectiveDataReadMode);
            SquadronStoresDataTable = SsdLoadFiles.LoadSSD(DefaultObjectdir, objectdir + "FALCON4.ssd", ref readFromXml);
            SimWeaponDataEntries = SwdLoadFiles.LoadSWD(DefaultObjectdir, objectdir + "FALCON4.swd", ref readFromXml);
            UnitDataEntries = UcdLoadFiles.LoadUCD(DefaultObjectdir, objectdir + "FALCON4.ucd", ref readFromXml);
            VehicleDataEntries = VcdLoadFiles.LoadVCD(DefaultObjectdir, objectdir + "FALCON4.vcd", ref readFromXml);
            WeaponDataEntries = WpnLoadFiles.LoadWCD(DefaultObjectdir, objectdir + "FALCON4.wcd", ref readFromXml);
            WeaponListDataTable = WldLoadFiles.LoadWLD(DefaultObjectdir, objectdir + "FALCON4.wld", ref readFromXml);
        }

        var strHDRFile = objectdir + "KoreaObj.hdr";
        HDRTable = new HDR();
        if (File.Exists(strHDRFile))
        {
            HDRTable = HdrLoadFiles.ReadHDRTable(strHDRFile);
        }
        else
        {
            var m = -1;
            var loopTo3 = arrTheaters.Length - 1;
            // The loop stops at the "Korea" entry. Before that, m stays -1, so every pass checks
            // the default objects folder and the theater path is never used.
            for (int n = 0; n <= loopTo3; n++)
            {
                if (Operators.CompareString(arrTheaters[n].Name, "Korea", TextCompare: false) == 0)
                {
                    break;
                }

                if (!(m == -1))
                {
                    DefObjDir = arrTheaters[m].objectdir;
                }
                else
                {
                    DefObjDir = strFalconDir + @"\data\terrdata\objects\";
                }

                if (File.Exists(DefObjDir + "KoreaObj.hdr"))
                {
                    HDRTable = HdrLoadFiles.ReadHDRTable(DefObjDir + "KoreaObj.hdr");
                }
            }
        }

        if (Operators.CompareString(LoadErrorText, "", TextCompare: false) != 0)
        {
            WpfMessageBox.Show(objectdir + "\r\n" + LoadErrorText, "Warning",
                WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand, 0, 0);
        }

        // The data counts as found only when the class, unit and vehicle tables all loaded.
        if (classTableEntries is not null & UnitDataEntries is not null & VehicleDataEntries is not null)
        {
            blnFalconFound = true;
        }

        LoadDatabaseChanges();
    }

    private bool CreateTerrainDB(string PathName)
    {
        bool result;
        var myReaderM = new TheaterDotMapFileReader();
        var myReaderL = new TheaterDotLxFileReader();
        try
        {
            terrainDB.TheaterDotLxFiles = null;
            terrainDB.TheaterDotMap = new TheaterDotMapFileInfo();
        }
        catch (Exception ex)
        {
        }

        // Clear array
        if (Operators.CompareString(PathName, "", TextCompare: false) == 0)
        {
            result = false;
            return result;
        }

        terrainDB = new Terrain.TerrainDB();
        PathName = Strings.LCase(PathName);
        PathName = Strings.Trim(PathName);
        var strTerrainDir = @"terrain\";
        // Mid takes the last 8 characters so a path already ending in "terrain\" is not given the
        // folder twice. Lowercasing first makes this comparison ignore case.
        if (Operators.CompareString(Strings.Mid(PathName, PathName.Length - 7, PathName.Length), strTerrainDir, TextCompare: false) != 0)
        {
            PathName += strTerrainDir;
        }

        var strTerrainMapFile = PathName + "theater.map";

        // Read terrain DB
        try
        {
            terrainDB.TheaterDotMap = myReaderM.ReadTheaterDotMapFile(strTerrainMapFile);
        }
        catch (Exception ex)
        {
            if (File.Exists(strTerrainMapFile))
            {
                WpfMessageBox.Show("Failed to load terrain\r\nFile: " + strTerrainMapFile,
                    "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand, 0, 0);
            }
            else
            {
                WpfMessageBox.Show("Failed to load terrain\r\nFile not found\r\n" + strTerrainMapFile,
                    "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand, 0, 0);
            }

            result = false;
            return result;
        }

        // The origin has to be set before GetMapEdge is called, since the edge is worked out from
        // the map that was just read.
        FALCON_ORIGIN_LONG = terrainDB.TheaterDotMap.baseLong;
        FALCON_ORIGIN_LAT = terrainDB.TheaterDotMap.baseLat;

        // Get map edge
        var tempvar = GetMapEdge();
        FALCON_EDGE_LAT = tempvar[0];
        FALCON_EDGE_LONG = tempvar[1];
        string strTerrainL2File = "";

        // Read .L2 heightmap file
        // Uses tilset name entry if exists, otherwise uses no latitude code specified file
        if (this.tileSet is not null)
        {
            this.tileSet = this.tileSet.Replace("\"", "");
            if (Operators.CompareString(this.tileSet, "", TextCompare: false) != 0)
            {
                // Full hi-res global files:
                strTerrainL2File = Path.GetDirectoryName(PathName) + Path.DirectorySeparatorChar + "theater_" + this.tileSet + ".L2";
            }
            else
            {
                strTerrainL2File = Path.GetDirectoryName(PathName) + Path.DirectorySeparatorChar + "theater.L2";
            }
        }

        // Terrain not loaded
        if (!File.Exists(strTerrainL2File))
        {
            if (Operators.CompareString(g_sTileSet, "", TextCompare: false) != 0)
            {
                this.tileSet = g_sTileSet;
                // Full hi-res global files:
                strTerrainL2File = Path.GetDirectoryName(PathName) + Path.DirectorySeparatorChar + "theater_" + this.tileSet + ".L2";
            }

            // Terrain not loaded
            if (!File.Exists(strTerrainL2File))
            {
                // No latitude code, fallback to non-qualified theater. Can be full global or custom for one theater only though.
                this.tileSet = "";
                strTerrainL2File = Path.GetDirectoryName(PathName) + Path.DirectorySeparatorChar + "theater.L2";
            }
        }

        if (File.Exists(strTerrainL2File))
        {
            Array.Resize(ref terrainDB.TheaterDotLxFiles, (int)terrainDB.TheaterDotMap.NumLODs);
            var loopTo = (int)(terrainDB.TheaterDotMap.NumLODs - 1UL);
            for (int i = 0; i <= loopTo; i++)
            {
                try
                {
                    // Only level of detail 2 is loaded; the other entries stay null, and a failed
                    // load makes the result false.
                    if (i == 2)
                    {
                        terrainDB.TheaterDotLxFiles[i] = myReaderL.LoadTheaterDotLxFile((uint)i, PathName, this.tileSet);
                    }
                }
                catch (Exception ex)
                {
                    // Currenlty only max res is used (starting with 2).
                    // Lower res would improve framerate, but decrease elevation accuracy, even in the 10 mile ring.
                    return false;
                }
            }

            result = true;
        }
        else
        {
            WpfMessageBox.Show("Terrain elevation files not found", "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Warning, 0, 0);
            result = false;
        }

        return result;
    }

    private void ReadThr()
    {
        var strFileName = campaigndir + Theater + ".thr";
        if (File.Exists(strFileName))
        {
            var fileStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            // The buffer is one byte longer than the file, so the copy from offset 5 still has a
            // trailing byte to read at the end of a full-length cell block.
            var array = new byte[(int)fileStream.Length + 1];
            fileStream.Read(array, 0, (int)fileStream.Length);
            fileStream.Close();
            fileStream.Dispose();
            int num = 0;
            Map_Max_X = BitConverter.ToInt16(array, num);
            num += 2;
            Map_Max_Y = BitConverter.ToInt16(array, num);
            num += 2;
            Array.Resize(ref TheaterCells, Map_Max_X * Map_Max_Y);
            // The .thr layout is two little-endian Int16 sizes (X then Y) followed by one byte per
            // cell, copied from offset 5 rather than 4. Example: a 1024 x 1024 map needs 1,048,576
            // cell bytes after the header; a shorter file makes Array.Copy throw because the
            // source runs out.
            Array.Copy(array, 5, TheaterCells, 0, TheaterCells.Length);
        }

        // When no .thr file exists these sizes keep whatever values were there before, and the
        // extents below are still recomputed from them.
        TheaterSizeX = Map_Max_X;
        TheaterSizeY = Map_Max_Y;
        // Map_Max_X alone picks the theater extent; any size other than 2048 falls back to the
        // 1024 numbers. Example: 3358699.5 / 1024 gives about 3280 feet per pixel, and the 2048
        // case yields the same ratio over twice the width.
        if (Map_Max_X == 1024)
        {
            CampW = 3358699.5;
            CampH = 3358699.5;
            FeetPerPixel = CampH / 1024.0;
        }
        else if (Map_Max_X == 2048)
        {
            CampW = 6717399.0;
            CampH = 6717399.0;
            FeetPerPixel = CampH / 2048.0;
        }
        else
        {
            CampW = 3358699.5;
            CampH = 3358699.5;
            FeetPerPixel = CampH / 1024.0;
        }

        clsCoordinates.CampW = CampW;
        clsCoordinates.CampH = CampH;
        clsCoordinates.FeetPerPixel = FeetPerPixel;
    }

    private bool ReadStringFromTxt(ref string fName)
    {
        bool ReadStringFromTxt = false;
        var delimiters = Array.Empty<string>();
        var myDelimiter = '\t';
        var mySpace = ' ';
        if (!File.Exists(fName))
        {
            return ReadStringFromTxt;
        }

        try
        {
            var fileStream = new FileStream(fName, FileMode.Open);
            var streamReader = new StreamReader(fileStream);
            while (!streamReader.EndOfStream)
            {
                var item = streamReader.ReadLine();
                Array.Resize(ref delimiters, delimiters.Length + 1);
                delimiters[delimiters.Length - 1] = item;
            }

            fileStream.Flush();
            fileStream.Close();
            fileStream.Dispose();
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            ReadStringFromTxt = false;
            ProjectData.ClearProjectError();
            return ReadStringFromTxt;
        }

        // The first pass only finds the highest numeric id so StringText can be sized once. An id
        // comes from the leading token before the first space, and only when that token is 1 to 4
        // characters long.
        var num = delimiters.Length - 1;
        int num2 = 1;
        int num3 = 1;
        var loopTo = num;
        for (int i = 0; i <= loopTo; i++)
        {
            var text = delimiters[i];
            text = text.Replace(myDelimiter, mySpace);
            text = Strings.Trim(text);
            text = text.Replace("\t", " ");
            int num4 = SH.FirstSpace(text);
            if (num4 > 1 & num4 < 6)
            {
                var mySub = Strings.Mid(text, 1, num4 - 1);
                if (Versioned.IsNumeric(mySub))
                {
                    num2 = Conversions.ToInteger(mySub);
                }
            }

            if (num2 > num3)
            {
                num3 = num2;
            }
        }

        // Ids with no line in the file stay as empty strings rather than null.
        Array.Resize(ref StringText, num3 + 1);
        var num5 = StringText.Length - 1;
        for (int i = 0; i <= num5; i++)
        {
            StringText[i] = "";
        }

        var num6 = delimiters.Length - 1;
        for (int i = 0; i <= num6; i++)
        {
            var text = delimiters[i];
            text = text.Replace(myDelimiter, mySpace);
            text = Strings.Trim(text);
            text = text.Replace("\t", " ");
            int num4 = SH.FirstSpace(text);
            if (num4 > 1 & num4 < 6)
            {
                var mySub = Strings.Mid(text, 1, num4 - 1);
                if (Versioned.IsNumeric(mySub))
                {
                    // A line whose leading token is not numeric reuses the previous id, so its
                    // text overwrites the entry before it. A line with no qualifying token is
                    // ignored.
                    num2 = Conversions.ToInteger(mySub);
                }

                mySub = Strings.Mid(text, num4 + 1);
                mySub = Strings.Trim(mySub);
                StringText[num2] = mySub;
            }
        }

        ReadStringFromTxt = true;
        return ReadStringFromTxt;
    }

    private void StringsCheckLocation()
    {
        // The fallback to the shared save folder applies only when the campaign's own index file
        // is missing and the campaign is not already that folder.
        if (!File.Exists(StringIdxFile) && Operators.CompareString(campaigndir, strFalconDir + @"\data\campaign\save\", TextCompare: false) != 0)
        {
            var strAltDataDir = strFalconDir + @"\data\campaign\save\";

            // Use BMS 4.33 and later Strings.idx and Strings.wch files, which are stored in the BMS install folder,
            // not the campaign folder to reduce conflicting data issues with custom campaigns by different users.
            StringIdxFile = strAltDataDir + "Strings.idx";
            StringWchFile = strAltDataDir + "Strings.wch";
        }
    }

    private void CreateNewTextIdxList()
    {
        // StringIndex always ends up one entry longer than StringText, with entry 0 fixed at 0.
        Array.Resize(ref StringIndex, 1);
        StringIndex[0] = 0;
        var num3 = 0;
        var num = checked(unchecked(StringText.Length) - 1);
        for (int i = 0; i <= num; i = checked(i + 1))
        {
            var text = StringText[i];
            int num2;
            if (Information.IsNothing(text))
            {
                num2 = 0;
            }
            else
            {
                num2 = text.Length;
            }

            // num3 is a running offset, so each StringIndex entry holds the end of its own string.
            // Example: texts "ab" and "cde" give the index 0, 2, 5.
            num3 = checked(num3 + num2);
            Array.Resize(ref StringIndex, checked(unchecked(StringIndex.Length) + 1));
            // The checked ushort cast throws once the running offset passes 65535.
            StringIndex[i + 1] = checked((ushort)num3);
        }
    }

    public int ReadNewTerrainElvLoc(float feetNorth, float feetEast)
    {
        // -999 means no heightmap file or a position outside the file; -998 means the read threw.
        // Callers have to tell these apart from real elevations.
        int ReadNewTerrainElvLoc = -999;
        var strTerrainElvFile = terraindir + "NewTerrain\\Heightmaps\\Heightmap.raw";
        if (!File.Exists(strTerrainElvFile))
        {
            return ReadNewTerrainElvLoc;
        }

        // Remembering the path lets InitNewTerrain reuse the same file instead of building its own
        // default name.
        HeightmapFile = strTerrainElvFile;
        try
        {
            using var binaryReader = new BinaryReader(File.Open(strTerrainElvFile, FileMode.Open));
            // This first read only moves the stream; the position is set explicitly before the
            // sample is read.
            binaryReader.ReadUInt16();
            uint num;
            // The file is taken as a square grid of 16-bit samples, so the side is the square root
            // of half the byte length. Example: 8,388,608 bytes gives 4,194,304 samples and a side
            // of 2048.
            var theaterLatSizeInPixels = checked((uint)Math.Round(Math.Sqrt(binaryReader.BaseStream.Length / 2.0)));
            // Y is flipped because feetNorth grows upward while heightmap rows grow downward.
            // Example: with feetNorth equal to CampH the row is 0, and with feetNorth 0 it is the
            // last row.
            var yPixel = checked((uint)Math.Round((CampH - feetNorth) / CampH * theaterLatSizeInPixels));
            var xPixel = checked((uint)Math.Round(feetEast / CampW * theaterLatSizeInPixels));
            // Clamping stops at the side length itself, not side minus one, so a position on the
            // far edge can point one row or column past the grid; the bounds check below then
            // leaves the result at -999.
            if (yPixel > theaterLatSizeInPixels)
            {
                yPixel = theaterLatSizeInPixels;
            }

            if (xPixel > theaterLatSizeInPixels)
            {
                xPixel = theaterLatSizeInPixels;
            }

            // The byte offset is (row * side + column) * 2 because every sample takes two bytes.
            // Example: row 10, column 5 on a 2048 grid gives (20480 + 5) * 2 = 40970.
            num = checked((uint)unchecked((long)(ulong)checked(yPixel * theaterLatSizeInPixels) * 2L + unchecked((long)(ulong)xPixel) * 2L));
            if (num >= 0L & (long)(ulong)num < binaryReader.BaseStream.Length)
            {
                binaryReader.BaseStream.Position = (long)(ulong)num;
                ReadNewTerrainElvLoc = binaryReader.ReadInt16();
            }

            binaryReader.Close();
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            ReadNewTerrainElvLoc = -998;
            ProjectData.ClearProjectError();
        }

        GC.Collect();
        return ReadNewTerrainElvLoc;
    }

    public double GetTerrainHeight(double feetNorth, double feetEast)
    {
        var myReaderCalculator = new TerrainHeightCalculator();
        double GetTerrainHeight;
        if (terrainLoaded)
        {
            try
            {
                // Any failure in the calculator gives 0 feet, which looks the same as the result
                // when terrain is not loaded.
                GetTerrainHeight = myReaderCalculator.CalculateTerrainHeight((float)feetNorth, (float)feetEast, terrainDB);
            }
            catch (Exception ex)
            {
                GetTerrainHeight = 0.0;
            }
        }
        else
        {
            GetTerrainHeight = 0.0;
        }

        return GetTerrainHeight;
    }

    private void LoadTheaterData()
    {
        try
        {
            // Lately campaign save folder "CAMO" files are not read anymore in BMS 4.33 and later,
            // the "Active Objects Database" (not sure what this is) or the game dynamic data folder in the campaign folder data.
            if (!IsAF)
            {
                ReadSqTex();
            }
        }
        catch (Exception ex)
        {
            WpfMessageBox.Show("Failed to load: CAMO", "Info", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information, 0, 0);
        }

        ReadBmsCfg();

        // Load String initially for asking Configuration Adjustment For BMS 4.33 and later
        // because this has to be invoked before loading objectives related for if without string idx and wch.
        // BMS properly saves or reassigns runway strings to the saved campaign for bin.
        // This also fixes unknown objective wps of AF flights.
        StringIdxFile = campaigndir + "Strings.idx";
        StringWchFile = campaigndir + "Strings.wch";
        // Use UTF-8 encoded strings.txt if it exists for formal and proper way to mod string including runway names to prevent mojibake of the Japanese ones.
        if (Build >= 23081 & MinorPart >= 36)
        {
            var fullFilePath = campaigndir + "Strings.txt";
            // UPDATED: I think Strings.txt originally contains duplicate strings which may have the lates index.
            // The strings.idx and strings.wch is now updated properly as with strings.bin
            // and the redundancy should not be implimened to reduce confusion which one to maintain.
            if (!ReadStringFromTxt(ref fullFilePath))
            {
                StringsCheckLocation();
                ReadString();
            }
            else
            {
                CreateNewTextIdxList();
            }
        }
        else
        {
            StringsCheckLocation();
            ReadString();
        }

        // ObjectsText and ObjectsIndex are emptied only for newer builds whose file version is 106
        // or higher, or negative.
        if (MinorPart <= 36 & Build < 23081)
        {
            ReadObjString();
        }
        else if (intFileVer == 0)
        {
            ReadObjString();
        }
        else if (intFileVer > 0 & intFileVer < 106)
        {
            ReadObjString();
        }
        else
        {
            Array.Resize(ref ObjectsText, 0);
            Array.Resize(ref ObjectsIndex, 0);
        }

        ReadVehToPPT();
        // LoadDatabase runs before ReadThr, and ReadThr runs before CreateTerrainDB. CampW and
        // CampH come from ReadThr and are used by the height lookups and the coordinate update
        // below.
        LoadDatabase();
        ReadThr();
        if (!DisableTerrain)
        {
            terrainLoaded = CreateTerrainDB(terraindir);
            if (g_bEnableNewTerrain)
            {
                // These flags are set from the option alone; they are not checked against any
                // file.
                NewTerrainElvLoaded = true;
                NewWaterHeightMap = true;
                NewForestMap = true;
            }
        }
        else
        {
            try
            {
                terrainDB.TheaterDotLxFiles = null;
                terrainDB.TheaterDotMap = default;
                terrainLoaded = false;
            }
            catch (Exception ex)
            {
            }
        }

        if (!terrainLoaded)
        {
            WpfMessageBox.Show("Terrain not loaded!", "Caution",
                WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Asterisk, 0, 0);
        }

        TextureBinLoaded = ReadTextBin(terraindir);
        if (!TextureBinLoaded)
        {
            WpfMessageBox.Show("Texture.bin not loaded!", "Caution",
                WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Asterisk, 0, 0);
        }

        PPTFile = campaigndir + "ppt.ini";
        blnPPTloaded = ReadPPT(PPTFile);

        // Update class with loaded values
        this.clsCoordinates.FALCON_ORIGIN_LAT = FALCON_ORIGIN_LAT;
        this.clsCoordinates.FALCON_ORIGIN_LONG = FALCON_ORIGIN_LONG;
        this.clsCoordinates.CampW = CampW;
        this.clsCoordinates.CampH = CampH;
        this.clsCoordinates.EnableNewTerrain = g_bEnableNewTerrain; // 切り替えスイッチ追加
        if (g_bEnableNewTerrain)
        {
            InitNewTerrain();
            // Must set after InitNewTerrain() is called
            this.clsCoordinates.TransverseMercatorMeta = TransverseMercatorMeta;
        }

        blnGotMagVar = false;
        // Magnetic variation grids are read only from the build that ships them; before that
        // blnGotMagVar stays false.
        if (MinorPart >= 37 & Build >= 24571)
        {
            blnGotMagVar = ReadMagVar();
        }

        FillCamo();
    }

    private bool ReadMagVar()
    {
        bool ReadMagVar = false;
        var gridSize = 16;
        // One grid node is kept per 16 map cells, plus an edge node. Example: TheaterSizeX 1024
        // gives 1024 / 16 + 1 = 65 columns and rows.
        var GRID_ARRAY_SIZE = (int)Math.Round(TheaterSizeX / (double)gridSize + 1.0);
        MagVarFile = terraindir + "Weather\\MagVarMap_" + Theater + ".csv";
        var myFileMagVar = MagVarFile;
        if (File.Exists(myFileMagVar))
        {
            MagVar = new float[GRID_ARRAY_SIZE + 1, GRID_ARRAY_SIZE + 1];
            var fileStream = new FileStream(myFileMagVar, FileMode.Open);
            var streamReader = new StreamReader(fileStream);
            // Rows are filled from the highest index downward, so the first data line in the file
            // becomes the northernmost row.
            var xVar = GRID_ARRAY_SIZE;
            try
            {
                while (!streamReader.EndOfStream)
                {
                    var strLook = streamReader.ReadLine();
                    if (Operators.CompareString(Strings.Mid(strLook, 1, 1), "#", TextCompare: false) == 0)
                    {
                        continue;
                    }

                    var array = Strings.Split(strLook, ",");
                    // Column 0 of each line is a label that must be numeric, and the values start
                    // at column 1. A line with fewer fields than the grid size, or with a
                    // non-numeric first field, is skipped.
                    if (array.Length < GRID_ARRAY_SIZE || !Versioned.IsNumeric(array[0]))
                    {
                        continue;
                    }

                    var zVar = GRID_ARRAY_SIZE - 1;
                    for (int xVar2 = 0; xVar2 <= zVar; xVar2++)
                    {
                        MagVar[xVar, xVar2] = Conversions.ToSingle(array[xVar2 + 1]);
                    }

                    // There is no check on the row count; more data lines than GRID_ARRAY_SIZE + 1
                    // drive the index negative, the write throws, and the result stays false.
                    xVar--;
                }

                fileStream.Close();
                ReadMagVar = true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

            fileStream.Close();
            fileStream.Dispose();
        }

        return ReadMagVar;
    }

    private void InitNewTerrain()
    {
        if (HeightmapFile is null)
        {
            HeightmapFile = terraindir + "NewTerrain\\Heightmaps\\HeightMap.raw";
        }

        if (File.Exists(HeightmapFile))
        {
            ulong fileLength;
            try
            {
                using var binaryReader = new BinaryReader(File.Open(HeightmapFile, FileMode.Open));
                fileLength = checked((ulong)binaryReader.BaseStream.Length);
                binaryReader.Close();
            }
            catch (Exception ex)
            {
                // If the file cannot be opened, every derived grid value is left unchanged.
                return;
            }

            // This assumes the same square 16-bit layout as ReadNewTerrainElvLoc; a file that is
            // not a perfect square is rounded to the nearest side.
            HEIGHTMAP_SAMPLES_UINT = checked((uint)Math.Round(Math.Sqrt(fileLength / 2.0)));
            HEIGHTMAP_SAMPLES = HEIGHTMAP_SAMPLES_UINT;
            HEIGHTMAP_TOTAL_SAMPLES = checked(HEIGHTMAP_SAMPLES_UINT * HEIGHTMAP_SAMPLES_UINT);
            // The size counts steps between samples, so it is one less than the sample count, and
            // GRID_OFFSET is the centre of the grid. Example: 2048 samples give a size of 2047 and
            // an offset of 1023.5.
            TransverseMercatorMeta.HEIGHTMAP_SIZE = HEIGHTMAP_SAMPLES - 1f;
            TransverseMercatorMeta.GRID_OFFSET = TransverseMercatorMeta.HEIGHTMAP_SIZE / 2f;
            // Convert two pixel pairs, one for the grid, one to convert to FT
            InitTransverseMercator();
            // First convert map format type to meters, then convert to feet, then set ratio as pixel to feet
            TransverseMercatorMeta.METER_RES = (float)TransverseMercatorMeta.theaterSizeInMeters / HEIGHTMAP_SAMPLES;
            THEATER_SIZE_KM = HEIGHTMAP_SAMPLES * TransverseMercatorMeta.METER_RES / 1000f;
            THEATER_SIZE_M = THEATER_SIZE_KM * 1000f;
            GRID_TO_KM = THEATER_SIZE_KM / HEIGHTMAP_SAMPLES;
            KM_TO_GRID = 1f / GRID_TO_KM;
            TransverseMercatorMeta.GRID_TO_FT = TransverseMercatorMeta.METER_RES * L.METERS_TO_FT;
            TransverseMercatorMeta.FT_TO_GRID = 1f / TransverseMercatorMeta.GRID_TO_FT;
        }
    }
}
