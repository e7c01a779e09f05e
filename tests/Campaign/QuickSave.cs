using System.IO;
using System.Text;

namespace BridaVex.Tests.Campaign
{
    /// <summary>
    /// The test quick-save: a Korea campaign at day 1 08:30 with three teams (0 neutral, 1 USA,
    /// 2 DPRK), two objectives (a US airbase, a North Korean SAM site) and four units (a US
    /// squadron, its flight and package, a North Korean air defence battalion). Entity types
    /// are class-table index + 100 (stubs/FalconBMS/Data/Terrdata/objects/FALCON4_CT.xml).
    /// StandIn writes the simulator stand-in's own, larger campaign.
    /// </summary>
    public static class QuickSave
    {
        public const string FileName = "QuickSave Day01 08-30-00.cam";
        public const uint CurrentTime = 86400000u * 0 + 8 * 3600000u + 30 * 60000u;
        public const string SquadronName = "36th Fighter Squadron";
        public static readonly string[] Teams = { "Neutral", "USA", "DPRK" };

        /// <summary>Team stances (RelType: 1 allied, 3 neutral, 5 war): each team allied with itself, USA and DPRK at war.</summary>
        private static readonly short[,] StandInStances = { { 1, 3, 3 }, { 3, 1, 5 }, { 3, 5, 1 } };

        public static byte[] Build(string theaterName)
        {
            var block = Block(theaterName, "Test War", 120, 220, new byte[] { 0, 1, 2 });
            block.Squadrons.Add(new SquadInfo { IdNum = 10, IdCreator = 1, NameId = 36, Country = 1, Airbase = "Osan", Flags = 0, CampId = 7, Name = SquadronName });

            return new CampaignSave()
                .Add("save.ver", Encoding.ASCII.GetBytes("106\0\0\0\0\0"))
                .Add("save.cmp", CampaignSave.Compressed(block.Build()))
                .Add("save.obj", Objectives())
                .Add("save.uni", Units())
                .Add("save.tea", TeamsSection(new byte[] { 0, 1, 2 }, null))
                // .plt: no pilots, one callsign (string 2000, "Cowboy"), so flight 20/1 is Cowboy 1.
                .Add("save.plt", new byte[] { 0, 0, 1, 0, 0 })
                .Build();
        }

