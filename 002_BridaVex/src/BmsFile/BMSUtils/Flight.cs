using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// A flight of up to four aircraft. The per-aircraft arrays (slots, pilots, plane_stats,
    /// player_slots, laser codes, TACAN channel and band) hold four entries.
    /// </summary>
    public class Flight : AirUnit
    {
        public int fuel_burnt;
        public uint last_move;
        public uint last_combat;
        public uint time_on_target;
        public uint mission_over_time;
        public short mission_target;
        public byte use_loadout;
        public byte[] weapons;
        public byte loadouts;
        public F4Structs.LoadoutStruct[] loadout;
        public short[] weapon;
        public byte mission;
        public byte old_mission;
        public byte last_direction;
        public byte priority;
        public byte mission_id;
        public byte dummy;
        public byte eval_flags;
        public byte mission_context;
        public F4Structs.VU_ID package;
        public F4Structs.VU_ID squadron;
        public F4Structs.VU_ID requester;
        public byte[] slots;
        public byte[] pilots;
        public byte[] plane_stats;
        public byte[] player_slots;
        public byte last_player_slot;
        public byte callsign_id;
        public byte callsign_num;
        public int[] laserCode;
        public byte[] TacanChannel;
        public byte[] TacanBand;

        /// <summary>Weapon slots in each loadout.</summary>
        public const int HARDPOINTS = 16;

        protected Flight()
        {
        }

        /// <summary>
        /// After the unit part: Int32 fuel_burnt, UInt32 last_move, last_combat, time_on_target and
        /// mission_over_time, Int16 mission_target, use_loadout byte, loadouts byte and that many
        /// loadouts (16 Int16 weapon ids, then 16 count bytes each), the mission, old_mission,
        /// last_direction, priority, mission_id, dummy, eval_flags and mission_context bytes, the
        /// 8-byte package, squadron and requester ids, four bytes each of slots, pilots,
        /// plane_stats and player_slots, the last_player_slot, callsign_id and callsign_num bytes,
        /// four Int32 laser codes, four TACAN channel bytes and four TACAN band bytes ('X' or
        /// 'Y'). weapons and weapon are the lead aircraft's loadout.
        /// </summary>
        public Flight(byte[] bytes, ref int offset, int version) : base(bytes, ref offset, version)
        {
            fuel_burnt = BitConverter.ToInt32(bytes, offset);
            offset += 4;
            last_move = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            last_combat = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            time_on_target = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            mission_over_time = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            mission_target = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            use_loadout = bytes[offset++];
            loadouts = bytes[offset++];
            loadout = new F4Structs.LoadoutStruct[loadouts];
            for (int i = 0; i < loadouts; i++)
            {
                loadout[i].WeaponID = new short[HARDPOINTS];
                for (int j = 0; j < HARDPOINTS; j++)
                {
                    loadout[i].WeaponID[j] = BitConverter.ToInt16(bytes, offset);
                    offset += 2;
                }
                loadout[i].WeaponCount = SectionReader.Bytes(bytes, ref offset, HARDPOINTS);
            }
            if (loadouts > 0)
            {
                weapon = loadout[0].WeaponID;
                weapons = loadout[0].WeaponCount;
            }
            mission = bytes[offset++];
            old_mission = bytes[offset++];
            last_direction = bytes[offset++];
            priority = bytes[offset++];
            mission_id = bytes[offset++];
            dummy = bytes[offset++];
            eval_flags = bytes[offset++];
            mission_context = bytes[offset++];
            package = SectionReader.Id(bytes, ref offset);
            squadron = SectionReader.Id(bytes, ref offset);
            requester = SectionReader.Id(bytes, ref offset);
            slots = SectionReader.Bytes(bytes, ref offset, 4);
            pilots = SectionReader.Bytes(bytes, ref offset, 4);
            plane_stats = SectionReader.Bytes(bytes, ref offset, 4);
            player_slots = SectionReader.Bytes(bytes, ref offset, 4);
            last_player_slot = bytes[offset++];
            callsign_id = bytes[offset++];
            callsign_num = bytes[offset++];
            laserCode = new int[4];
            for (int i = 0; i < 4; i++)
            {
                laserCode[i] = BitConverter.ToInt32(bytes, offset);
                offset += 4;
            }
            TacanChannel = SectionReader.Bytes(bytes, ref offset, 4);
            TacanBand = SectionReader.Bytes(bytes, ref offset, 4);
        }
    }
}
