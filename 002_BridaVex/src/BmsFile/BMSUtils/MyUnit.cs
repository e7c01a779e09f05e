using BridaVex.commands.BmsDb;
using BridaVex.map;
using System;
using System.Linq;
using BridaVex.BmsDb;

namespace BridaVex.BmsFile.BMSUtils;

/// <summary>
/// A campaign unit together with its derived lat/long, distance, bearing and threat priority
/// relative to the player.
/// </summary>
public class MyUnit
{
    private readonly clsCoordinates _objC;
    private readonly clsPhyconst _p;
    public string AssObj;
    public string BaseFlag;
    public string Callsign;
    public short CampId;
    public string Lat;
    public string Long;
    public double LatDec;
    public double LongDec;
    public string Coordinates;
    public short DestX;
    public short DestY;
    public string Division;
    public string Element;
    public int Fuel;
    public string Home;
    public string ID;
    public string InActive;
    public string Info;
    public string Name;
    public string RawName;
    public string NoPlan;
    public int Nr;
    public string Order;
    public string Reinf;
    public string Supply;
    public string Time;
    public string Type;
    public string UnitType;
    public string UFlag;
    public string UHF;
    public string VHF;
    public short X;
    public short Y;
    public double DistanceToOwn;
    public double BearingToOwn;
    public Position Position;
    public double Priority;
    public GameTime GameTime;
    public Flight Flight;
    public double OwnX;
    public double OwnY;
    public double yLat;
    public double xLong;
    public F4Structs.VehicleClassDataType VehicleDataEntries;
    public System.Drawing.Bitmap UnitIcon;
    public UnitColor UnitColor;
    public int Elevation;
    public string Package;
    public int FlightNum;

    public int Color;

    public int NrOfBatVeh;

    /// <summary>
    /// Only stores the coordinate helper. Every derived field stays unset.
    /// </summary>
    public MyUnit(clsCoordinates clsCoordinates)
    {
        _objC = clsCoordinates;
    }

    public MyUnit(clsCoordinates clsCoordinates, FalconArea falconArea, double ownX, double ownY, int nr, string name, string rawName, string type, string callsign,
        string info, string home, string element, string time, string iD, short campId, string uHF, string vHF, string inActive, string noPlan, string baseFlag, string uFlag,
        string assObj, short x, short destx, short y, short desty, string supply, int fuel, string reinf, string order = "", string division = "", Flight flight = null,
        System.Drawing.Bitmap unitIcon = null, UnitColor unitColor = null, int elevation = -999, int flightNum = 0, int color = -1,
        string unitType = "", int nrOfBatVeh = -1)
    {
        Color = color;
        FlightNum = flightNum;
        _objC = clsCoordinates;
        OwnX = ownX;
        OwnY = ownY;
        Nr = nr;
        Name = name;
        Type = type;
        UnitType = unitType;
        Callsign = callsign;
        Info = info;
        Package = string.Empty;
        // Package is the trimmed text after the first "Package:" in any casing. For example, "Flt
        // 2 Package: 4102" gives "4102". It is empty when the text is absent.
        if (!string.IsNullOrWhiteSpace(info))
        {
            var i = info.IndexOf("Package:", StringComparison.OrdinalIgnoreCase);
            if (i >= 0) Package = info.Substring(i + "Package:".Length).Trim();
        }
        Home = home;
        Element = element;
        Time = time;
        ID = iD;
        CampId = campId;
        UHF = uHF;
        VHF = vHF;
        InActive = inActive;
        NoPlan = noPlan;
        BaseFlag = baseFlag;
        UFlag = uFlag;
        AssObj = assObj;
        X = x;
        DestX = destx;
        Y = y;
        Elevation = elevation;
        DestY = desty;
        Supply = supply;
        Fuel = fuel;
        Reinf = reinf;
        Order = order;
        Division = division;

        _p = new clsPhyconst();
        // Grid cell plus 0.5 gives the cell centre. For example, Y = 10 becomes 10.5 * KM_TO_FT,
        // rounded to a whole number.
        yLat = (int)Math.Round((Y + .5f) * _p.KM_TO_FT);
        xLong = (int)Math.Round((X + .5f) * _p.KM_TO_FT);
        var c = _objC.FeetToCoordsBoth(yLat, xLong);
        Lat = _objC.GetNorthDeg(c);
        Long = _objC.GetEastDeg(c);

        // The hemisphere letter comes from a leading '-'. The sign also stays inside Lat and Long,
        // so Coordinates carries both.
        var ewSign = Long.StartsWith("-") ? "W" : "E";
        var nsSign = Lat.StartsWith("-") ? "S" : "N";

        Coordinates = nsSign + Lat + " / " + ewSign + Long;

        LatDec = PosToDecimal(nsSign, Lat);
        LongDec = PosToDecimal(ewSign, Long);

        var p = new BridaVex.BmsDb.Priority();
        // Takes the first AirThreatPriority entry whose key occurs in Name. With no match, the
        // default pair yields the value type's default.
        Priority = p.AirThreatPriority().FirstOrDefault(threat => Name.Contains(threat.Key)).Value;
        GameTime = new GameTime(Time, false);
        Flight = flight;

        Position = new Position(LatDec, LongDec, Elevation.ToString(), nsSign, ewSign);

        RawName = rawName;
        UnitColor = unitColor;

        UnitIcon = unitIcon;

        NrOfBatVeh = nrOfBatVeh;
    }

    private double StripPos(string pos)
    {
        var stripped = Convert.ToDouble(pos.Replace(".", "").Replace(",", ".").Trim());
        return stripped;
    }

    /// <summary>
    /// Expects a fixed-width degrees-and-minutes string: 2 degree digits for N/S or 3 for E/W, one
    /// separator, then 6 minute characters. Example: "45 30.000" gives 45 + 30 / 60 = 45.5. Results
    /// over 999 return 1. Shorter input throws, and minutes parse with the current culture.
    /// </summary>
    private double PosToDecimal(string nsEw, string pos)
    {
        pos = pos.Trim();
        var isNegative = pos.StartsWith("-");
        if (isNegative)
        {
            pos = pos.Substring(1);
        }

        int deg;
        string min;
        switch (nsEw)
        {
            case "N" or "n" or "S" or "s":
                deg = int.Parse(pos.Substring(0, 2));
                min = pos.Substring(3, 6);
                break;
            default:
                deg = int.Parse(pos.Substring(0, 3));
                min = pos.Substring(4, 6);
                break;
        }

        var decmin = double.Parse(min);
        var posdec = deg + decmin / 60.0;
        if (posdec > 999)
        {
            return 1;
        }

        return isNegative ? -posdec : posdec;
    }

    /// <summary>
    /// Straight-line distance in grid units. For example, own (3,4) to unit (0,0) is 5.
    /// BearingToOwn is left unchanged.
    /// </summary>
    public void SetDistanceXY(double ownX, double ownY)
    {
        DistanceToOwn = Math.Sqrt(Math.Pow(Convert.ToDouble(ownX - X), 2) + Math.Pow(Convert.ToDouble(ownY - Y), 2));
    }

    public void SetDistance(double ownLat, double ownLong)
    {
        DistanceToOwn = Locations.DistanceBetweenPosDeg(ownLat, ownLong, LatDec, LongDec);
        BearingToOwn = Locations.BearingToPoint(ownLat, ownLong, LatDec, LongDec);
    }
}

public class UnitCoord
{
    public string NeSw;
    public string Pos;

    public UnitCoord(string neSw, string pos)
    {
        NeSw = neSw;
        Pos = pos;
    }
}
