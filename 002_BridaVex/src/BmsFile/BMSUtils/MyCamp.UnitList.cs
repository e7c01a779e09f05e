using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using BridaVex.Forms.WPF;
using System.Windows.Forms;
using System.Security.Cryptography;
using BridaVex.sharedMem;
using static BridaVex.setup.Globals;

using static BridaVex.setup.ConfigFile;
using static BridaVex.setup.PluginSounds;
using BridaVex.BmsDb;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {

		/// <summary>
		/// Builds the unit list from the loaded campaign tables, filtered by side (selCountry),
		/// unit category (selUnit) and, when typeNum is non-zero, by an exact unit-type name match.
		/// Also remembers the player's flight and may start a briefing.
		/// </summary>
		public List<MyUnit> FillAllUnits(string selCountry, int selUnit, int typeNum = 0, string unitTypeName = "All", int typeAirDefense = 1, bool chbParentsOnly = true)
		{

			List<String> selByGroundThreatType = GetSelectedGroundThreatTypes();


			FalconArea f = new FalconArea(FALCON_ORIGIN_LAT, FALCON_ORIGIN_LONG, CampW, CampH);

			this.SelUnit = selUnit;

			myUnits = new List<MyUnit>();
			MyUnit u;
			bool error = false;
			MyCamp.UnitErrors[] errors = new MyCamp.UnitErrors[0];
			SelOwner = GetTeamNrByName(selCountry);
			int ownerFriend = SelOwner;

            int totalBatVehicles = 0;
            int batAltitude = -999;

			// Category 9 is folded into 10, so both select task forces; the squadron and package
			// checks never see 9 after this.
			if (this.SelUnit == 9)
			{
				this.SelUnit = 10;
			}

			// One pass over UnitTable; a single entry can match several of the tables below, each
			// lookup being done by id.
			for (int i = 0; i <= UnitTable.Length - 1; i++)
			{
				int unitTableOwner = GetTeamNr(UnitTable[i].owner);
				// An owner index outside TeamTable falls back to colour 0 instead of throwing.
				int unitColor = unitTableOwner >= 0 & unitTableOwner < TeamTable.Length ? TeamTable[unitTableOwner].teamColor : 0;
				int teamNum = GetTeamNr(UnitTable[i].owner);
				if (teamNum >= TeamTable.Length)
				{
					teamNum = 0;
				}

				//===================================
				// SQUADRON
				//===================================
				int SquadNr = GetSquadNr(UnitTable[i].id);
				bool skipSquadron;
				// Precedence matters here: && binds tighter than |, so this reads (SquadNr != -1
				// && SelUnit == 0) | SelUnit == 1 | SelUnit == 2. With SelUnit 1 or 2 the test is
				// true even when SquadNr is -1, and SquadronTable[-1] then throws. The same
				// pattern is used for packages and task forces.
				if (SquadNr != -1 && SelUnit == 0 | SelUnit == 1 | SelUnit == 2)
				{
					// SelOwner of -1 means no side filter. ownerFriend is set equal to SelOwner,
					// so only one side passes.
					skipSquadron = SelOwner != -1 && !(SquadronTable[SquadNr].owner == SelOwner | SquadronTable[SquadNr].owner == ownerFriend);
				}
				else
				{
					skipSquadron = true;
				}
				if (!skipSquadron)
				{
					// entityType is offset by 100 from its classTableEntries index, e.g.
					// entityType 230 gives index 130. Index 0 or below, or past the table's end,
					// is logged as an error instead of indexed.
					int Nr = SquadronTable[SquadNr].entityType - 100;
					if (Nr <= 0 | Nr >= classTableEntries.Length)
					{
						error = true;
						//get a larger array
						Array.Resize(ref errors, errors.Length + 1);
						errors[errors.Length - 1].UnitNr = i;
						errors[errors.Length - 1].ErrorMsg = "SQ Unit: " + Conversions.ToString(i) + " CT: " + Conversions.ToString(Nr);
					}
					else
					{
						string uType = L.TypeToString(classTableEntries[Nr].vuClassData.classInfo_[0], classTableEntries[Nr].vuClassData.classInfo_[1], classTableEntries[Nr].vuClassData.classInfo_[2]);
						int uClass = classTableEntries[Nr].vuClassData.classInfo_[3];
						int uDatatype = classTableEntries[Nr].dataType;
						string uName = L.FixName(new string(UnitDataEntries[uDatatype].Name));
						bool wrongType = false;
						if (typeNum != 0)
						{
							// Compares the unit's display name with unitTypeName as text,
							// case-sensitively; any difference excludes the unit.
							wrongType = Conversions.ToBoolean(Operators.NotObject(Operators.CompareObjectEqual(uName, unitTypeName, false)));
						}
						if (!wrongType)
						{
							string urvName = GetUnitVehName(uDatatype);

							uName = urvName + " - " + uName;

							string UCallsign = "";
							int nameId = SquadronTable[SquadNr].name_id;
							UCallsign = Conversions.ToString(nameId) + L.GetNumExt(nameId);
							// MinorPart and Build decide whether squadrons carry their own name
							// string. When that name is empty, the numeric name is kept and marked
							// with " *".
							if (Conversions.ToDouble(MinorPart) >= 35 & Build >= 20088)
							{
								if (Operators.CompareString(SquadronTable[SquadNr].squadronName, "", false) != 0)
								{
									UCallsign = SquadronTable[SquadNr].squadronName;
								}
								else
								{
									UCallsign = UCallsign + " *";
								}
							}
							int flights = GetSquadFlights(SquadronTable[SquadNr].id.num_, SquadronTable[SquadNr].id.creator_);

							string UElement;
							if (flights == 0)
							{
								UElement = "";
							}
							else
							{
								UElement = Conversions.ToString(flights) + " Flights";
							}
							var aircraftOwner = GetTeamNr(SquadronTable[SquadNr].owner);

							string uInfo = GetOwner(aircraftOwner) + " (" + Conversions.ToString(GetTeamNr(SquadronTable[SquadNr].owner)) + ")";

							string uHome;
							// An airbase id of 0 marks an off-map base, named from the squadron's
							// destination coordinates instead.
							if (SquadronTable[SquadNr].airbase_id.num_ == 0)
							{
								uHome = GetOffMapAbName(SquadronTable[SquadNr].dest_x, SquadronTable[SquadNr].dest_y) + " (Offmap)";
							}
							else
							{
								uHome = GetAirbaseName(SquadronTable[SquadNr].airbase_id);
							}
							string orders = "";
							if (!UnitIsActive(SquadronTable[SquadNr].unit_flags))
							{
								orders = "Yes";
							}
							string uNoPlan = "";
							if (IsUnitNoPlan(SquadronTable[SquadNr].unit_flags))
							{
								uNoPlan = "Yes";
							}
							string uBaseFlags = BaseFlagToString(SquadronTable[SquadNr].baseFlags);
							string uUnitFlags = Conversions.ToString(SquadronTable[SquadNr].unit_flags);
							string uDepart = "";

							string uReinforce = Conversions.ToString((int)SquadronTable[SquadNr].reinforcement);

							// This local object is filled but never added; the list entry is built
							// separately below from the same values.
							u = new MyUnit(clsCoordinates);
							u.Nr = i;
							u.Name = uName;
							u.RawName = urvName;
							u.Type = uType;
							u.Callsign = UCallsign;
							u.Info = uInfo;
							u.Home = uHome;
							u.Element = UElement;
							u.Time = uDepart;
							u.ID = Conversions.ToString(SquadronTable[SquadNr].id.num_) + "/" + Conversions.ToString(SquadronTable[SquadNr].id.creator_);
							u.CampId = SquadronTable[SquadNr].campId;
							u.X = SquadronTable[SquadNr].x;
							u.DestX = SquadronTable[SquadNr].dest_x;
							u.Y = SquadronTable[SquadNr].y;
							u.DestY = SquadronTable[SquadNr].dest_y;

							myUnits.Add(new MyUnit(clsCoordinates, 
								f, 
								_ownX, 
								_ownY, 
								i,
								uName, 
								urvName, 
								uType, 
								UCallsign, 
								uInfo, 
								uHome, 
								UElement, 
								uDepart, 
								Conversions.ToString(SquadronTable[SquadNr].id.num_) + "/" + Conversions.ToString(SquadronTable[SquadNr].id.creator_), 
								SquadronTable[SquadNr].campId, 
								"", 
								"", 
								orders, 
								uNoPlan, 
								uBaseFlags, 
								uUnitFlags, 
								"", 
								SquadronTable[SquadNr].x, 
								SquadronTable[SquadNr].dest_x, 
								SquadronTable[SquadNr].y, 
								SquadronTable[SquadNr].dest_y, 
								"",
								SquadronTable[SquadNr].fuel, 
								uReinforce, 
								"", 
								"", 
								null, 
								null, 
								new UnitColor(unitColor), 
								-999, 
								0,
								-1,
								"",
								-1));

							int IndexNr = GetSquadNrinInfoTable(SquadronTable[SquadNr].id);
						}
					}
				}

				//===================================
				// PACKAGE
				//===================================
				int PackageNr = GetPackageNr(UnitTable[i].id);
				bool isPackage;
				// Only categories 0, 1 and 3 reach packages. See the precedence note on the
				// squadron check.
				if (PackageNr != -1 && SelUnit == 0 | SelUnit == 1 | SelUnit == 3)
				{
					// Unlike the squadron and task-force checks, this flag is true when the unit
					// is to be kept.
					isPackage = SelOwner == -1 || PackageTable[PackageNr].owner == SelOwner | PackageTable[PackageNr].owner == ownerFriend;
				}
				else
				{
					isPackage = false;
				}
				if (isPackage)
				{
					int Nr = PackageTable[PackageNr].entityType - 100;
					if (Nr <= 0 | Nr >= classTableEntries.Length)
					{
						error = true;
						//get a bigger array
						Array.Resize(ref errors, errors.Length + 1);
						errors[errors.Length - 1].UnitNr = i;
						errors[errors.Length - 1].ErrorMsg = "Package Unit: " + Conversions.ToString(i) + " CT: " + Conversions.ToString(Nr);
					}
					else
					{
						string uDomain = L.DomainToString(classTableEntries[Nr].vuClassData.classInfo_[0]);
						string uClassType = L.ClassToString(classTableEntries[Nr].vuClassData.classInfo_[1]);

						string uType = L.TypeToString(classTableEntries[Nr].vuClassData.classInfo_[0], classTableEntries[Nr].vuClassData.classInfo_[1], classTableEntries[Nr].vuClassData.classInfo_[2]);
						int uClass = classTableEntries[Nr].vuClassData.classInfo_[3];
						int importantFlightNr = GetImportantFlight(PackageNr);
						string uMission;
						// Bounds-checks the lead flight index because GetImportantFlight can
						// return -1 or an index past FlightTable.
						if (!(importantFlightNr == -1) & FlightTable.Length != 0 & importantFlightNr < FlightTable.Length)
						{
							uMission = GetMissionName(FlightTable[importantFlightNr].mission);
						}
						else
						{
							uMission = "";
						}
						uType = uType + " - " + uMission;
						int packageNr = GetPackageNr(PackageTable[PackageNr].id);


						string uName = "Package";
						bool includeType = true;
						if (typeNum != 0)
						{
							includeType = !Conversions.ToBoolean(Operators.NotObject(Operators.CompareObjectEqual(uName, unitTypeName, false)));
						}
						if (includeType)
						{
							// Before minor version 33 the campaign id serves as the package
							// number; from 33 on, name_id is used.
							if (Conversions.ToDouble(MinorPart) < 33)
							{
								// Indexes with packageNr, looked up again by id, not PackageNr;
								// GetPackageNr returning -1 here would throw.
								uName = uName + " - " + Conversions.ToString((int)PackageTable[packageNr].campId);
							}
							else
							{
								uName = uName + " - " + Conversions.ToString((int)PackageTable[packageNr].name_id);
							}
							uName = uName.Replace('\0', ' ');
							uName = Strings.Trim(uName);
							// Some package names come out as the literal "Null" after trimming, so
							// the name falls back to name_id.
							if (Operators.CompareString(uName, "Null", false) == 0)
							{
								uName = "Package " + Conversions.ToString((int)PackageTable[PackageNr].name_id);
							}

							string uDepart = "";
							string uInfo = GetOwner(PackageTable[PackageNr].owner) + " (" + Conversions.ToString(PackageTable[PackageNr].owner) + ")";
							string uHome = "";
							string uBaseFlags = BaseFlagToString(PackageTable[PackageNr].baseFlags);
							string uUnitFlags = Conversions.ToString(PackageTable[PackageNr].unit_flags);
							string uReinforce = Conversions.ToString((int)PackageTable[PackageNr].reinforcement);

							var uRAWType = uName;
							myUnits.Add(new MyUnit(clsCoordinates, 
								f, 
								_ownX, 
								_ownY, 
								i, 
								uName, 
								uRAWType, 
								uType, 
								"", 
								uInfo, 
								uHome, 
								Conversions.ToString(PackageTable[PackageNr].elements) + " Flights", 
								uDepart, 
								Conversions.ToString(PackageTable[PackageNr].id.num_) + "/" + Conversions.ToString(PackageTable[PackageNr].id.creator_), 
								PackageTable[PackageNr].campId, "", "", "", "", uBaseFlags, uUnitFlags, "", PackageTable[PackageNr].x, PackageTable[PackageNr].dest_x, PackageTable[PackageNr].y, PackageTable[PackageNr].dest_y, "", 0, uReinforce, "", "", null, null, new UnitColor(unitColor), -999, 0, -1, "", -1));
						}
					}
				}
				else
				{
					//=========== FLIGHT ==========
					int FlightNr = GetFlightNr(UnitTable[i].id);
					if (!(FlightNr == -1))
					{
						int Nr = FlightTable[FlightNr].entityType - 100;
						// On a bad class index, continue skips the battalion and task-force checks
						// for this entry as well.
						if (Nr <= 0 | Nr >= classTableEntries.Length)
						{
							error = true;
							//get a larger array
							Array.Resize(ref errors, errors.Length + 1);
							errors[errors.Length - 1].UnitNr = i;
							errors[errors.Length - 1].ErrorMsg = "FLT Unit: " + Conversions.ToString(i) + " CT: " + Conversions.ToString(Nr);
							continue;
						}
						string uDomain = L.DomainToString(classTableEntries[Nr].vuClassData.classInfo_[0]);
						string uClassType = L.ClassToString(classTableEntries[Nr].vuClassData.classInfo_[1]);
						string uType = L.TypeToString(classTableEntries[Nr].vuClassData.classInfo_[0], classTableEntries[Nr].vuClassData.classInfo_[1], classTableEntries[Nr].vuClassData.classInfo_[2]);
						int uClass = classTableEntries[Nr].vuClassData.classInfo_[3];
						int uDatatype = classTableEntries[Nr].dataType;

						string uHome = "";
						string SquadID = "";
						string uName = L.FixName(new string(UnitDataEntries[uDatatype].Name));
						bool includeType = true;
						if (typeNum != 0)
						{
							includeType = !Conversions.ToBoolean(Operators.NotObject(Operators.CompareObjectEqual(uName, unitTypeName, false)));
						}
						if (includeType)
						{
							string urvName = GetUnitVehName(uDatatype);

							uName = urvName + " - " + uName;

							string uMission = GetMissionName(FlightTable[FlightNr].mission);
							int packageId = GetPackageNr(FlightTable[FlightNr].package);
							string uGroup;
							if (packageId == -1)
							{
								uGroup = "Package: UNKNOWN";
							}
							else if (Conversions.ToDouble(MinorPart) < 33)
							{
								uGroup = "Package: " + Conversions.ToString((int)PackageTable[packageId].campId);
							}
							else
							{
								uGroup = "Package: " + Conversions.ToString((int)PackageTable[packageId].name_id);
							}

							string uDepart;
							// A flight with no waypoints has no departure time, so it is left
							// blank instead of reading waypoints[0].
							if (FlightTable[FlightNr].numWaypoints > 0)
							{
								uDepart = L.GetTimeDay(FlightTable[FlightNr].waypoints[0].Depart);
							}
							else
							{
								uDepart = "";
							}


							string UCallsign = "";
							int nr_ = GetSquadNr(FlightTable[FlightNr].squadron);
		
							if (nr_ != -1)
							{
								int num = SquadronTable[nr_].name_id;
								SquadID = Conversions.ToString(num) + L.GetNumExt(num);
								if (SquadronTable[nr_].airbase_id.num_ == 0)
								{
									uHome = GetOffMapAbName(SquadronTable[nr_].dest_x, SquadronTable[nr_].dest_y) + " (Offmap)";
								}
								else
								{
									uHome = GetAirbaseName(SquadronTable[nr_].airbase_id);
								}

								int IndexNr = GetSquadNrinInfoTable(SquadronTable[nr_].id);
							}

							string uBaseFlags = BaseFlagToString(FlightTable[FlightNr].baseFlags);
							string uUnitFlags = Conversions.ToString(FlightTable[FlightNr].unit_flags);
							string uReinforce = Conversions.ToString((int)FlightTable[FlightNr].reinforcement);

							// callsign_id past CallsignTable gives "Unknown n" instead of an index
							// error.
							if (CallsignTable.Length > FlightTable[FlightNr].callsign_id)
							{
								UCallsign = CallsignTable[FlightTable[FlightNr].callsign_id].Name + " " + Conversions.ToString(FlightTable[FlightNr].callsign_num);
							}
							else
							{
								UCallsign = "Unknown " + Conversions.ToString(FlightTable[FlightNr].callsign_num);
							}

							string amisc = "";
							string domap = "";

							// Recomputed with the same owner value, so the colour matches the one
							// computed at the top of the loop.
							unitTableOwner = GetTeamNr(UnitTable[i].owner);
							unitColor = unitTableOwner >= 0 & unitTableOwner < TeamTable.Length ? TeamTable[unitTableOwner].teamColor : 0;

							short yy = UnitDataEntries[uDatatype].IconIndex;
							// Bitmap chosen by icon index, side colour and heading for display on
							// the map.
							System.Drawing.Bitmap bm = GetPlaneIcon(yy, unitColor, FlightTable[FlightNr].last_direction);

							string extUnitCount = "";
							string extHavoc = "";

							myUnits.Add(new MyUnit(clsCoordinates, 
								f, 
								_ownX, 
								_ownY, 
								i, 
								uName, 
								urvName, 
								uType + " - " + uMission, 
								UCallsign, 
								uGroup, 
								uHome + " " + SquadID, 
								"" + this.GetNrOfAc(FlightNr) + " Aircraft", 
								uDepart, 
								FlightTable[FlightNr].id.num_ + "/" + FlightTable[FlightNr].id.creator_, 
								FlightTable[FlightNr].campId, 
								extUnitCount, 
								extHavoc, 
								amisc, 
								domap, 
								uBaseFlags, 
								uUnitFlags, 
								"", 
								FlightTable[FlightNr].x, 
								FlightTable[FlightNr].dest_x, 
								FlightTable[FlightNr].y, 
								FlightTable[FlightNr].dest_y, 
								"", 
								0, 
								uReinforce, 
								"", 
								"", 
								FlightTable[FlightNr],
								bm, 
								new UnitColor(unitColor), 
								Math.Abs((int)FlightTable[FlightNr].z), 
								FlightNr, 
								unitColor,
								"",
								-1 ));


							// Spaces are removed before comparing, so a table callsign such as
							// "Viper 1" matches a stored "Viper1", ignoring case. The last flight
							// that matches wins, and its entry becomes MyUnit for the briefing
							// step.
							if (CallSign.Equals(UCallsign.Replace(" ",""), StringComparison.OrdinalIgnoreCase))
							{
								SelFlightNr = FlightNr;
								TeamNr = unitTableOwner;
								m_NrOfAc = GetNrOfAc(SelFlightNr);
								MyUnit = myUnits[myUnits.Count-1];
							}

							int arrivalNumber = GetArrivalStpt(FlightNr);
							uint flightArrival;
							// Index 0 and out-of-range steerpoints give an arrival of 0. The value
							// is not used further in this method.
							if (arrivalNumber > 0 & arrivalNumber < FlightTable[FlightNr].waypoints.Length)
								flightArrival = FlightTable[FlightNr].waypoints[arrivalNumber].Arrive;
							else
								flightArrival = 0;
						}
					}

					//===================================
					// BATTALION
					//===================================
					int BattalionNr = GetBattalionNr(UnitTable[i].id);
					if (!(BattalionNr == -1))
					{
						int Nr = BattalionTable[BattalionNr].entityType - 100;
						// Only the upper bound is checked here. An entityType of 100 or below
						// gives a negative index and throws below.
						if (Nr >= classTableEntries.Length)
						{
							error = true;
							//get a larger array
							Array.Resize(ref errors, errors.Length + 1);
							errors[errors.Length - 1].UnitNr = i;
							errors[errors.Length - 1].ErrorMsg = "BAT Unit: " + Conversions.ToString(i) + " CT: " + Conversions.ToString(Nr);
							continue;
						}
						string uDomain = L.DomainToString(classTableEntries[Nr].vuClassData.classInfo_[0]);

						string uClassType = L.ClassToString(classTableEntries[Nr].vuClassData.classInfo_[1]);
						string uType = L.TypeToString(classTableEntries[Nr].vuClassData.classInfo_[0], classTableEntries[Nr].vuClassData.classInfo_[1], classTableEntries[Nr].vuClassData.classInfo_[2]);
						int uClass = classTableEntries[Nr].vuClassData.classInfo_[3];
						int uDatatype = classTableEntries[Nr].dataType;

						string uBaseName = L.FixName(new string(UnitDataEntries[uDatatype].Name));
						F4Structs.UnitClassDataType[] units = UnitDataEntries;
						bool includeType = true;
						if (typeNum != 0)
						{
							includeType = !Conversions.ToBoolean(Operators.NotObject(Operators.CompareObjectEqual(uBaseName, unitTypeName, false)));
						}
						if (includeType)
						{
							string urvName = GetBatVehName(Nr);

							string uName = urvName + " - " + uBaseName;

							int num = BattalionTable[BattalionNr].name_id;
							string ULongID = Conversions.ToString(num) + L.GetNumExt(num);
							string uDepart;
							if (BattalionTable[BattalionNr].numWaypoints > 0)
							{
								uDepart = L.GetTimeDay(BattalionTable[BattalionNr].waypoints[0].Depart);
							}
							else
							{
								uDepart = L.GetTimeDay(BattalionTable[BattalionNr].last_move);
							}
							// The brigade index is carried through a string and converted back; -1
							// means no parent brigade, and then the brigade label is left empty.
							string uCallsignNr = Conversions.ToString(GetBrigadeNr(BattalionTable[BattalionNr].parent_id));
							string BriLongID;
							if (!(Conversions.ToDouble(uCallsignNr) == -1))
							{
								string num11 = Conversions.ToString((int)BrigadeTable[Conversions.ToInteger(uCallsignNr)].name_id);
								string num12 = Conversions.ToString(GetUnitNrinUnitTable(BrigadeTable[Conversions.ToInteger(uCallsignNr)].id));
								BriLongID = num11 + L.GetNumExt(Conversions.ToInteger(num11)) + " Brigade (Nr " + num12 + ")";
							}
							else
							{
								BriLongID = "";
							}

							string uInfo = GetOwner(BattalionTable[BattalionNr].owner) + " (" + Conversions.ToString(BattalionTable[BattalionNr].owner) + ")";
							string orders = "";
							if (!UnitIsActive(BattalionTable[BattalionNr].unit_flags))
							{
								orders = "Yes";
							}
							string noPlan = "";
							if (IsUnitNoPlan(BattalionTable[BattalionNr].unit_flags))
							{
								noPlan = "Yes";
							}
							int nrOfBatVeh = GetNrOfBatVeh(BattalionNr);

							// The running total over all battalions is not returned from this
							// method.
							totalBatVehicles += nrOfBatVeh;

							string uBaseFlags = BaseFlagToString(BattalionTable[BattalionNr].baseFlags);
							string uUnitFlags = Conversions.ToString(BattalionTable[BattalionNr].unit_flags);

							string aircraftObjective = GetObjTName(BattalionTable[BattalionNr].aobj);
							string uReinforce = Conversions.ToString((int)BattalionTable[BattalionNr].reinforcement);
							string uOrders = L.OrdersString(BattalionTable[BattalionNr].orders);
							string uDivision = GetDivisionName(BattalionTable[BattalionNr].division);
							// Altitude is stored as a positive value; z appears to grow more
							// negative with height.
							batAltitude = Math.Abs((int)BattalionTable[BattalionNr].z);


							myUnits.Add(new MyUnit(clsCoordinates, 
								f, 
								_ownX, 
								_ownY, 
								i, 
								uName, 
								urvName, 
								uType, 
								ULongID, 
								uInfo, 
								BriLongID, 
								nrOfBatVeh + " Vehicles", 
								uDepart, 
								BattalionTable[BattalionNr].id.num_ + "/" + BattalionTable[BattalionNr].id.creator_, 
								BattalionTable[BattalionNr].campId, 
								"", 
								"", 
								orders, 
								noPlan, 
								uBaseFlags, 
								uUnitFlags, 
								BattalionTable[BattalionNr].aobj.num_ + " " + aircraftObjective, 
								BattalionTable[BattalionNr].x, 
								BattalionTable[BattalionNr].dest_x, 
								BattalionTable[BattalionNr].y, 
								BattalionTable[BattalionNr].dest_y, 
								BattalionTable[BattalionNr].supply.ToString(), 
								0, 
								uReinforce, 
								uOrders, uDivision, null, null, new UnitColor(unitColor), batAltitude, 0, -1, uBaseName, nrOfBatVeh));
						}
					}

					//Marine forces
					int TaskForceNr = GetTaskForceNr(UnitTable[i].id);
					bool skipTaskForce;
					// Task forces are reached for category 0 and for 9 or 10, which are the same
					// category after the remap above.
					if (TaskForceNr != -1 && SelUnit == 0 | SelUnit == 9 | SelUnit == 10)
					{
						skipTaskForce = SelOwner != -1 && !(TaskForceTable[TaskForceNr].owner == SelOwner | TaskForceTable[TaskForceNr].owner == ownerFriend);
					}
					else
					{
						skipTaskForce = true;
					}

					if (!skipTaskForce)
					{
						int Nr = TaskForceTable[TaskForceNr].entityType - 100;
						// Only the upper bound is checked, as for battalions.
						if (Nr >= classTableEntries.Length)
						{
							error = true;
							//get a larger array
							Array.Resize(ref errors, errors.Length + 1);
							errors[errors.Length - 1].UnitNr = i;
							errors[errors.Length - 1].ErrorMsg = "TF Unit: " + Conversions.ToString(i) + " CT: " + Conversions.ToString(Nr);
						}
						else
						{
							string uDomain = L.DomainToString(classTableEntries[Nr].vuClassData.classInfo_[0]);
							string uClassType = L.ClassToString(classTableEntries[Nr].vuClassData.classInfo_[1]);
							string uType = L.TypeToString(classTableEntries[Nr].vuClassData.classInfo_[0], classTableEntries[Nr].vuClassData.classInfo_[1], classTableEntries[Nr].vuClassData.classInfo_[2]);
							int uClass = classTableEntries[Nr].vuClassData.classInfo_[3];
							int uDatatype = classTableEntries[Nr].dataType;

							string uName = L.FixName(new string(UnitDataEntries[uDatatype].Name));

							F4Structs.Falcon4EntityClassType entity = classTableEntries[Nr];
							F4Structs.UnitClassDataType uData = UnitDataEntries[uDatatype];
							bool includeType = true;
							if (typeNum != 0)
							{
								includeType = !Conversions.ToBoolean(Operators.NotObject(Operators.CompareObjectEqual(uName, unitTypeName, false)));
							}
							if (includeType)
							{
								string urvName = GetUnitVehName(uDatatype);

								uName = urvName + " - " + uName;

								// The carrier search finds a matching objective and stops, but
								// nothing from it is kept.
								if (Strings.InStr(Strings.LCase(uName), "carrier", CompareMethod.Binary) > 0)
								{
									int uvType1 = UnitDataEntries[uDatatype].VehicleType[0];
									if ((uvType1 >= 0) && (uvType1 < classTableEntries.Length))
									{
										int uvType2 = classTableEntries[uvType1].dataType;
										if ((uvType2 >= 0) && (uvType2 < VehicleDataEntries.Length))
										{
											int uvClassTableIndex = VehicleDataEntries[uvType2].HighAlt;

											for (int l = 0; l <= ObjectiveTable.Length - 1; l++)
											{
												if (ObjectiveTable[l].entityType == uvClassTableIndex + 100)
												{
													break;
												}
											}
										}
									}
								}

								int num = TaskForceTable[TaskForceNr].name_id;
								string UCallsign = Conversions.ToString(num) + L.GetNumExt(num);
								string uDepart;
								if (TaskForceTable[TaskForceNr].numWaypoints > 0)
								{
									uDepart = L.GetTimeDay(TaskForceTable[TaskForceNr].waypoints[0].Depart);
								}
								else
								{
									uDepart = "";
								}

								string uInfo = GetOwner(TaskForceTable[TaskForceNr].owner) + " (" + Conversions.ToString(TaskForceTable[TaskForceNr].owner) + ")";
								string amission;
								// A target id of 0 means the task force has no target, so no
								// objective name is looked up.
								if ((ulong)TaskForceTable[TaskForceNr].target_id.num_ != 0)
								{
									amission = GetObjName(TaskForceTable[TaskForceNr].target_id);
								}
								else
								{
									amission = "";
								}

								string orders = "";
								if (!UnitIsActive(TaskForceTable[TaskForceNr].unit_flags))
								{
									orders = "Yes";
								}

								string uNoPlan = "";
								if (IsUnitNoPlan(TaskForceTable[TaskForceNr].unit_flags))
								{
									uNoPlan = "Yes";
								}

								string uBaseFlags = BaseFlagToString(TaskForceTable[TaskForceNr].baseFlags);
								string uUnitFlags = Conversions.ToString(TaskForceTable[TaskForceNr].unit_flags);
								string uReinforce = Conversions.ToString((int)TaskForceTable[TaskForceNr].reinforcement);
								string uOrders = L.OrdersString(TaskForceTable[TaskForceNr].orders);

								myUnits.Add(new MyUnit(clsCoordinates, 
									f, 
									_ownX, 
									_ownY, 
									i, 
									uName, 
									urvName, 
									uType, 
									UCallsign, 
									uInfo, 
									amission, 
									GetNrOfShips(TaskForceNr) + " Ships", 
									uDepart, 
									TaskForceTable[TaskForceNr].id.num_ + "/" + TaskForceTable[TaskForceNr].id.creator_, 
									TaskForceTable[TaskForceNr].campId, 
									"", 
									"", 
									orders, 
									uNoPlan, 
									uBaseFlags, 
									uUnitFlags, 
									"", 
									TaskForceTable[TaskForceNr].x, 
									TaskForceTable[TaskForceNr].dest_x, 
									TaskForceTable[TaskForceNr].y, 
									TaskForceTable[TaskForceNr].dest_y, 
									TaskForceTable[TaskForceNr].supply.ToString(), 
									0, 
									uReinforce, 
									uOrders, 
									"", 
									null, 
									null, 
									new UnitColor(unitColor), 
									0, 
									0, 
									-1, 
									"", 
									-1));
							}
						}
					}
				}
			}

			// All class-table errors are gathered into one warning so the user is not prompted
			// once per unit.
			if (error)
			{
				string errorsShow = "";
				for (int i = 0; i <= errors.Length - 1; i++)
				{
					errorsShow = errorsShow + errors[i].ErrorMsg + "\r\n";
				}
                WpfMessageBox.Show("Error in FillAllUnits: " + "\r\n" + "Unit CT not found, CT larger than classtable!" + "\r\n" + errorsShow, "Warning", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Warning);
            }

			// Briefing generation needs the player's flight. When it was not found by callsign,
			// the user gets a log line and a sound instead.
			if (isGenBriefing)
			{
				if (MyUnit == null)
				{
					BridaVex.setup.Globals.vaProxy.WriteToLog("Warning: Could not find your flight in game db", "pink");
					PlayUiSound(UiSound.Notify);
				}
				else
				{
					// A briefing is regenerated only when none exists or it belongs to a different
					// campaign file than CamFile.
					if (BridaVex.setup.Globals.Briefing == null || BridaVex.setup.Globals.Briefing.Mission == null || BridaVex.setup.Globals.Briefing.Mission != CamFile)
						GenerateBriefings(MyUnit);
				}
			}

			return myUnits;
		}
    }
}
