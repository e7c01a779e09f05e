using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// The part every campaign unit record starts with; the unit kinds read their own fields after
    /// it.
    /// </summary>
    public class Unit
    {
        public ushort entityType;
        public F4Structs.VU_ID id;
        public short x;
        public short y;
        public float z;
        public uint spotTime;
        public short spotted;
        public short baseFlags;
        public byte owner;
        public short campId;
        public uint last_check;
        public int roster;
        public int unit_flags;
        public short dest_x;
        public short dest_y;
        public F4Structs.VU_ID target_id;
        public F4Structs.VU_ID cargo_id;
        public byte moved;
        public byte losses;
        public byte tactic;
        public ushort current_wp;
        public short name_id;
        public short reinforcement;
        public ushort numWaypoints;
        public Waypoint[] waypoints;

        protected Unit()
        {
        }

        /// <summary>
        /// Reads 72 fixed bytes: UInt16 entityType, the 8-byte id, Int16 x and y, Single z,
        /// UInt32 spotTime, Int16 spotted and baseFlags, owner byte, Int16 campId, UInt32
        /// last_check, Int32 roster and unit_flags, Int16 dest_x and dest_y, the 8-byte target and
        /// cargo ids, the moved, losses and tactic bytes, UInt16 current_wp, Int16 name_id and
        /// reinforcement, UInt16 numWaypoints; then numWaypoints waypoint records.
        /// </summary>
        public Unit(byte[] bytes, ref int offset, int version)
        {
            entityType = BitConverter.ToUInt16(bytes, offset);
            offset += 2;
            id = SectionReader.Id(bytes, ref offset);
            x = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            y = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            z = BitConverter.ToSingle(bytes, offset);
            offset += 4;
            spotTime = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            spotted = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            baseFlags = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            owner = bytes[offset];
            offset += 1;
            campId = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            last_check = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            roster = BitConverter.ToInt32(bytes, offset);
            offset += 4;
            unit_flags = BitConverter.ToInt32(bytes, offset);
            offset += 4;
            dest_x = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            dest_y = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            target_id = SectionReader.Id(bytes, ref offset);
            cargo_id = SectionReader.Id(bytes, ref offset);
            moved = bytes[offset];
            offset += 1;
            losses = bytes[offset];
            offset += 1;
            tactic = bytes[offset];
            offset += 1;
            current_wp = BitConverter.ToUInt16(bytes, offset);
            offset += 2;
            name_id = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            reinforcement = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            numWaypoints = BitConverter.ToUInt16(bytes, offset);
            offset += 2;
            waypoints = Waypoint.ReadList(bytes, ref offset, version, numWaypoints);
        }
    }
}
