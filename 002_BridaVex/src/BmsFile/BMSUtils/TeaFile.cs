using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// The teams section (.tea): the teams, then each team's air, ground and naval tasking
    /// managers.
    /// </summary>
    public class TeaFile
    {
        public Team[] teams;
        public AirTaskingManager[] airTaskingManagers;
        public GroundTaskingManager[] groundTaskingManagers;
        public NavalTaskingManager[] navalTaskingManagers;

        /// <summary>
        /// Int16 team count n, n team records, then for each team in turn its air, ground and
        /// naval tasking manager records.
        /// </summary>
        public TeaFile(byte[] bytes, int version)
        {
            int offset = 0;
            short numTeams = SectionReader.Short(bytes, ref offset);
            teams = new Team[numTeams];
            for (int i = 0; i < numTeams; i++)
            {
                teams[i] = new Team(bytes, ref offset, version);
            }
            airTaskingManagers = new AirTaskingManager[numTeams];
            groundTaskingManagers = new GroundTaskingManager[numTeams];
            navalTaskingManagers = new NavalTaskingManager[numTeams];
            for (int i = 0; i < numTeams; i++)
            {
                airTaskingManagers[i] = new AirTaskingManager(bytes, ref offset, version);
                groundTaskingManagers[i] = new GroundTaskingManager(bytes, ref offset, version);
                navalTaskingManagers[i] = new NavalTaskingManager(bytes, ref offset, version);
            }
        }
    }
}
