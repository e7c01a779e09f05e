using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// A campaign objective (airbase, bridge, city, ...).
    /// </summary>
    public class Objective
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
        public uint lastRepair;
        public uint obj_flags;
        public byte supply;
        public byte fuel;
        public byte losses;
        public byte numStatuses;
        public byte[] fstatus;
        public byte priority;
        public short nameId;
        public F4Structs.VU_ID parent;
        public byte first_owner;
        public byte links;
        public F4Structs.CampObjectiveLinkDataType[] link_data;
        public byte hasRadarData;
        public float[] detect_ratio;
        public char[] CampName;
        public CampLib.Dvector3 simPostion;
        public float simHeaing;

        /// <summary>Move-type costs in each link.</summary>
        public const int LINK_COSTS = 8;

        /// <summary>Width of CampName in the record.</summary>
        public const int NAME_LENGTH = 40;

        protected Objective()
        {
        }

        /// <summary>
        /// Reads UInt16 entityType, the 8-byte id, Int16 x and y, Single z, UInt32 spotTime, Int16
        /// spotted and baseFlags, owner byte, Int16 campId, UInt32 lastRepair and obj_flags, the
        /// supply, fuel, losses and numStatuses bytes, numStatuses status bytes, priority byte,
        /// Int16 nameId, the 8-byte parent id, first_owner and links bytes, links link records
        /// (8 cost bytes and an 8-byte id each), the hasRadarData byte and, when it is not 0,
        /// eight Single detect ratios. From version 106 a 40-byte CampName, the simulation
        /// position (three Doubles) and a Single heading follow. subVersion is 0 in every caller
        /// and not used.
        /// </summary>
        public Objective(byte[] bytes, ref int offset, int version, int subVersion)
        {
            entityType = BitConverter.ToUInt16(bytes, offset);
            offset += 2;
            id = SectionReader.Id(bytes, ref offset);
            x = SectionReader.Short(bytes, ref offset);
            y = SectionReader.Short(bytes, ref offset);
            z = BitConverter.ToSingle(bytes, offset);
            offset += 4;
            spotTime = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            spotted = SectionReader.Short(bytes, ref offset);
            baseFlags = SectionReader.Short(bytes, ref offset);
            owner = bytes[offset++];
            campId = SectionReader.Short(bytes, ref offset);
            lastRepair = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            obj_flags = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            supply = bytes[offset++];
            fuel = bytes[offset++];
            losses = bytes[offset++];
            numStatuses = bytes[offset++];
            fstatus = SectionReader.Bytes(bytes, ref offset, numStatuses);
            priority = bytes[offset++];
            nameId = SectionReader.Short(bytes, ref offset);
            parent = SectionReader.Id(bytes, ref offset);
            first_owner = bytes[offset++];
            links = bytes[offset++];
            link_data = new F4Structs.CampObjectiveLinkDataType[links];
            for (int i = 0; i < links; i++)
            {
                link_data[i].costs = SectionReader.Bytes(bytes, ref offset, LINK_COSTS);
                link_data[i].id = SectionReader.Id(bytes, ref offset);
            }
            hasRadarData = bytes[offset++];
            if (hasRadarData != 0)
            {
                detect_ratio = new float[8];
                for (int i = 0; i < 8; i++)
                {
                    detect_ratio[i] = BitConverter.ToSingle(bytes, offset);
                    offset += 4;
                }
            }
            if (version >= 106)
            {
                CampName = SectionReader.Text(bytes, ref offset, NAME_LENGTH).ToCharArray();
                simPostion.x = BitConverter.ToDouble(bytes, offset);
                offset += 8;
                simPostion.y = BitConverter.ToDouble(bytes, offset);
                offset += 8;
                simPostion.z = BitConverter.ToDouble(bytes, offset);
                offset += 8;
                simHeaing = BitConverter.ToSingle(bytes, offset);
                offset += 4;
            }
        }
    }
}
