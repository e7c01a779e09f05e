// Stand-in for the simulator's shared-memory reader library: the bit and id names the plug-in uses.
using System;

namespace DraroNoSharedMem
{
    public class Headers
    {
        [Flags]
        public enum LightBits : uint
        {
            MasterCaution = 0x1,
            RefuelRDY = 0x8000,
        }

        [Flags]
        public enum LightBits2 : uint
        {
            SEAT_ARM = 0x400,
            EcmPwr = 0x10000,
        }

        [Flags]
        public enum LightBits3 : uint
        {
            OnGround = 0x10,
            NoseGearDown = 0x40000,
            LeftGearDown = 0x80000,
            RightGearDown = 0x100000,
        }

        [Flags]
        public enum HsiBits : uint
        {
            Flying = 0x1,
            AVTR = 0x2,
        }

        public enum NavModes
        {
            ILS_TACAN = 0,
            TACAN = 1,
            NAV = 2,
            ILS_NAV = 3,
        }

        public enum StringIdentifier
        {
            BmsExe = 0,
            KeyFile = 1,
            BmsBasedir = 2,
            BmsPictureDirectory = 12,
            AcName = 29,
            NavPoint = 33,
            sitvoicehelper = 40,
        }
    }
}
