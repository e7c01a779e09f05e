namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// The political section (.pol): which teams are in play and the primary objectives.
    /// </summary>
    public class PolFile
    {
        public byte teammask;
        public F4Structs.PrimaryObjective[] primaryObjectives;

        /// <summary>
        /// teammask byte (bit n set: team n in play), Int16 count, then per primary objective the
        /// 8-byte objective id, eight Int16 team priorities and a flags byte (25 bytes).
        /// </summary>
        public PolFile(byte[] bytes, int version)
        {
            int offset = 0;
            teammask = bytes[offset++];
            short count = SectionReader.Short(bytes, ref offset);
            primaryObjectives = new F4Structs.PrimaryObjective[count];
            for (int i = 0; i < count; i++)
            {
                primaryObjectives[i].objective = SectionReader.Id(bytes, ref offset);
                primaryObjectives[i].priority = new short[Team.NUM_TEAMS];
                for (int j = 0; j < Team.NUM_TEAMS; j++)
                {
                    primaryObjectives[i].priority[j] = SectionReader.Short(bytes, ref offset);
                }
                primaryObjectives[i].flags = bytes[offset++];
            }
        }
    }
}
