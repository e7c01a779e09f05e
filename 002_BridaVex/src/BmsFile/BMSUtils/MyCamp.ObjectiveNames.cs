using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using BridaVex.Forms.WPF;

namespace BridaVex.BmsFile.BMSUtils
{
	public partial class MyCamp
	{
		public string GetObjTName(F4Structs.VU_ID ID)
		{
			
			string Temp = "";
			int intObjNr = GetObjNr(ID);
			int oNameId;
			int entryTyp;
			
			// Objective file version 106 and later carries each objective's own name, so that name
			// is used directly and the text-table lookup below is skipped.
			if (intObjFileVer >= 106 && intObjNr >= 0 & intObjNr < ObjectiveTable.Length) {
				Temp = L.FixName(new string(ObjectiveTable[intObjNr].CampName));
				return Temp;
			} 
			if (intObjNr != -1) {
				IsCarrierObjective(intObjNr);
				oNameId = ObjectiveTable[intObjNr].nameId;
			} else {
				oNameId = -1;
			}
			
			if (oNameId == -1) {
				if (intObjNr == -1) {
					int UnitNr = GetUnitNrinUnitTable(ID);
					if (UnitNr == -1) {
						return "Nowhere";
					}
					// Entity types in the unit table are offset by 100 from their class table
					// index; for example, entityType 345 gives class entry 245.
					entryTyp = UnitTable[UnitNr].entityType - 100;
					
					if (entryTyp < 0 | entryTyp >= classTableEntries.Length) {
						return "Nowhere";
					}
					int dataType = classTableEntries[entryTyp].dataType;
					int VtType = -1;
					if (dataType >= 0 & dataType < UnitDataEntries.Length) {
						VtType = UnitDataEntries[dataType].VehicleType[0];
					}
					
					if (VtType >= 0 & VtType < classTableEntries.Length) {
						int cDataType = classTableEntries[VtType].dataType;
						if (cDataType >= 0 & cDataType < VehicleDataEntries.Length) {
							int highAltId = VehicleDataEntries[cDataType].HighAlt;
							// HighAlt is used as a class table index. A value of 7 in
							// classInfo_[4] marks the unit as a carrier, and its name then comes
							// from GetCarrierType.
							if (highAltId >= 0 & highAltId < classTableEntries.Length && classTableEntries[highAltId].vuClassData.classInfo_[4] == 7) {
								return GetCarrierType(UnitNr);
							}
						}
					}
					if (intObjNr == -1) {
						return "Nowhere";
					}
				} else {
					oNameId = ObjectiveTable[intObjNr].nameId;
				}
			}
			
			// A nameId of 0 means the objective has no name of its own, so the name of its parent
			// objective is used. When there is no parent, the objective's id number is used
			// instead.
			if (oNameId == 0) {
				if (intObjNr == -1) {
					return "Nowhere";
				}
				
				int parentObjId = GetObjNr(ObjectiveTable[intObjNr].parent);
				if (parentObjId != -1) {
					if (ObjectiveTable[parentObjId].nameId < ObjectsText.Length) {
						Temp = ObjectsText[ObjectiveTable[parentObjId].nameId];
					} else {
						WpfMessageBox.Show("Could not find Objective name.\r\nObjective nr: " + intObjNr + "\r\nNameId is larger than text table.\r\nNameId: " + ObjectiveTable[parentObjId].nameId, "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Asterisk, 0, 0);
					}
				} else {
					Temp = ObjectiveTable[intObjNr].id.num_.ToString();
				}   
			} else if (oNameId >= 0 & oNameId < ObjectsText.Length) {
				Temp = ObjectsText[oNameId];
			} else {
				// A nameId outside the text table falls back to the number from the VU_ID that was
				// passed in.
				Temp = ID.num_.ToString();
			}
			
			return Temp;
		}
		
		public string GetObjTNameOld(F4Structs.VU_ID ID)
		{
			
			string Temp = "";
			bool AirbaseIsCarrier = false;
			int intObjNr = GetObjNr(ID);
			int oNameId;
			int UnitNr;
			int dataType;
			int VtType;
			int carIdx;
			int entryTyp;
			int parentObjId;
			
			
			if (intObjNr != -1) {
				AirbaseIsCarrier = IsCarrierObjective(intObjNr);
				oNameId = ObjectiveTable[intObjNr].nameId;
			} else {
				oNameId = -1;
			}
			
			if (oNameId == -1) {
				if (intObjNr == -1) {
					UnitNr = GetUnitNrinUnitTable(ID);
					if (UnitNr == -1) {
						return "Nowhere";
					}
					entryTyp = UnitTable[UnitNr].entityType - 100;
					
					if (entryTyp < 0 | entryTyp >= classTableEntries.Length) {
						return "Nowhere";
					}
					dataType = classTableEntries[entryTyp].dataType;
					VtType = 0;
					if (dataType > 0 & dataType < UnitDataEntries.Length) {
						VtType = UnitDataEntries[dataType].VehicleType[0];
					}
					
					if (VtType >= 0 & VtType < classTableEntries.Length) {
						carIdx = classTableEntries[VtType].dataType;
						if (carIdx >= 0 & carIdx < VehicleDataEntries.Length) {
							int highAltId = VehicleDataEntries[carIdx].HighAlt;
							if (classTableEntries[highAltId].vuClassData.classInfo_[4] == 7) {
								return GetCarrierType(UnitNr);
							}
						}
					}
					if (intObjNr == -1) {
						return "Nowhere";
					}
				} else {
					oNameId = ObjectiveTable[intObjNr].nameId;
				}
			}
			
			if (oNameId == 0) {
				if (intObjNr == -1) {
					return "Nowhere";
				}
				
				parentObjId = GetObjNr(ObjectiveTable[intObjNr].parent);
				if (parentObjId != -1) {
					if (ObjectiveTable[parentObjId].nameId < ObjectsText.Length) {
						Temp = ObjectsText[ObjectiveTable[parentObjId].nameId];
					} else {
						WpfMessageBox.Show("Could not find Objective name.\r\nObjective nr: " + intObjNr + "\r\nNameId is larger than text table.\r\nNameId: " + ObjectiveTable[parentObjId].nameId, "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Asterisk, 0, 0);
					}
				} else {
					Temp = ObjectiveTable[intObjNr].id.num_.ToString();
				}   
			} else if (oNameId >= 0 & oNameId < ObjectsText.Length) {
				Temp = ObjectsText[oNameId];
			} else {
				Temp = ID.num_.ToString();
			}
			
			// intObjNr is not checked for -1 here; only objectives found by GetObjNr reach this
			// line, because every path with intObjNr == -1 has already returned.
			entryTyp = ObjectiveTable[intObjNr].entityType - 100;
			string pOString;
			if (entryTyp <= 0) {
				pOString = "0";
			} else if (entryTyp > 0 & entryTyp < classTableEntries.Length - 1) {
				pOString = L.TypeToString(classTableEntries[entryTyp].vuClassData.classInfo_[0], classTableEntries[entryTyp].vuClassData.classInfo_[1], classTableEntries[entryTyp].vuClassData.classInfo_[2]);
			} else {
				pOString = "0";
			}   
			
			if (pOString == "0") {
				pOString = "";
			}
			
			// Each case adds the type word to the name unless the name already contains a word
			// that says the same thing, so "Osan Airbase" is not spoken as "Osan Airbase Airbase".
			// The checks are case-sensitive (CompareMethod.Binary), which is why some cases test
			// both "Strip" and "strip".
			switch (pOString) {
				case "Airbase":
					// Carrier objectives never get " Airbase" added, even when their name has none
					// of the listed words.
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Airbase", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "Airstrip", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "International", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "Carrier", Microsoft.VisualBasic.CompareMethod.Binary) > 0) && !AirbaseIsCarrier) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "AirStrip":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Strip", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "strip", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "Airfield", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "ArmyBase":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Camp", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "Base", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "base", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "Beach":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Range", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "Bridge":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Patrol", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "Border":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Border", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "Chemical":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Chemical", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString + " Plant";
					}
					break;
				case "City":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "City", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "Com Control":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Command", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "Depot":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Depot", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "Storage", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "Factory":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Factory", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "Mill", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "Plant", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "Works", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "Center", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "Co.", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "Company", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "Port":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Naval", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "PowerPlant":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Plant", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "Radar":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Station", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "Radio Tower":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Signal", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "Refinery":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "Refinery", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(Temp, "Co.", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				case "SAM Site":
					if (!(Microsoft.VisualBasic.Strings.InStr(Temp, "SAM", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
						Temp = Temp + " " + pOString;
					}
					break;
				// Any other type word is always added, including an empty one; an empty type word
				// leaves a trailing space on the name.
				default:
					Temp = Temp + " " + pOString;
					break;
			}
			return Temp;
		}
		
		//Is given taskforce a heli flight
		public bool IsTaskforceHeli(F4Structs.VU_ID ID)
		{
			bool TaskforceHeli = false;
			int tskNr = GetTaskForceNr(ID);
			if (tskNr >= 0 & tskNr < TaskForceTable.Length) {
				int entryTyp = TaskForceTable[tskNr].entityType - 100;
				if (entryTyp >= 0 & entryTyp < classTableEntries.Length) {
					int VehType = classTableEntries[entryTyp].vuClassData.classInfo_[3];
					// classInfo_[3] values 2, 4, 5 and 6 count as helicopter types; any other
					// value, or any index out of range, returns false.
					if ((VehType == 2) | (VehType == 4) | (VehType == 5) | (VehType == 6)) {
						TaskforceHeli = true;
					}
				}
			}
			return TaskforceHeli;
		}
		
		/// <summary>
		/// Off-map airbases are matched only by exact X and Y. If two entries share a position, the
		/// first one wins; with no match the result is "Nowhere".
		/// </summary>
		public string GetOffMapAbName(int X, int Y)
		{
			
			string Temp = "Nowhere";
			int loopTo = OffMapAbList.Length - 1;
			for (int i = 0; i <= loopTo; i++) {
				if (X == OffMapAbList[i].X & Y == OffMapAbList[i].Y) {
					Temp = OffMapAbList[i].Name;
					break;
				}
			}
			return Temp;
		}
		
		private bool IsUnitNoPlan(int Flags)
		{
			bool NoPlan = false;
			// Bit 16 of the unit flags marks a unit with no plan.
			if ((Flags & 16) != 0) {
				NoPlan = true;
			}
			return NoPlan;
		}

		private string BaseFlagToString(int bFlag)
		{
			// The result always starts with the numeric flag value. Bit 1 adds E and bit 4 adds J;
			// for example, 5 gives "5 E/J" and 4 gives "4 J".
			string Temp = bFlag.ToString();
			if ((bFlag & 1) == 1) {
				if ((bFlag & 4) == 4) {
					Temp = Temp + " E/J";
				} else {
					Temp = Temp + " E";
				}
			} else if ((bFlag & 4) == 4) {
				Temp = Temp + " J";
			}
			return Temp;
		}

		public bool UnitIsActive(int Flags)
		{
			// The unit counts as active while bit 131072 (bit 17) is clear.
			return (Flags & 131072) == 0;
		}
		
		public bool UnitSetByHq(int Flags)
		{
			// Returns true when bit 128 is clear.
			return (Flags & 128) == 0;
		}
		
		public string GetMissionName(int mNr)
		{
			
			string Temp;
			// Mission numbers may come as 0-based or as 300-based; both map to the same string, so
			// 12 and 312 give the same text. There is no upper bound check on StringText.
			if (mNr < 300) {
				Temp = StringText[(mNr + 300)];
			} else {
				Temp = StringText[mNr];
			}
			return Temp;
		}
		
		private int GetImportantFlight(int PackageNr)
		{
			int[] FltLst = new int[0];
			int importantFlight = 0;
			int NrLst = 0;
			int Importance = 0;
			int FlightImportance = 0;
			
			// An empty package sets -1, but NrLst stays 0, so the loop below does not run and 0 is
			// returned, not -1.
			if (PackageTable[PackageNr].element.Length > 0) {
				Array.Resize(ref FltLst, PackageTable[PackageNr].element.Length);
				int loopTo = PackageTable[PackageNr].element.Length - 1;
				for (int i = 0; i <= loopTo; i++) {
					FltLst[i] = GetFlightNr(PackageTable[PackageNr].element[i]);
				}
				NrLst = FltLst.Length;
			} else {
				importantFlight = -1;
			}
			if (NrLst == 1) {
				importantFlight = FltLst[0];
				return importantFlight;
			} else {
				Importance = 10;
				int loopTo1 = NrLst - 1;
				for (int i = 0; i <= loopTo1; i++) {
					// Entries of 0 or below are skipped, so flight 0 can never be chosen.
					if (FltLst[i] > 0) {
						FlightImportance = GetImportance(FlightTable[FltLst[i]].mission);
						// A lower value means a more important mission. The starting value of 10
						// is the worst rank, so a flight with importance 10 is never chosen. On a
						// tie, the earlier flight in the package is kept.
						if (FlightImportance < Importance) {
							Importance = FlightImportance;
							importantFlight = FltLst[i];
						}
					}
				}
				
				return importantFlight;
			}
			
		}
		
		private int GetImportance(int Mission)
		{
			
			int Importance;
			// The mission number is moved onto the 300-based scale used by GetMissionName, so 5
			// and 305 get the same rank.
			if (Mission < 300) {
				Mission = Mission + 300;
			}
			// The rank runs from 1 (most important) to 10. Missions 300 and 339, and any number
			// not listed, get 10.
			switch (Mission) {
				case 300:
				case 339:
					Importance = 10;
					break;
				case 301:
				case 302:
				case 314:
				case 315:
					Importance = 3;
					break;
				case 303:
				case 304:
				case 305:
				case 310:
					Importance = 7;
					break;
				case 306:
				case 307:
				case 319:
				case 326:
				case 327:
				case 328:
				case 329:
				case 330:
				case 331:
				case 332:
				case 334:
				case 338:
					Importance = 5;
					break;
				case 308:
				case 309:
				case 313:
				case 318:
				case 336:
				case 337:
				case 340:
					Importance = 1;
					break;
				case 311:
				case 312:
				case 320:
				case 321:
				case 322:
				case 323:
				case 324:
				case 325:
					Importance = 4;
					break;
				case 316:
				case 317:
					Importance = 2;
					break;
				case 333:
				case 335:
					Importance = 6;
					break;
				default:
					Importance = 10;
					break;
			}
			return Importance;
		}
		
		public int GetNrOfAc(int FltNr)
		{
			
			// plane_stats is read from slot 3 down to slot 1. The highest non-zero slot sets the
			// count, so a flight whose only non-zero slot is 2 counts as 3 aircraft. When slots 1
			// to 3 are all zero, the count is 1, whatever slot 0 holds.
			int NoOfAcInFlight;
			if (FlightTable[FltNr].plane_stats[3] != 0) {
				NoOfAcInFlight = 4;
				return NoOfAcInFlight;
			}
			
			if (FlightTable[FltNr].plane_stats[2] != 0) {
				NoOfAcInFlight = 3;
				return NoOfAcInFlight;
			}
			
			if (FlightTable[FltNr].plane_stats[1] != 0) {
				NoOfAcInFlight = 2;
				return NoOfAcInFlight;
			}
			
			NoOfAcInFlight = 1;
			return NoOfAcInFlight;
		}
		
		public List<string> GetFlightComm(int FltNr)
		{
			
			string fCmeopSign = "";
			string fUhf = "0";
			string fVhf = "0";
			
			// When callsign_id is past the callsign table, the callsign stays an empty string, and
			// GetFltComm is still called with it.
			if (FlightTable[FltNr].callsign_id < CallsignTable.Length) {
				fCmeopSign = string.Format("{0} {1}", CallsignTable[FlightTable[FltNr].callsign_id].Name, FlightTable[FltNr].callsign_num);
			} else {
				fUhf = "0";
				fVhf = "0";
			}
			
			int cFltNr = GetFltComm(fCmeopSign);
			// The result is always a pair of strings, UHF first and then VHF, and each one is "0"
			// when no radio entry is found.
			if (cFltNr != -1 & cFltNr < FltRadio.Length) {
				if (Versioned.IsNumeric(FltRadio[cFltNr].Uhf)) {
					// Numeric frequencies are stored in kHz and shown in MHz with three decimals;
					// for example, 251000 becomes "251.000". Values that are not numeric are
					// passed through as they are.
					float freqUhf = (float)(Conversions.ToDouble(FltRadio[cFltNr].Uhf) / 1000);
					fUhf = Strings.Format(freqUhf, "#.000");
				} else {
					fUhf = FltRadio[cFltNr].Uhf;
				}
				
				if (Versioned.IsNumeric(FltRadio[cFltNr].Vhf)) {
					float freqVhf = (float)(Conversions.ToDouble(FltRadio[cFltNr].Vhf) / 1000);
					fVhf = Strings.Format(freqVhf, "#.000");
					return new List<string> { fUhf, fVhf };
				} else {
					fVhf = FltRadio[cFltNr].Vhf;
				}
			}
			return new List<string> { fUhf, fVhf };
		}
	}
}
