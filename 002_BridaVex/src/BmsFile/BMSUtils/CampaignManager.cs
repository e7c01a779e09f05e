using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Clase que representa un gestor de campaña
    /// </summary>
    public class CampaignManager
    {
        public F4Structs.VU_ID id;
        public F4Structs.VU_ID ownerId;
        public ushort entityType;
        public short managerFlags;
        public byte owner;

        protected CampaignManager()
        {
        }

        /// <summary>
        /// Reads a fixed 13-byte record: 8-byte id, 2-byte entity type, 2-byte flags, 1-byte owner;
        /// offset ends just past it for the next reader.
        /// </summary>
        public CampaignManager(byte[] bytes, ref int offset, int version)
        {
            this.id.num_ = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            this.id.creator_ = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            this.entityType = BitConverter.ToUInt16(bytes, offset);
            offset += 2;
            this.managerFlags = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            this.owner = bytes[offset];
            offset += 1;
        }
    }
}
