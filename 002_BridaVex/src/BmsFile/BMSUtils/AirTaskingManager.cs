using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// A team's air tasking manager with the airbases it schedules.
    /// </summary>
    public class AirTaskingManager : CampaignManager
    {
        public short flags;
        public byte numAirbases;
        public ATMAirbase[] airbases;

        protected AirTaskingManager()
        {
        }

        /// <summary>
        /// After the manager part: Int16 flags, the airbase count byte and that many 40-byte
        /// airbase records.
        /// </summary>
        public AirTaskingManager(byte[] bytes, ref int offset, int version) : base(bytes, ref offset, version)
        {
            flags = SectionReader.Short(bytes, ref offset);
            numAirbases = bytes[offset++];
            airbases = new ATMAirbase[numAirbases];
            for (int i = 0; i < numAirbases; i++)
            {
                airbases[i] = new ATMAirbase(bytes, ref offset);
            }
        }
    }
}
