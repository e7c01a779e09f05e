using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// A package of flights with its support assets, route points and the request it answers.
    /// </summary>
    public class Package : AirUnit
    {
        public byte elements;
        public F4Structs.VU_ID[] element;
        public F4Structs.VU_ID interceptor;
        public F4Structs.VU_ID awacs;
        public F4Structs.VU_ID jstar;
        public F4Structs.VU_ID ecm;
        public F4Structs.VU_ID tanker;
        public byte wait_cycles;
        public byte flights;
        public short wait_for;
        public short iax;
        public short iay;
        public short eax;
        public short eay;
        public short bpx;
        public short bpy;
        public short tpx;
        public short tpy;
        public uint takeoff;
        public uint tp_time;
        public uint package_flags;
        public short caps;
        public short requests;
        public short threat_stats;
        public short responses;
        public byte num_ingress_waypoints;
        public Waypoint[] ingress_waypoints;
        public byte num_egress_waypoints;
        public Waypoint[] egress_waypoints;
        public F4Structs.MissionRequest mis_request;

        protected Package()
        {
        }

        /// <summary>
        /// After the unit part: elements byte and that many 8-byte flight ids, the 8-byte
        /// interceptor, awacs, jstar, ecm and tanker ids, wait_cycles and flights bytes, Int16
        /// wait_for, iax, iay, eax, eay, bpx, bpy, tpx, tpy, UInt32 takeoff, tp_time and
        /// package_flags, Int16 caps, requests, threat_stats and responses, the ingress count byte
        /// and waypoints, the egress count byte and waypoints, then the mission request (8-byte
        /// requester and target ids, Int16 tx and ty, UInt32 tot, mission and priority bytes).
        /// </summary>
        public Package(byte[] bytes, ref int offset, int version) : base(bytes, ref offset, version)
        {
            elements = bytes[offset++];
            element = new F4Structs.VU_ID[elements];
            for (int i = 0; i < elements; i++)
            {
                element[i] = SectionReader.Id(bytes, ref offset);
            }
            interceptor = SectionReader.Id(bytes, ref offset);
            awacs = SectionReader.Id(bytes, ref offset);
            jstar = SectionReader.Id(bytes, ref offset);
            ecm = SectionReader.Id(bytes, ref offset);
            tanker = SectionReader.Id(bytes, ref offset);
            wait_cycles = bytes[offset++];
            flights = bytes[offset++];
            wait_for = SectionReader.Short(bytes, ref offset);
            iax = SectionReader.Short(bytes, ref offset);
            iay = SectionReader.Short(bytes, ref offset);
            eax = SectionReader.Short(bytes, ref offset);
            eay = SectionReader.Short(bytes, ref offset);
            bpx = SectionReader.Short(bytes, ref offset);
            bpy = SectionReader.Short(bytes, ref offset);
            tpx = SectionReader.Short(bytes, ref offset);
            tpy = SectionReader.Short(bytes, ref offset);
            takeoff = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            tp_time = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            package_flags = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            caps = SectionReader.Short(bytes, ref offset);
            requests = SectionReader.Short(bytes, ref offset);
            threat_stats = SectionReader.Short(bytes, ref offset);
            responses = SectionReader.Short(bytes, ref offset);
            num_ingress_waypoints = bytes[offset++];
            ingress_waypoints = Waypoint.ReadList(bytes, ref offset, version, num_ingress_waypoints);
            num_egress_waypoints = bytes[offset++];
            egress_waypoints = Waypoint.ReadList(bytes, ref offset, version, num_egress_waypoints);
            mis_request.requester = SectionReader.Id(bytes, ref offset);
            mis_request.target = SectionReader.Id(bytes, ref offset);
            mis_request.tx = SectionReader.Short(bytes, ref offset);
            mis_request.ty = SectionReader.Short(bytes, ref offset);
            mis_request.tot = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            mis_request.mission = bytes[offset++];
            mis_request.priority = bytes[offset++];
        }
    }
}
