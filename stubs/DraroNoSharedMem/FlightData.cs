// Stand-in for the simulator's shared-memory reader library: the flight data fields the plug-in reads.
namespace DraroNoSharedMem
{
    public class FlightData
    {
        public class OptionSelectButtonLabel
        {
            public string Line1 = "";
            public string Line2 = "";
            public bool Inverted;
        }

        public string[] DEDLines = new string[5];
        public string[] Invert = new string[5];
        public OptionSelectButtonLabel[] leftMFD;
        public OptionSelectButtonLabel[] rightMFD;
        public StringData StringData = new StringData();
        public int navMode;
        public double latitude;
        public double longitude;
        public float x;
        public float y;
        public uint lightBits;
        public uint lightBits2;
        public uint lightBits3;
        public uint hsiBits;
        public float currentHeading;
        public float desiredCourse;
        public float desiredHeading;
        public int AltCalReading;
        public float externalFuel;
        public float internalFuel;
        public float bingoFuel;
        public float fuelFlow;
        public float rpm;
        public float gearPos;
        public float kias;
        public float speedBrake;
        public float aauz;
        public float gsMax;
        public float gsMin;
        public float sunAzimuth;
        public float sunElevation;
        public int currentTime;
        public int uhf_panel_preset;
        public int uhf_panel_frequency;
        public byte MainPower;
        public int[] ecmBits = new int[0];
        public IntellivibeData IntellivibeData = new IntellivibeData();
    }

    public class StringData
    {
        public StringEntry[] data = new StringEntry[0];
    }

    public class StringEntry
    {
        public uint strId;
        public string value = "";
    }

    public class IntellivibeData
    {
        public bool IsEndFlight;
        public bool IsEjecting;
        public bool In3D;
        public bool IsExitGame;
        public bool IsFrozen;
        public bool IsPaused;
        public bool IsOnGround;
    }
}
