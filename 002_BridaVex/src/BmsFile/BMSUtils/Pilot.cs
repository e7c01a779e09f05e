using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// One pilot of a squadron's roster.
    /// </summary>
    public class Pilot
    {
        public short pilot_id;
        public byte pilot_skill;
        public byte pilot_status;

        protected Pilot()
        {
        }

        /// <summary>
        /// Reads 4 bytes: Int16 pilot id (the pilot table index), skill byte, status byte.
        /// </summary>
        public Pilot(byte[] bytes, ref int offset, int version)
        {
            pilot_id = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            pilot_skill = bytes[offset++];
            pilot_status = bytes[offset++];
        }
    }
}
