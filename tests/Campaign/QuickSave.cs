using System.IO;
using System.Text;

namespace BridaVex.Tests.Campaign
{
    /// <summary>
    /// The test quick-save: a Korea campaign at day 1 08:30 with three teams (0 neutral, 1 USA,
    /// 2 DPRK), two objectives (a US airbase, a North Korean SAM site) and four units (a US
    /// squadron, its flight and package, a North Korean air defence battalion). Entity types
    /// are class-table index + 100 (stubs/FalconBMS/Data/Terrdata/objects/FALCON4_CT.xml).
    /// </summary>
    public static class QuickSave
    {
        public const string FileName = "QuickSave Day01 08-30-00.cam";
        public const uint CurrentTime = 86400000u * 0 + 8 * 3600000u + 30 * 60000u;
        public const string SquadronName = "36th Fighter Squadron";
        public static readonly string[] Teams = { "Neutral", "USA", "DPRK" };

        /// <param name="redFlight">adds an airborne DPRK flight 21/2 at grid (290, 400), departed at 08:20</param>
        public static byte[] Build(string theaterName, bool redFlight = false)
        {
            var block = new CampaignBlock
            {
                CurrentTime = CurrentTime,
                TheaterName = theaterName,
                Scenario = "Test War",
                BullseyeX = 120,
                BullseyeY = 220
            };
            for (int t = 0; t < Teams.Length; t++)
            {
                block.TeamNames[t] = Teams[t];
                block.TeamColors[t] = (byte)t;
            }
            block.Squadrons.Add(new SquadInfo { IdNum = 10, IdCreator = 1, NameId = 36, Country = 1, Airbase = "Osan", Flags = 0, CampId = 7, Name = SquadronName });

            return new CampaignSave()
                .Add("save.ver", Encoding.ASCII.GetBytes("106\0\0\0\0\0"))
                .Add("save.cmp", CampaignSave.Compressed(block.Build()))
                .Add("save.obj", Objectives())
                .Add("save.uni", Units(redFlight))
                .Add("save.tea", TeamsSection())
                // .plt: no pilots, one callsign (string 2000, "Cowboy"), so flight 20/1 is Cowboy 1.
                .Add("save.plt", new byte[] { 0, 0, 1, 0, 0 })
                .Build();
        }

        /// <summary>.obj: i16 count, i32 expanded size, i32 packed size, LZSS records (version 106).</summary>
        private static byte[] Objectives()
        {
            var r = new Rec();
            Objective(r, 100, 1000, 1, 100, 200, 1, "Osan");
            Objective(r, 101, 1001, 2, 300, 410, 2, "SAM Site North");
            return Packed(2, r.Bytes(), countFirst: true);
        }

        private static void Objective(Rec r, ushort type, uint id, uint creator, short x, short y, byte owner, string name)
        {
            r.U16(type).Id(id, creator).I16(x).I16(y).F32(0).U32(0).I16(0).I16(0).U8(owner).I16((short)(id - 990))
                .U32(0).U32(0).U8(100).U8(100).U8(0).U8(1).U8(0).U8(1).I16(0).Id(0, 0).U8(owner).U8(0).U8(0)
                .Text(name, 40).F64(0).F64(0).F64(0).F32(0);
        }

        /// <summary>.uni: i32 packed size, i16 count, i32 expanded size, LZSS records.</summary>
        private static byte[] Units(bool redFlight)
        {
            var r = new Rec();
            if (redFlight)
            {
                // Before flight 20/1, so that the player's flight (found by callsign) stays 20/1.
                Unit(r, 103, 21, 2, 290, 400, 2, 0, 1);
                Waypoint(r, 290, 400, 0, CurrentTime - 600000, CurrentTime - 600000);
                r.I32(0).U32(0).U32(0).U32(0).U32(0).I16(0).U8(0).U8(1).Zero(48)
                    .U8(17).U8(0).U8(0).U8(0).U8(0).U8(0).U8(0).U8(0).Id(0, 0).Id(0, 0).Id(0, 0)
                    .Zero(8).U8(1).U8(1).Zero(6).U8(0).U8(0).U8(1).I32(1688).I32(1688).I32(0).I32(0).Zero(8);
            }
            // Squadron 10/1 at Osan.
            Unit(r, 102, 10, 1, 100, 200, 1, 36, 0);
            r.I32(5000).U8(1).U16(2).U8(40).U8(0).U8(0).U8(0).Id(1000, 1).Id(0, 0).Id(0, 0).U8(0)
                .I16(0).I16(0).I16(0).I16(0).I16(0).I16(0).U8(0).U8(0).U16(0);
            // Flight 20/1: callsign Cowboy 1 (callsign id 0), two waypoints: takeoff, land; one (empty) loadout, two aircraft.
            Unit(r, 103, 20, 1, 100, 200, 1, 0, 2);
            Waypoint(r, 100, 200, 1, CurrentTime + 600000, CurrentTime + 600000);
            Waypoint(r, 100, 200, 7, CurrentTime + 3600000, CurrentTime + 3600000);
            r.I32(0).U32(0).U32(0).U32(0).U32(0).I16(0).U8(0).U8(1).Zero(48)
                .U8(17).U8(0).U8(0).U8(0).U8(0).U8(0).U8(0).U8(0).Id(30, 1).Id(10, 1).Id(0, 0)
                .Zero(8).U8(1).U8(1).Zero(6).U8(0).U8(0).U8(1).I32(1688).I32(1688).I32(0).I32(0).Zero(8);
            // Package 30/1 holding the flight.
            Unit(r, 104, 30, 1, 100, 200, 1, 0, 0);
            r.U8(1).Id(20, 1).Id(0, 0).Id(0, 0).Id(0, 0).Id(0, 0).Id(0, 0).U8(0).U8(1).Zero(18).U32(0).U32(0).U32(0)
                .Zero(8).U8(0).U8(0).Id(0, 0).Id(0, 0).I16(0).I16(0).U32(0).U8(17).U8(0);
            // Air defence battalion 40/2 (DPRK).
            Unit(r, 105, 40, 2, 300, 410, 2, 5, 0);
            r.U8(0).I16(0).Id(0, 0).U32(0).U32(0).Id(0, 0).Id(1001, 2).Zero(8).U8(100).U8(0).U8(100).U8(0).U8(0).U8(0).U8(0);
            return Packed((short)(redFlight ? 5 : 4), r.Bytes(), countFirst: false);
        }

        private static void Unit(Rec r, ushort type, uint id, uint creator, short x, short y, byte owner, short nameId, ushort waypoints)
        {
            r.U16(type).Id(id, creator).I16(x).I16(y).F32(type == 103 ? -20000f : 0f).U32(0).I16(0).I16(0).U8(owner).I16((short)id)
                .U32(0).I32(type == 105 ? 0x5 : 0).I32(0).I16(x).I16(y).Id(0, 0).Id(0, 0).U8(0).U8(0).U8(0).U16(0)
                .I16(nameId).I16(0).U16(waypoints);
        }

        private static void Waypoint(Rec r, short x, short y, byte action, uint arrive, uint depart)
        {
            r.I16(x).I16(y).I16(0).U32(arrive).U32(depart).U8(action).U8(0).U32(0).Id(0, 0).U8(0);
        }

        /// <summary>.tea: i16 team count, the teams, then per team its air, ground and naval managers.</summary>
        private static byte[] TeamsSection()
        {
            var r = new Rec().I16((short)Teams.Length);
            for (int t = 0; t < Teams.Length; t++)
            {
                r.U8((byte)t).Zero(8).Zero(16).U8((byte)t).Text(Teams[t], 20).Text("", 200);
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
