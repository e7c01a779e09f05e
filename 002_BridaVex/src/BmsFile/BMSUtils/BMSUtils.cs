using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BMSManualFinder;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        public struct AC
        {
            public MyCamp.Loadout[] LoadoutTable;
        }

        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        public struct Camp_PPT
        {
            public int Nr;
            public int StptNr;
            public string Name;
            public float FalconX;
            public float FalconY;
            public float FalconZ;
            public float FalconRNG;
            public string Code;
            public string North;
            public string East;
            public int CampId;
            public int NameId;
            public double DistToStpt;
            public byte Used;
            public string Type;
            public int Owner;
            public bool Active;
            public bool RadarAlive;
            public bool Spotted;
            public bool Moving;
        }

        public struct Camp_Radio
        {
            public int[] UHF;
            public int[] VHF;
            public string[] UHFcomment;
            public string[] VHFcomment;
        }

        public enum Change
        {
            BatLocation,
            BatType,
            BriLocation,
            BriType,
            TfLocation,
            TfType
        }

        /// <summary>
        /// These values are bit flags meant to be combined. Each option occupies its own power of
        /// two.
        /// </summary>
        public enum ChartOpt
        {
            Terrain = 1,
            Lines = 2,
            Urban = 4,
            River = 8,
            Roads = 0x10,
            Highway = 0x20,
            Forest = 0x40,
            Airports = 0x80,
            Navaids = 0x100,
            Range = 0x200,
            Legend = 0x400,
            HighElv = 0x800,
            Obstacle = 0x1000
        }

        public struct ConvAc
        {
            public int OldId;
            public string OldName;
            public int NewID;
            public string NewName;
            public int Entity;
        }

        public struct ConvWpn
        {
            public int AcId;
            public int Hpt;
            public int OldId;
            public int NewId;
            public string OldName;
            public string NewName;
        }

        public enum CountryListEnum
        {
            COUN_NONE,
            COUN_US,
            COUN_SOUTH_KOREA,
            COUN_JAPAN,
            COUN_RUSSIA,
            COUN_CHINA,
            COUN_NORTH_KOREA,
            COUN_GORN
        }

        public struct DdsEntities
        {
            public int Nr;
            public int Parent;
            public int Lod;
        }

        /// <summary>
        /// These are bit flags as well, one power of two per drawing option, and may be combined.
        /// </summary>
        public enum DrawOptions
        {
            Elv = 1,
            Water = 2,
            Urban = 4,
            Forest = 8,
            LightForest = 0x10,
            Lines = 0x20,
            LinesOnly = 0x40,
            Transparent = 0x80,
            Roads = 0x100,
            Highway = 0x200,
            Grid = 0x400,
            GridFine = 0x800,
            GridNr = 0x1000,
            OverWrite = 0x2000
        }

        public struct FLtRad
        {
            public string Callsign;
            public int CallNr;
            public string Uhf;
            public string Vhf;
            public string UhfBackup;
        }

        public enum FalconType { BMS = 0, AF = 1, FreeFalcon = 2 }

        private enum FlightPosition
        {
            Lead = 1,
            Wing = 2,
            ElementLead = 3,
            ElementWing = 4
        }

        public struct ForceDenyLink
        {
            public bool ForceDeny;
            public F4Structs.VU_ID ID_one;
            public F4Structs.VU_ID ID_two;
        }

        public struct IconIDs
        {
            public string Name;
            public Bitmap Icon;
        }

        public struct IdList
        {
            public int Id_num;
            public int Id_creator;
            public string Type;
        }

        public struct ImageId
        {
            public string Name;
            public int ID;
        }

        public enum ItemTextColor
        {
            Flight,
            Package,
            Squadron,
            Battalion,
            Brigade,
            Taskforce,
            Division
        }

        public struct Loadout
        {
            public int WeaponID;
            public int WeaponCount;
            public int Pylon;
            public int Rack;
            public int Type;
        }

        public struct LodEntities
        {
            public int Nr;
            public int[] TextSet;
        }

        public enum MapDisplayType
        {
            Chart = -1,
            Terrain
        }

        public enum MapMode
        {
            Normal,
            CurrentOwner
        }

        public struct MsaPie
        {
            public float X;
            public float Y;
            public float Elv;
            public bool Building;
        }

        public struct MyData
        {
            public int ocdCtIdx;
            public float posX;
            public float posY;
            public float posZ;
            public float heading;
            public int campId;
        }

        public struct PPTini
        {
            public string Name;
            public double Range;
            public string Code;
        }

        public struct PPTs
        {
            public string Name;
            public int CampId;
            public float FalconX;
            public float FalconY;
            public float FalconRNG;
            public string Code;
            public int SamOrAAA;
        }

        public struct Parents
        {
            public int NrLods;
            public LodEntities[] Lods;
        }

        public struct Patch
        {
            public string pName;
            public int ID;
        }

        public enum PathType
        {
            River = 0x02,
            Road = 0x0A,
            Bridge = 0x0C,
            RailRoad = 0xFF
        }

        public struct ROOT
        {
            public int vPtr;
            public int nV;
            public int Unk;
            public int uPtr;
            public int nPtr;
            public int nNorm;
            public int pChild;
            public int tPtr;
            public int nText;
            public int Slot;
        }

        public enum RelType { NoRelations = 0, Allied = 1, Friendly = 2, Neutral = 3, Hostile = 4, War = 5 }

        public enum SelUnitType
        {
            AllUnits,
            AllAir,
            Squadron,
            Package,
            Flight,
            AllLand,
            Brigades,
            Battalions,
            Divisions,
            AllSea,
            Taskforces
        }

        public struct ShiftObj
        {
            public F4Structs.VU_ID ID;
            public string Name;
            public int OrigX;
            public int OrigY;
            public int NewX;
            public int NewY;
            public bool NoShift;
        }

        public struct Stations
        {
            public short CampId;
            public short TCN_Channel;
            public string TCN_Band;
            public short TCN_Callsign;
            public short TCN_Range;
            public short TCN_Type;
            public int UHF;
            public int VHF;
            public int ILS_1;
            public int ILS_2;
            public int ILS_3;
            public int ILS_4;
            public bool[] IsIlsValid;
            public string Comment1;
            public string Comment2;
            public int OpsUHF;
            public int GroundUHF;
            public int ApproachUHF;
            public int LsoUHF;
            public int ATIS_freq_VHF;
            public int towerFrag;
            public int groundFrag;
            public int approachFrag;
            public int atisFrag;
            public F4Structs.Runway[] Runways;
            public IlsRunwayInfo[] IlsInfo;
        }

        public struct StationsIls
        {
            public short CampId;
            public short TCN_Channel;
            public string TCN_Band;
            public short TCN_Callsign;
            public short TCN_Range;
            public short TCN_Type;
            public int UHF;
            public int VHF;
            public int ILS_1;
            public int ILS_2;
            public int ILS_3;
            public int ILS_4;
            public string Comment1;
            public string Comment2;
            public int OpsUHF;
            public int GroundUHF;
            public int ApproachUHF;
            public int LsoUHF;
            public int ATIS_freq_VHF;
        }

        public struct StoresStr
        {
            public long ID;
            public char[] Name;
            public long Type;
            public long Weight;
            public long Fuel;
            public short Stock;
            public double DragFactor;
            public short HardPoint1;
            public short HardPoint2;
            public short HardPoint3;
            public short HardPoint4;
            public short HardPoint5;
            public short HardPoint6;
            public short HardPoint7;
            public short HardPoint8;
            public short HardPoint9;
            public short HardPoint10;
            public short HardPoint11;
            public short HardPoint12;
            public short HardPoint13;
            public short HardPoint14;
            public short HardPoint15;
        }

        public struct Tactic
        {
            public short ID;
            public char[] Name;
            public byte team;
            public byte domainType;
            public byte unitType;
            public short minRangeToDest;
            public short maxRangeToDest;
            public short distToFront;
            public byte[] actionList;
            public byte broken;
            public byte engaged;
            public byte combat;
            public byte losses;
            public byte retreating;
            public byte owned;
            public byte airborne;
            public byte marine;
            public byte minOdds;
            public byte role;
            public byte fuel;
            public byte weapons;
            public byte priority;
            public byte formation;
            public byte special;
        }

        public struct Tactics
        {
            public short AirTactics;
            public short GroundTactics;
            public short NavalTactics;
            public Tactic NoPlan;
            public Tactic[] AAtactics;
            public Tactic[] AGtactics;
            public Tactic[] NAVtactics;
        }

        public struct Tanker
        {
            public string Name;
            public decimal FalconX_1;
            public decimal FalconY_1;
            public decimal FalconX_2;
            public decimal FalconY_2;
            public decimal FalconX_3;
            public decimal FalconY_3;
            public decimal FalconX_4;
            public decimal FalconY_4;
            public decimal CenterX;
            public decimal CenterY;
            public uint Depart;
            public uint Arrive;
            public uint Time1;
            public uint Time2;
            public string VehType;
            public string Tcn;
            public string Loc;
            public int FlightNr;
            public bool OnStation;
            public string TankerRefuelService;
            public bool CanBoomRefuel;
        }

        public struct TeamAirDef
        {
            public PPTs[] PPT;
        }

        public enum TeamDataEnum
        {
            TEAM_NEUTRAL,
            TEAM_1,
            TEAM_2,
            TEAM_3,
            TEAM_4,
            TEAM_5,
            TEAM_6,
            TEAM_7
        }

        /// <summary>
        /// TEAM_HASSATS takes the implicit value 2, so the members form distinct single-bit flags:
        /// 1, 2, 4, 8 and 16.
        /// </summary>
        public enum TeamFlagEnum
        {
            TEAM_ACTIVE = 1,
            TEAM_HASSATS,
            TEAM_UPDATED = 4,
            TEAM_PLAYERPRIO = 8,
            TEAM_MEMBER_HASSATS = 16
        }

        public struct TeamOcc
        {
            public int X;
            public int Y;
            public int Owner;
        }

        public struct TextIds_id
        {
            public string Name;
            public int Id;
        }

        public struct TextSet
        {
            public int nTiles;
            public int Type;
            public Tile[] Tiles;
        }

        public struct Theaters
        {
            public string Name;
            public string desc;
            public string campaigndir;
            public string terraindir;
            public string artdir;
            public string moviedir;
            public string uisoundsdir;
            public string objectdir;
            public string Thrddatadir;
            public string misctexdir;
            public string bitmap;
            public string sounddir;
            public string tacrefdir;
            public string splashdir;
            public string cockpitdir;
            public string simdatadir;
            public string subtitlesdir;
            public string tileset;
        }

        public struct Tile
        {
            public int tileNr;
            public string tName;
            public int Areas;
            public int Paths;
            public TileArea[] TileAreas;
            public TilePath[] TilePaths;
        }

        public struct TileArea
        {
            public int AreaType;
            public float Radius;
            public float CenterX;
            public float CenterY;
        }

        public struct TilePath
        {
            public byte PathType;
            public float Width;
            public float StartX;
            public float StartY;
            public float EndX;
            public float EndY;
        }

        public struct UnitErrors
        {
            public int UnitNr;
            public string ErrorMsg;
        }

        public struct Units_irc
        {
            public string Name;
            public string Text;
        }

        public struct VehToPptIni
        {
            public string VehName;
            public string PptName;
        }

        public enum foundType
        {
            None,
            Objective,
            Squadron,
            Flight,
            Package,
            Battalion,
            Brigade,
            TaskForce
        }

        public struct strucHover
        {
            public F4Structs.VU_ID ID;
            public int Nr;
            public string MouseToObj;
            public string UnitType;
            public string Vehicle;
            public int Code;
            public int CampId;
            public string Orders;
            public string aObjName;
            public int TextColor;
        }


        /// <summary>
        /// The member order matches the colour indices 0 to 7 used by UnitColor, where Red is 6.
        /// </summary>
        public enum teamColor
        {
            White,
            Green,
            Blue,
            Brown,
            Orange,
            Yellow,
            Red,
            Gray
        }



    }
    

    public class UnitColor
    {
        public bool IsRed;
        public int Color;
        public string Side;

        public enum TColor { White, Green, Blue, Brown, Orange, Yellow, Red, Gray }

        /// <summary>
        /// This picks the palette entry with the smallest squared RGB distance; alpha is ignored.
        /// Ties go to the entry listed first, so White wins any equal match.
        /// </summary>
        public static TColor ToTColor(Color color)
        {
            var colorMap = new Dictionary<TColor, (int R, int G, int B)>
            {
                { TColor.White, (255, 255, 255) },
                { TColor.Green, (0, 255, 0) },
                { TColor.Blue, (0, 0, 255) },
                { TColor.Brown, (139, 69, 19) },
                { TColor.Orange, (255, 165, 0) },
                { TColor.Yellow, (255, 255, 0) },
                { TColor.Red, (255, 0, 0) },
                { TColor.Gray, (64, 64, 64) }
            };

            TColor closestColor = TColor.White;
            double minDistance = double.MaxValue;

            foreach (var kvp in colorMap)
            {
                // Squared distance is enough for choosing the nearest colour, so no square root is
                // taken.
                double distance = Math.Pow(color.R - kvp.Value.R, 2) +
                                  Math.Pow(color.G - kvp.Value.G, 2) +
                                  Math.Pow(color.B - kvp.Value.B, 2);

                if (distance < minDistance)
                {
                    minDistance = distance;
                    closestColor = kvp.Key;
                }
            }

            return closestColor;
        }

        // Map colors to sides.
        Dictionary<string, List<int>> MapColors = new Dictionary<string, List<int>>()
        {
            {
                "red",
                new List<int>() { 0x6 }
            },
            {
                "blue",
                new List<int>()
                {
                    0x0,
                    0x1,
                    0x2,
                    0x3,
                    0x4,
                    0x5,
                    0x7
                }
            }
        };

        public UnitColor(int color)
        {
            Color = color;
            // Only colour index 6 counts as red. Any other value, including numbers outside 0 to
            // 7, falls through to the blue side.
            IsRed = MapColors["red"].Contains(color);
            Side = IsRed ? "red" : "blue";
        }
    }

  

    public class DirtyDataTable
    {
        /// <summary>
        /// The function tries the given file first and then the default directory. In XML mode it
        /// also tries the binary "falcon4.ddp" name at each location. ReadXml is set to false
        /// whenever binary data is actually returned, so the caller knows which format to save
        /// back.
        /// </summary>
        public F4Structs.DirtyDataClassType[] LoadDDP(
            string DefaultDir,
            string fName,
            ref bool ReadXml)
        {
            F4Structs.DirtyDataClassType[] DDP = (F4Structs.DirtyDataClassType[])null;
            if (ReadXml)
            {
                if (File.Exists(fName))
                {
                    DDP = this.ReadXmlDDP(fName);
                }
                else
                {
                    // The path is lowercased before Replace because the replacement is
                    // case-sensitive. This means the fallback path is the lowercased form of the
                    // original.
                    fName = Strings.LCase(fName);
                    fName = fName.Replace("falcon4_ddp.xml", "falcon4.ddp");
                    if (File.Exists(fName))
                    {
                        DDP = this.ReadFalconDDP(fName);
                        ReadXml = false;
                    }
                    else
                    {
                        // DefaultDir is concatenated directly with the file name, so it must end
                        // with a path separator.
                        fName = DefaultDir + "falcon4_ddp.xml";
                        if (File.Exists(fName))
                        {
                            DDP = this.ReadXmlDDP(fName);
                        }
                        else
                        {
                            fName = Strings.LCase(fName);
                            fName = fName.Replace("falcon4_ddp.xml", "falcon4.ddp");
                            if (File.Exists(fName))
                            {
                                DDP = this.ReadFalconDDP(fName);
                                ReadXml = false;
                            }
                        }
                    }
                }
            }
            else if (File.Exists(fName))
            {
                DDP = this.ReadFalconDDP(fName);
            }
            else
            {
                fName = DefaultDir + "falcon4.ddp";
                if (File.Exists(fName))
                    DDP = this.ReadFalconDDP(fName);
            }
            // The result is null when none of the candidate files exist.
            return DDP;
        }

        public F4Structs.DirtyDataClassType[] ReadFalconDDP(string DDPFilePath)
        {
            F4Structs.DirtyDataClassType[] ReadFalconDDP;
            if (!File.Exists(DDPFilePath))
            {
                ReadFalconDDP = (F4Structs.DirtyDataClassType[])null;
            }
            else
            {
                FileStream fileStream = new FileStream(DDPFilePath, FileMode.Open, FileAccess.Read);
                // The buffer is one byte longer than the file, so the last index is never filled;
                // the reads below stop well before it.
                byte[] bytes = new byte[checked((int)fileStream.Length + 1)];
                fileStream.Read(bytes, 0, checked((int)fileStream.Length));
                fileStream.Close();
                int num1 = 0;
                // The file starts with a 16-bit little-endian record count, followed by one 32-bit
                // priority per record. A count of 3 means 2 + 3 * 4 = 14 bytes.
                int num2 = (int)BitConverter.ToInt16(bytes, 0);
                int index = num1 + 2;
                // A count of zero gives an empty array and skips the loop. A negative count from a
                // corrupt header throws here, not later.
                F4Structs.DirtyDataClassType[] dirtyDataClassTypeArray = new F4Structs.DirtyDataClassType[checked(num2 - 1 + 1)];
                int num3 = checked(num2 - 1);
                int num4 = 0;
                while (num4 <= num3)
                {
                    F4Structs.DirtyDataClassType dirtyDataClassType = default(F4Structs.DirtyDataClassType);
                    // A record with fewer than 4 bytes left behind it throws ArgumentException
                    // from BitConverter, so a truncated file fails rather than yielding partial
                    // data.
                    dirtyDataClassType.Priority = BitConverter.ToInt32(bytes, index);
                    index = checked(index + 4);
                    dirtyDataClassTypeArray[num4] = dirtyDataClassType;
                    checked { ++num4; }
                }
                ReadFalconDDP = dirtyDataClassTypeArray;
            }
            return ReadFalconDDP;
        }

        public byte[] WriteFalconDDP(F4Structs.DirtyDataClassType[] DDP)
        {
            byte[] numArray = new byte[1];
            int destinationIndex = 0;
            // Only the low two bytes of the 32-bit length are kept, which matches the 16-bit count
            // that ReadFalconDDP expects. Tables of 32768 or more entries would not read back with
            // the same count.
            Array array = (Array)BitConverter.GetBytes(DDP.Length);
            Array.Resize<byte>(ref numArray, 2);
            Array.Copy(array, 0, (Array)numArray, destinationIndex, 2);
            int num1 = destinationIndex + 2;
            int num2 = checked(DDP.Length - 1);
            int num3 = 0;
            while (num3 <= num2)
            {
                byte[] DDPBytes = this.WriteDDP(DDP[num3]);
                // The array grows by one record per pass so that the output is exactly 2 + 4 * n
                // bytes. For three entries that is 14 bytes, the same layout ReadFalconDDP parses.
                Array.Resize<byte>(ref numArray, checked(numArray.Length + DDPBytes.Length));
                Array.Copy((Array)DDPBytes, 0, (Array)numArray, num1, DDPBytes.Length);
                num1 = checked(num1 + DDPBytes.Length);
                checked { ++num3; }
            }
            return numArray;
        }

        public byte[] WriteDDP(F4Structs.DirtyDataClassType DDP)
        {
            byte[] numArray = new byte[1];
            int startIndex = 0;
            // Priority is written as 4 bytes in machine byte order, little-endian on Windows,
            // mirroring the ToInt32 read.
            Array array = (Array)BitConverter.GetBytes(DDP.Priority);
            Array.Resize<byte>(ref numArray, 4);
            Array.Copy(array, 0, (Array)numArray, startIndex, 4);
            return numArray;
        }

        public F4Structs.DirtyDataClassType[] ReadXmlDDP(string DDPFilePath)
        {
            F4Structs.DirtyDataClassType[] ReadXmlDDP;
            if (!File.Exists(DDPFilePath))
            {
                ReadXmlDDP = (F4Structs.DirtyDataClassType[])null;
            }
            else
            {
                F4Structs.DirtyDataClassType[] dirtyDataClassTypeArray = Array.Empty<F4Structs.DirtyDataClassType>();
                using (XmlReader reader = XmlReader.Create(DDPFilePath))
                {
                    int num1 = 0;
                    while (reader.Read())
                    {
                        // Each DDP start tag opens a new slot by growing the array by one. A
                        // Priority value is always stored in the most recently opened slot, so the
                        // element order in the file decides which record it belongs to.
                        if (reader.IsStartElement() && Operators.CompareString(reader.Name, "DDPRecords", false) != 0 && Operators.CompareString(reader.Name, "DDP", false) == 0)
                        {
                            checked { num1 += 1; }
                            Array.Resize<F4Structs.DirtyDataClassType>(ref dirtyDataClassTypeArray, num1);
                        }
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            string name = reader.Name;
                            // This advances to the element's child node so that its text is
                            // available. A non-text child leaves the value empty and the element
                            // is skipped.
                            reader.Read();
                            // Whitespace text containing a line break, and empty text, both become
                            // "", so indentation between elements is never taken as a value.
                            string str = !(!string.IsNullOrEmpty(reader.Value) && !reader.Value.Contains(Environment.NewLine)) ? "" : reader.Value;
                            if (Operators.CompareString(name, "Priority", false) == 0 && Versioned.IsNumeric((object)str))
                            {
                                 // A Priority element appearing before any DDP element would index
                                 // slot -1 and throw. Non-numeric text is ignored and the slot
                                 // keeps its default priority.
                                 dirtyDataClassTypeArray[checked (num1 - 1)].Priority = Conversions.ToLong(str);
                            }
                        }
                    }
                }
                ReadXmlDDP = dirtyDataClassTypeArray;
            }
            return ReadXmlDDP;
        }

        public bool WriteXmlDDP(
            F4Structs.DirtyDataClassType[] DirtyDataEntries,
            string fName)
        {
            bool flag;
            if (DirtyDataEntries == null)
            {
                flag = false;
            }
            else
            {
                // The table is written to a sibling "_Temp" file first and then copied over the
                // target. This way a failure while writing leaves the existing file in place.
                string path = Path.GetDirectoryName(fName) + "\\" + Path.GetFileNameWithoutExtension(fName) + "_Temp.xml";
                // If a temp file is left over from an earlier run, it is removed first so that the
                // current table is always written.
                if (File.Exists(path))
                    File.Delete(path);
                if (!File.Exists(path))
                {
                    XmlWriter xmlWriter = XmlWriter.Create(path, new XmlWriterSettings()
                    {
                        Indent = true,
                        IndentChars = "    "
                    });
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("DDPRecords");
                     int num1 = checked (DirtyDataEntries.Length - 1);
                    int index = 0;
                    while (index <= num1)
                    {
                        xmlWriter.WriteStartElement("DDP");
                        // The Num attribute is only informational. ReadXmlDDP ignores it and
                        // relies on element order.
                        xmlWriter.WriteAttributeString("Num", Conversions.ToString(index));
                        xmlWriter.WriteElementString("Priority", DirtyDataEntries[index].Priority.ToString());
                        xmlWriter.WriteEndElement();
                        checked { ++index; }
                    }
                    xmlWriter.WriteEndDocument();
                    xmlWriter.Close();
                    // This appends a trailing blank line after the XmlWriter has been closed, so
                    // the file ends with a newline.
                    using (StreamWriter text = File.AppendText(path))
                        text.WriteLine("");
                }
                if (File.Exists(fName))
                    File.Delete(fName);
                File.Copy(path, fName);
                if (File.Exists(path))
                    File.Delete(path);
                flag = true;
            }
            return flag;
        }
    }

    public class Division
    {
        public short x;
        public short y;
        public short nid;
        public short owner;
        public byte type;
        public byte elements;
        public F4Structs.VU_ID[] element;
    }

    public class EvtFile
    {
        public F4Structs.CampEvent[] campEvents;
        public short numEvents;

        protected EvtFile()
        {
        }

        public EvtFile(byte[] bytes, int version)
        {
            int index = 0;
            // The events block starts with a 16-bit event count. Each event that follows is a
            // 16-bit id and then 16-bit flags, 4 bytes each; two events span 2 + 2 * 4 = 10 bytes.
            // The version argument is not consulted.
            this.numEvents = BitConverter.ToInt16(bytes, index);
            int num1 = index + 2;
            // A count of zero gives an empty array. A negative count throws.
            this.campEvents = new F4Structs.CampEvent[checked (this.numEvents - 1 + 1)];
            int num2 = checked (this.numEvents - 1);
            int index1 = 0;
            while (index1 <= num2)
            {
                F4Structs.CampEvent campEvent = default(F4Structs.CampEvent);
                campEvent.id = BitConverter.ToInt16(bytes, num1);
                num1 = checked(num1 + 2);
                campEvent.flags = BitConverter.ToInt16(bytes, num1);
                num1 = checked(num1 + 2);
                this.campEvents[index1] = campEvent;
                checked { ++index1; }
            }
        }
    }
}
