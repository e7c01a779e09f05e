using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// One side of the campaign: its number, its allies and its stance towards every team.
    /// </summary>
    public class Team
    {
        public byte who;
        public byte[] member;
        public short[] stance;
        public byte teamColor;
        public string name;
        public string teamMotto;

        /// <summary>Team slots in a campaign.</summary>
        public const int NUM_TEAMS = 8;

        protected Team()
        {
        }

        /// <summary>
        /// Reads 246 bytes: who byte, eight member bytes (not 0 for an ally), eight Int16 stances,
        /// the colour byte, a 20-byte name and a 200-byte motto.
        /// </summary>
        public Team(byte[] bytes, ref int offset, int version)
        {
            who = bytes[offset++];
            member = SectionReader.Bytes(bytes, ref offset, NUM_TEAMS);
            stance = new short[NUM_TEAMS];
            for (int i = 0; i < NUM_TEAMS; i++)
            {
                stance[i] = SectionReader.Short(bytes, ref offset);
            }
            teamColor = bytes[offset++];
            name = SectionReader.Text(bytes, ref offset, 20);
            teamMotto = SectionReader.Text(bytes, ref offset, 200);
        }
    }
}
