using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// A battalion: the ground unit part, then its movement and state.
    /// </summary>
    public class Battalion : GroundUnit
    {
        public uint last_move;
        public uint last_combat;
        public F4Structs.VU_ID parent_id;
        public F4Structs.VU_ID last_obj;
        public short lfx;
        public short lfy;
        public short rfx;
        public short rfy;
        public byte supply;
        public byte fatigue;
        public byte morale;
        public byte heading;
        public byte final_heading;
        public byte dummy;
        public byte position;

        protected Battalion()
        {
        }

        /// <summary>
        /// After the ground unit part: UInt32 last_move and last_combat, the 8-byte parent and
        /// last objective ids, Int16 lfx, lfy, rfx, rfy, then supply, fatigue, morale, heading,
        /// final_heading, dummy and position bytes (39 bytes).
        /// </summary>
        public Battalion(byte[] bytes, ref int offset, int version) : base(bytes, ref offset, version)
        {
            last_move = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            last_combat = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            parent_id = SectionReader.Id(bytes, ref offset);
            last_obj = SectionReader.Id(bytes, ref offset);
            lfx = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            lfy = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            rfx = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            rfy = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            supply = bytes[offset++];
            fatigue = bytes[offset++];
            morale = bytes[offset++];
            heading = bytes[offset++];
            final_heading = bytes[offset++];
            dummy = bytes[offset++];
            position = bytes[offset++];
        }
    }
}