        /// <summary>
        /// The simulator stand-in's own campaign (stubs/FalconBMS/Data/Campaign/TE_NEW.TAC and
        /// TE_NEW_NT.TAC), read both as the theater's campaign (airbases for the airport data) and,
        /// copied, as a quick-save at day 1 08:30. Teams 0 neutral, 1 USA (blue, colour 2), 2 DPRK
        /// (red, colour 6). Objectives: Osan AB (grid 269, 399, campId 10), Kunsan AB (236, 267,
        /// campId 20), a DPRK SAM site (300, 410). Units, the player's flight first: Viper 1 (20/1,
        /// two F-16C at Osan, takeoff 08:40, landing 09:40), its squadron 10/1 and package 30/1; an
        /// SA-2 battalion 40/2 at the SAM site; Osa patrol boats 50/2 at (235, 385); the tanker
        /// Texaco 1 (60/1, a KC-135 on an air-refuel track from (262, 372) to (262, 352), 08:00 to
        /// 11:00, at 25000 ft); an airborne DPRK F-16C flight 21/2 at (290, 400), 20000 ft,
        /// departed at 08:20.
        /// </summary>
        public static byte[] StandIn(bool battalion = true)
        {
            byte[] colors = { 0, 2, 6 };
            var block = Block("Korea", "Stand-in War", 270, 400, colors);
            block.Squadrons.Add(new SquadInfo { IdNum = 10, IdCreator = 1, NameId = 36, Country = 1, Airbase = "Osan AB", Flags = 0, CampId = 7, Name = SquadronName });

            var objectives = new Rec();
            Objective(objectives, 110, 1000, 1, 269, 399, -38f, 1, 10, "Osan AB");
            Objective(objectives, 101, 1001, 2, 300, 410, 0f, 2, 11, "SAM Site North");
            Objective(objectives, 111, 1002, 1, 236, 267, -29f, 1, 20, "Kunsan AB");

            var units = new Rec();
            // Viper 1 (callsign string 2016): two waypoints, takeoff from and landing at Osan.
            Unit(units, 103, 20, 1, 269, 399, 0f, 1, 0, 0, 2);
            Waypoint(units, 269, 399, 1, CurrentTime + 600000, CurrentTime + 600000, 1000);
            Waypoint(units, 269, 399, 7, CurrentTime + 4200000, CurrentTime + 4200000, 1000);
            FlightTail(units, 17, 30, 10, 16, 1, 2);
            Unit(units, 102, 10, 1, 269, 399, 0f, 1, 0, 36, 0);
            SquadronTail(units, 1000);
            Unit(units, 104, 30, 1, 269, 399, 0f, 1, 0, 0, 0);
            PackageTail(units, 20);
            if (battalion)
            {
                Unit(units, 105, 40, 2, 300, 410, 0f, 2, 0x5, 5, 0);
                BattalionTail(units, 1001);
            }
            // Two Osa boats (roster slots 0 and 1).
            Unit(units, 115, 50, 2, 235, 385, 0f, 2, 0x5, 7, 0);
            units.U8(0).U8(100); // orders, supply
            // Texaco 1 (callsign string 2009), air refuel (mission 28): takeoff 07:30, on its track
            // (action 24) 08:00 to 11:00, landing 11:30.
            Unit(units, 113, 60, 1, 262, 372, -25000f, 1, 0, 0, 4);
            Waypoint(units, 269, 399, 1, CurrentTime - 3600000, CurrentTime - 3600000, 1000);
            Waypoint(units, 262, 372, 24, CurrentTime - 1800000, CurrentTime - 1800000);
            Waypoint(units, 262, 352, 0, CurrentTime + 9000000, CurrentTime + 9000000);
            Waypoint(units, 269, 399, 7, CurrentTime + 10800000, CurrentTime + 10800000, 1000);
            FlightTail(units, 28, 0, 0, 9, 1, 1);
            // DPRK flight, airborne since 08:20.
            Unit(units, 103, 21, 2, 290, 400, -20000f, 2, 0, 0, 1);
            Waypoint(units, 290, 400, 0, CurrentTime - 600000, CurrentTime - 600000);
            FlightTail(units, 17, 0, 0, 0, 1, 2);

            return new CampaignSave()
                .Add("te_new.ver", Encoding.ASCII.GetBytes("106\0\0\0\0\0"))
                .Add("te_new.cmp", CampaignSave.Compressed(block.Build()))
                .Add("te_new.obj", Packed(objectives.Count, objectives.Bytes(), countFirst: true))
                .Add("te_new.uni", Packed(units.Count, units.Bytes(), countFirst: false))
                .Add("te_new.tea", TeamsSection(colors, StandInStances))
                // .plt: no pilots and no callsigns, so the callsigns are strings 2000 to 2159.
                .Add("te_new.plt", new byte[] { 0, 0, 0, 0 })
                .Build();
        }

        private static CampaignBlock Block(string theaterName, string scenario, short bullseyeX, short bullseyeY, byte[] colors)
        {
            var block = new CampaignBlock
            {
                CurrentTime = CurrentTime,
                TheaterName = theaterName,
                Scenario = scenario,
                BullseyeX = bullseyeX,
                BullseyeY = bullseyeY
            };
            for (int t = 0; t < Teams.Length; t++)
            {
                block.TeamNames[t] = Teams[t];
                block.TeamColors[t] = colors[t];
            }
            return block;
        }

        /// <summary>.obj: i16 count, i32 expanded size, i32 packed size, LZSS records (version 106).</summary>
        private static byte[] Objectives()
        {
            var r = new Rec();
            Objective(r, 100, 1000, 1, 100, 200, 0f, 1, 10, "Osan");
            Objective(r, 101, 1001, 2, 300, 410, 0f, 2, 11, "SAM Site North");
            return Packed(r.Count, r.Bytes(), countFirst: true);
        }

