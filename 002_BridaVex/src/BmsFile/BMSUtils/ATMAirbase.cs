using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Air traffic management airbase
    /// </summary>
    public class ATMAirbase
    {
        /// <summary>
        /// Airbase ID
        /// </summary>
        public F4Structs.VU_ID id;

        /// <summary>
        /// Tower schedule
        /// </summary>
        public byte[] schedule;

        protected ATMAirbase()
        {
        }

        /// <summary>
        /// Retrieve the air base data
        /// </summary>
        /// <param name="bytes">Bytes to read</param>
        /// <param name="offset">Current offset</param>
        public ATMAirbase(byte[] bytes, ref int offset)
        {
            // Each airbase record is 40 bytes: two UInt32 ID parts, then a 32-byte schedule; an
            // offset of 100 ends at 140.
            id.num_ = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            id.creator_ = BitConverter.ToUInt32(bytes, offset);
            offset += 4;

            // Schedule data
            Array.Resize(ref schedule, 32);
            for (int i = 0; i <= schedule.Length - 1; i++)
            {
                schedule[i] = bytes[offset];
                offset += 1;
            }
        }
    }
}
