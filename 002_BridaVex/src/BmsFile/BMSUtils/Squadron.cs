using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// An air squadron. squadronName and texSet are not in the unit record; MyCamp copies them
    /// from the campaign's squadron info.
    /// </summary>
    public class Squadron : AirUnit
    {
        public int fuel;
        public byte specialty;
        public byte[] stores;
        public Pilot[] pilots;
        public int[] schedule;
        public F4Structs.VU_ID airbase_id;
        public F4Structs.VU_ID hot_spot;
        public F4Structs.VU_ID junk;
        public byte[] rating;
        public short aa_kills;
        public short ag_kills;
        public short as_kills;
        public short an_kills;
        public short missions_flown;
        public short mission_score;
        public byte total_losses;
        public byte pilot_losses;
        public ushort squadron_patch;
        public string squadronName;
        public short texSet;

        protected Squadron()
        {
        }

        /// <summary>
        /// After the unit part: Int32 fuel, specialty byte, UInt16 store count and that many store
        /// bytes, pilot count byte and that many pilot records, schedule count byte and that many
        /// Int32 entries, the 8-byte airbase, hot spot and spare ids, rating count byte and that
        /// many bytes, Int16 aa, ag, as and an kills, missions_flown and mission_score, the
        /// total_losses and pilot_losses bytes and UInt16 squadron_patch.
        /// </summary>
        public Squadron(byte[] bytes, ref int offset, int version) : base(bytes, ref offset, version)
        {
            fuel = BitConverter.ToInt32(bytes, offset);
            offset += 4;
            specialty = bytes[offset++];
            int storeCount = BitConverter.ToUInt16(bytes, offset);
            offset += 2;
            stores = SectionReader.Bytes(bytes, ref offset, storeCount);
            pilots = new Pilot[bytes[offset++]];
            for (int i = 0; i < pilots.Length; i++)
            {
                pilots[i] = new Pilot(bytes, ref offset, version);
            }
            schedule = new int[bytes[offset++]];
            for (int i = 0; i < schedule.Length; i++)
            {
                schedule[i] = BitConverter.ToInt32(bytes, offset);
                offset += 4;
            }
            airbase_id = SectionReader.Id(bytes, ref offset);
            hot_spot = SectionReader.Id(bytes, ref offset);
            junk = SectionReader.Id(bytes, ref offset);
            int ratingCount = bytes[offset++];
            rating = SectionReader.Bytes(bytes, ref offset, ratingCount);
            aa_kills = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            ag_kills = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            as_kills = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            an_kills = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            missions_flown = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            mission_score = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            total_losses = bytes[offset++];
            pilot_losses = bytes[offset++];
            squadron_patch = BitConverter.ToUInt16(bytes, offset);
            offset += 2;
        }
    }
}