        private static void Objective(Rec r, ushort type, uint id, uint creator, short x, short y, float z, byte owner, short campId, string name)
        {
            r.Count++;
            r.U16(type).Id(id, creator).I16(x).I16(y).F32(z).U32(0).I16(0).I16(0).U8(owner).I16(campId)
                .U32(0).U32(0).U8(100).U8(100).U8(0).U8(1).U8(0).U8(1).I16(0).Id(0, 0).U8(owner).U8(0).U8(0)
                .Text(name, 40).F64(0).F64(0).F64(0).F32(0);
        }

        /// <summary>.uni: i32 packed size, i16 count, i32 expanded size, LZSS records.</summary>
        private static byte[] Units()
        {
            var r = new Rec();
            // Squadron 10/1 at Osan.
            Unit(r, 102, 10, 1, 100, 200, 0f, 1, 0, 36, 0);
            SquadronTail(r, 1000);
            // Flight 20/1: callsign Cowboy 1 (callsign id 0), two waypoints: takeoff, land; one (empty) loadout, two aircraft.
            Unit(r, 103, 20, 1, 100, 200, -20000f, 1, 0, 0, 2);
            Waypoint(r, 100, 200, 1, CurrentTime + 600000, CurrentTime + 600000);
            Waypoint(r, 100, 200, 7, CurrentTime + 3600000, CurrentTime + 3600000);
            FlightTail(r, 17, 30, 10, 0, 1, 2);
            // Package 30/1 holding the flight.
            Unit(r, 104, 30, 1, 100, 200, 0f, 1, 0, 0, 0);
            PackageTail(r, 20);
            // Air defence battalion 40/2 (DPRK).
            Unit(r, 105, 40, 2, 300, 410, 0f, 2, 0x5, 5, 0);
            BattalionTail(r, 1001);
            return Packed(r.Count, r.Bytes(), countFirst: false);
        }

        /// <summary>The part every unit starts with; roster: two bits per vehicle slot (its vehicle count).</summary>
        private static void Unit(Rec r, ushort type, uint id, uint creator, short x, short y, float z, byte owner, int roster, short nameId, ushort waypoints)
        {
            r.Count++;
            r.U16(type).Id(id, creator).I16(x).I16(y).F32(z).U32(0).I16(0).I16(0).U8(owner).I16((short)id)
                .U32(0).I32(roster).I32(0).I16(x).I16(y).Id(0, 0).Id(0, 0).U8(0).U8(0).U8(0).U16(0)
                .I16(nameId).I16(0).U16(waypoints);
        }

        /// <param name="target">the objective (of creator 1) the waypoint is on, 0 for none</param>
        private static void Waypoint(Rec r, short x, short y, byte action, uint arrive, uint depart, uint target = 0)
        {
            r.I16(x).I16(y).I16(0).U32(arrive).U32(depart).U8(action).U8(0).U32(0).Id(target, target == 0 ? 0u : 1u).U8(0);
        }

        /// <summary>
        /// A flight after its waypoints: one (empty) loadout, the mission, the package and squadron
        /// (team 1's, 0 for none), the callsign (string 2000 + id, number) and the aircraft count.
        /// </summary>
        private static void FlightTail(Rec r, byte mission, uint package, uint squadron, byte callsignId, byte callsignNum, int aircraft)
        {
            r.I32(0).U32(0).U32(0).U32(0).U32(0).I16(0).U8(0).U8(1).Zero(48)
                .U8(mission).U8(0).U8(0).U8(0).U8(0).U8(0).U8(0).U8(0)
                .Id(package, package == 0 ? 0u : 1u).Id(squadron, squadron == 0 ? 0u : 1u).Id(0, 0)
                .Zero(8);
            for (int i = 0; i < 4; i++)
            {
                r.U8((byte)(i < aircraft ? 1 : 0));
            }
            r.Zero(4).U8(0).U8(callsignId).U8(callsignNum).I32(1688).I32(1688).I32(0).I32(0).Zero(8);
        }

