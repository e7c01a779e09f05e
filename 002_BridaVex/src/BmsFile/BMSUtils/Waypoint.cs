using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// One route point of a unit or package. Speed, Fuel and Distance are not stored in the save;
    /// the briefing code works them out.
    /// </summary>
    public class Waypoint
    {
        public short GridX;
        public short GridY;
        public short GridZ;
        public uint Arrive;
        public uint Depart;
        public byte Action;
        public byte Formation;
        public uint Flags;
        public F4Structs.VU_ID TargetID;
        public byte TargetBuilding;
        public uint Speed;
        public int Fuel;
        public int Distance;

        protected Waypoint()
        {
        }

        /// <summary>
        /// Reads a fixed 29-byte record: Int16 GridX, GridY, GridZ (altitude in tens of feet),
        /// UInt32 Arrive, UInt32 Depart, Action byte, Formation byte, UInt32 Flags, the 8-byte
        /// target id and the target building byte.
        /// </summary>
        public Waypoint(byte[] bytes, ref int offset, int version)
        {
            GridX = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            GridY = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            GridZ = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            Arrive = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            Depart = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            Action = bytes[offset];
            offset += 1;
            Formation = bytes[offset];
            offset += 1;
            Flags = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            TargetID = SectionReader.Id(bytes, ref offset);
            TargetBuilding = bytes[offset];
            offset += 1;
        }

        /// <summary>
        /// Reads count waypoints one after another.
        /// </summary>
        public static Waypoint[] ReadList(byte[] bytes, ref int offset, int version, int count)
        {
            var list = new Waypoint[count];
            for (int i = 0; i < count; i++)
            {
                list[i] = new Waypoint(bytes, ref offset, version);
            }
            return list;
        }
    }
}