        /// <summary>A squadron of team 1 after the unit part: fuel, specialty, stores, its airbase objective.</summary>
        private static void SquadronTail(Rec r, uint airbase)
        {
            r.I32(5000).U8(1).U16(2).U8(40).U8(0).U8(0).U8(0).Id(airbase, 1).Id(0, 0).Id(0, 0).U8(0)
                .I16(0).I16(0).I16(0).I16(0).I16(0).I16(0).U8(0).U8(0).U16(0);
        }

        /// <summary>A package of team 1 holding one flight.</summary>
        private static void PackageTail(Rec r, uint flight)
        {
            r.U8(1).Id(flight, 1).Id(0, 0).Id(0, 0).Id(0, 0).Id(0, 0).Id(0, 0).U8(0).U8(1).Zero(18).U32(0).U32(0).U32(0)
                .Zero(8).U8(0).U8(0).Id(0, 0).Id(0, 0).I16(0).I16(0).U32(0).U8(17).U8(0);
        }

        /// <summary>A battalion of team 2 after the unit part, last at the objective lastObjective.</summary>
        private static void BattalionTail(Rec r, uint lastObjective)
        {
            r.U8(0).I16(0).Id(0, 0).U32(0).U32(0).Id(0, 0).Id(lastObjective, 2).Zero(8).U8(100).U8(0).U8(100).U8(0).U8(0).U8(0).U8(0);
        }

        /// <summary>
        /// .tea: i16 team count, the teams, then per team its air, ground and naval managers.
        /// Without stances no team is a member of any and all stances are 0.
        /// </summary>
        private static byte[] TeamsSection(byte[] colors, short[,] stances)
        {
            var r = new Rec().I16((short)Teams.Length);
            for (int t = 0; t < Teams.Length; t++)
            {
                r.U8((byte)t);
                for (int i = 0; i < 8; i++)
                {
                    r.U8((byte)(stances != null && i == t ? 1 : 0));
                }
                for (int i = 0; i < 8; i++)
                {
                    r.I16(stances != null && i < Teams.Length ? stances[t, i] : (short)0);
                }
                r.U8(colors[t]).Text(Teams[t], 20).Text("", 200);
            }
            for (int t = 0; t < Teams.Length; t++)
            {
                r.Id(500u + (uint)t, 0).U16(0).I16(0).U8((byte)t).I16(0).U8(0);
                r.Id(510u + (uint)t, 0).U16(0).I16(0).U8((byte)t).I16(0);
                r.Id(520u + (uint)t, 0).U16(0).I16(0).U8((byte)t).I16(0);
            }
            return r.Bytes();
        }

        private static byte[] Packed(short count, byte[] records, bool countFirst)
        {
            byte[] packed = Lzss.Compress(records);
            var r = new Rec();
            if (countFirst)
            {
                r.I16(count).I32(records.Length).I32(packed.Length);
            }
            else
            {
                r.I32(packed.Length).I16(count).I32(records.Length);
            }
            r.Raw(packed);
            return r.Bytes();
        }

        private class Rec
        {
            private readonly MemoryStream _s = new MemoryStream();
            private readonly BinaryWriter _w;

            /// <summary>The records written (Unit and Objective count themselves).</summary>
            public short Count;

            public Rec() { _w = new BinaryWriter(_s); }
            public Rec U8(byte v) { _w.Write(v); return this; }
            public Rec I16(short v) { _w.Write(v); return this; }
            public Rec U16(ushort v) { _w.Write(v); return this; }
            public Rec I32(int v) { _w.Write(v); return this; }
            public Rec U32(uint v) { _w.Write(v); return this; }
            public Rec F32(float v) { _w.Write(v); return this; }
            public Rec F64(double v) { _w.Write(v); return this; }
            public Rec Id(uint num, uint creator) { _w.Write(num); _w.Write(creator); return this; }
            public Rec Zero(int n) { _w.Write(new byte[n]); return this; }
            public Rec Text(string s, int width) { _w.Write(CampaignSave.Text(s, width)); return this; }
            public Rec Raw(byte[] b) { _w.Write(b); return this; }
            public byte[] Bytes() => _s.ToArray();
        }
    }
}
