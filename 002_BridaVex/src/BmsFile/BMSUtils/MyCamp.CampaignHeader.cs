using System;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BridaVex.BmsFile.BMSUtils;

public partial class MyCamp
{
	/// <summary>
	/// Empties every unit table and resets all counters together, since the readers append at index
	/// NR and the tables and counters must stay in step. PstNR and the campaign squadron list are
	/// reset here as well.
	/// </summary>
	public void ClearUnits()
	{
		Array.Resize(ref UnitTable, 0);
		Array.Resize(ref SquadronTable, 0);
		Array.Resize(ref FlightTable, 0);
		Array.Resize(ref PackageTable, 0);
		Array.Resize(ref BrigadeTable, 0);
		Array.Resize(ref BrigadeTable, 0);
		Array.Resize(ref BattalionTable, 0);
		Array.Resize(ref TaskForceTable, 0);
		Array.Clear(UnitTable, 0, UnitTable.Length);
		Array.Clear(SquadronTable, 0, SquadronTable.Length);
		Array.Clear(FlightTable, 0, FlightTable.Length);
		Array.Clear(PackageTable, 0, PackageTable.Length);
		Array.Clear(BrigadeTable, 0, BrigadeTable.Length);
		Array.Clear(BattalionTable, 0, BattalionTable.Length);
		Array.Clear(TaskForceTable, 0, TaskForceTable.Length);
		UnitNR = 0;
		FlightNR = 0;
		SquadNR = 0;
		PackageNR = 0;
		BrigadeNR = 0;
		BattalionNR = 0;
		TaskForceNR = 0;
		PstNR = 0;
		Array.Resize(ref CampaignTable[0].SquadInfo, 0);
		Array.Clear(CampaignTable[0].SquadInfo, 0, CampaignTable[0].SquadInfo.Length);
		CampaignTable[0].NumAvailableSquadrons = 0;
	}

	/// <summary>
	/// Parses the campaign header sequentially from offset 0; every field advances the cursor by
	/// its exact size, so adding, dropping or resizing one read shifts every later field. Strings
	/// are fixed-width byte runs decoded with the system default code page.
	/// </summary>
	private void ReadCampaign(byte[] uncompressedCampFile, int version)
	{
		int num = 0;
		CampaignTable[0].CurrentTime = BitConverter.ToUInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].StartTime = BitConverter.ToUInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].TimeLimit = BitConverter.ToUInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].TE_VictoryPoints = BitConverter.ToInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].TE_Type = BitConverter.ToInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].TE_number_teams = BitConverter.ToInt32(uncompressedCampFile, num);
		num += 4;
		// The aircraft, F-16 and point tables always hold exactly eight 32-bit entries, whatever
		// TE_number_teams says, so each takes 32 bytes.
		Array.Resize(ref CampaignTable[0].TE_number_aircraft, 8);
		int num2 = 0;
		while (true)
		{
			CampaignTable[0].TE_number_aircraft[num2] = BitConverter.ToInt32(uncompressedCampFile, num);
			num += 4;
			if (num2 == 7)
			{
				break;
			}
			num2++;
		}
		Array.Resize(ref CampaignTable[0].TE_number_f16s, 8);
		int num3 = 0;
		while (true)
		{
			CampaignTable[0].TE_number_f16s[num3] = BitConverter.ToInt32(uncompressedCampFile, num);
			num += 4;
			if (num3 == 7)
			{
				break;
			}
			num3++;
		}
		CampaignTable[0].TE_team = BitConverter.ToInt32(uncompressedCampFile, num);
		num += 4;
		Array.Resize(ref CampaignTable[0].TE_team_pts, 8);
		int num4 = 0;
		while (true)
		{
			CampaignTable[0].TE_team_pts[num4] = BitConverter.ToInt32(uncompressedCampFile, num);
			num += 4;
			if (num4 == 7)
			{
				break;
			}
			num4++;
		}
		CampaignTable[0].TE_flags = BitConverter.ToInt32(uncompressedCampFile, num);
		num += 4;
		// Each of the eight team records is 222 bytes: flag, color, a 20-byte name and a 200-byte
		// motto.
		Array.Resize(ref TeamBasicInfoTable, 8);
		int num5 = 0;
		while (true)
		{
			TeamBasicInfoTable[num5].teamFlag = Buffer.GetByte(uncompressedCampFile, num);
			num++;
			TeamBasicInfoTable[num5].teamColor = Buffer.GetByte(uncompressedCampFile, num);
			num++;
			TeamBasicInfoTable[num5].teamName = Strings.Trim(Encoding.Default.GetString(uncompressedCampFile, num, 20));
			num += 20;
			TeamBasicInfoTable[num5].teamMotto = Strings.Trim(new string(Encoding.Default.GetChars(uncompressedCampFile, num, 200)));
			num += 200;
			if (num5 != 7)
			{
				num5++;
				continue;
			}
			break;
		}
		CampaignTable[0].LastMajorEvent = BitConverter.ToUInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].LastResupply = BitConverter.ToUInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].LastRepair = BitConverter.ToUInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].LastReinforcement = BitConverter.ToUInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].TimeStamp = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		CampaignTable[0].Group = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		CampaignTable[0].GroundRatio = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		CampaignTable[0].AirRatio = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		CampaignTable[0].AirDefenseRatio = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		CampaignTable[0].NavalRatio = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		CampaignTable[0].Brief = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		CampaignTable[0].TheaterSizeX = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		CampaignTable[0].TheaterSizeY = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		CampaignTable[0].CurrentDay = Buffer.GetByte(uncompressedCampFile, num);
		num++;
		CampaignTable[0].ActiveTeam = Buffer.GetByte(uncompressedCampFile, num);
		num++;
		CampaignTable[0].DayZero = Buffer.GetByte(uncompressedCampFile, num);
		num++;
		CampaignTable[0].EndgameResult = Buffer.GetByte(uncompressedCampFile, num);
		num++;
		CampaignTable[0].Situation = Buffer.GetByte(uncompressedCampFile, num);
		num++;
		CampaignTable[0].EnemyAirExp = Buffer.GetByte(uncompressedCampFile, num);
		num++;
		CampaignTable[0].EnemyADExp = Buffer.GetByte(uncompressedCampFile, num);
		num++;
		CampaignTable[0].BullseyeName = Buffer.GetByte(uncompressedCampFile, num);
		num++;
		CampaignTable[0].BullseyeX = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		CampaignTable[0].BullseyeY = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		CampaignTable[0].TheaterName = L.FixName(new string(Encoding.Default.GetChars(uncompressedCampFile, num, 40)));
		// CurTheater is set from the fixed name before CorrectTeamName runs, which depends on
		// TheaterName at the end of this method.
		CurTheater = CampaignTable[0].TheaterName;
		num += 40;
		CampaignTable[0].Scenario = L.FixName(new string(Encoding.Default.GetChars(uncompressedCampFile, num, 40)));
		num += 40;
		CampaignTable[0].SaveFile = L.FixName(Encoding.Default.GetString(uncompressedCampFile, num, 40));
		num += 40;
		CampaignTable[0].UIName = L.FixName(new string(Encoding.Default.GetChars(uncompressedCampFile, num, 40)));
		num += 40;
		CampaignTable[0].PlayerSquadronID.num_ = BitConverter.ToUInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].PlayerSquadronID.creator_ = BitConverter.ToUInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].NumRecentEventEntries = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		// A negative count from the file would make this resize throw, and a zero count leaves an
		// empty array so the loop below is skipped.
		Array.Resize(ref CampaignTable[0].RecentEventEntries, CampaignTable[0].NumRecentEventEntries);
		if (CampaignTable[0].NumRecentEventEntries > 0)
		{
			int numRecentEventEntries = (int)CampaignTable[0].NumRecentEventEntries;
			for (int i = 0; i <= numRecentEventEntries - 1; i++)
			{
				object obj = default(F4Structs.EventNode);
				// The event node is boxed into an object so the late-bound setters write into the
				// boxed copy; setting fields on an unboxed struct local would change a copy that
				// is then discarded.
				NewLateBinding.LateSet(obj, null, "x", new object[1] { BitConverter.ToInt16(uncompressedCampFile, num) }, null, null);
				num += 2;
				NewLateBinding.LateSet(obj, null, "y", new object[1] { BitConverter.ToInt16(uncompressedCampFile, num) }, null, null);
				num += 2;
				NewLateBinding.LateSet(obj, null, "time", new object[1] { BitConverter.ToUInt32(uncompressedCampFile, num) }, null, null);
				num += 4;
				NewLateBinding.LateSet(obj, null, "flags", new object[1] { Buffer.GetByte(uncompressedCampFile, num) }, null, null);
				num++;
				NewLateBinding.LateSet(obj, null, "Team", new object[1] { Buffer.GetByte(uncompressedCampFile, num) }, null, null);
				num++;
				// Skips two bytes after Team without storing them, so the following 32-bit fields
				// start four bytes after the flags byte.
				num += 2;
				NewLateBinding.LateSet(obj, null, "EventTextSkip", new object[1] { BitConverter.ToInt32(uncompressedCampFile, num) }, null, null);
				num += 4;
				NewLateBinding.LateSet(obj, null, "UiEventNode", new object[1] { BitConverter.ToInt32(uncompressedCampFile, num) }, null, null);
				num += 4;
				NewLateBinding.LateSet(obj, null, "eventTextSize", new object[1] { BitConverter.ToUInt16(uncompressedCampFile, num) }, null, null);
				num += 2;
				// The text length comes from the eventTextSize just read, so the record is
				// variable length: a node with eventTextSize 12 takes 2+2+4+1+1+2+4+4+2+12 = 34
				// bytes.
				NewLateBinding.LateSet(obj, null, "eventText", new object[1] { Encoding.Default.GetString(uncompressedCampFile, num, Conversions.ToInteger(NewLateBinding.LateGet(obj, null, "eventTextSize", new object[0], null, null, null))) }, null, null);
				// Advances past the text by that same size; the next node starts right after it.
				num = Conversions.ToInteger(Operators.AddObject(num, NewLateBinding.LateGet(obj, null, "eventTextSize", new object[0], null, null, null)));
				CampaignTable[0].RecentEventEntries[i] = Conversions.ToGenericParameter<F4Structs.EventNode>(obj);
			}
		}
		CampaignTable[0].NumPriorityEventEntries = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		Array.Resize(ref CampaignTable[0].PriorityEventEntries, CampaignTable[0].NumPriorityEventEntries);
		if (CampaignTable[0].NumPriorityEventEntries > 0)
		{
			int numPriorityEventEntries = (int)CampaignTable[0].NumPriorityEventEntries;
			for (int m = 0; m <= numPriorityEventEntries - 1; m++)
			{
				object obj2 = default(F4Structs.EventNode);
				NewLateBinding.LateSet(obj2, null, "x", new object[1] { BitConverter.ToInt16(uncompressedCampFile, num) }, null, null);
				num += 2;
				NewLateBinding.LateSet(obj2, null, "y", new object[1] { BitConverter.ToInt16(uncompressedCampFile, num) }, null, null);
				num += 2;
				NewLateBinding.LateSet(obj2, null, "time", new object[1] { BitConverter.ToUInt32(uncompressedCampFile, num) }, null, null);
				num += 4;
				NewLateBinding.LateSet(obj2, null, "flags", new object[1] { Buffer.GetByte(uncompressedCampFile, num) }, null, null);
				num++;
				NewLateBinding.LateSet(obj2, null, "Team", new object[1] { Buffer.GetByte(uncompressedCampFile, num) }, null, null);
				num++;
				// Priority events share the recent-event layout, but the two 32-bit fields after
				// the two skipped bytes are skipped here rather than stored.
				num += 2;
				num += 4;
				num += 4;
				NewLateBinding.LateSet(obj2, null, "eventTextSize", new object[1] { BitConverter.ToUInt16(uncompressedCampFile, num) }, null, null);
				num += 2;
				NewLateBinding.LateSet(obj2, null, "eventText", new object[1] { Encoding.Default.GetString(uncompressedCampFile, num, Conversions.ToInteger(NewLateBinding.LateGet(obj2, null, "eventTextSize", new object[0], null, null, null))) }, null, null);
				num = Conversions.ToInteger(Operators.AddObject(num, NewLateBinding.LateGet(obj2, null, "eventTextSize", new object[0], null, null, null)));
				CampaignTable[0].PriorityEventEntries[m] = Conversions.ToGenericParameter<F4Structs.EventNode>(obj2);
			}
		}
		CampaignTable[0].CampMapSize = BitConverter.ToUInt16(uncompressedCampFile, num);
		num += 2;
		// The map is a raw byte run whose length is the unsigned 16-bit count just read, so it can
		// hold up to 65535 bytes.
		Array.Resize(ref CampaignTable[0].CampMap, CampaignTable[0].CampMapSize);
		int num6 = CampaignTable[0].CampMapSize - 1;
		for (int n = 0; n <= num6; n++)
		{
			CampaignTable[0].CampMap[n] = Buffer.GetByte(uncompressedCampFile, num);
			num++;
		}
		CampaignTable[0].LastIndexNum = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		CampaignTable[0].NumAvailableSquadrons = BitConverter.ToInt16(uncompressedCampFile, num);
		num += 2;
		Array.Resize(ref CampaignTable[0].SquadInfo, CampaignTable[0].NumAvailableSquadrons);
		int numAvailableSquadrons = CampaignTable[0].NumAvailableSquadrons;
		for (int num7 = 0; num7 <= numAvailableSquadrons - 1; num7++)
		{
			CampaignTable[0].SquadInfo[num7].X = BitConverter.ToSingle(uncompressedCampFile, num);
			num += 4;
			CampaignTable[0].SquadInfo[num7].Y = BitConverter.ToSingle(uncompressedCampFile, num);
			num += 4;
			CampaignTable[0].SquadInfo[num7].id.num_ = BitConverter.ToUInt32(uncompressedCampFile, num);
			num += 4;
			CampaignTable[0].SquadInfo[num7].id.creator_ = BitConverter.ToUInt32(uncompressedCampFile, num);
			num += 4;
			CampaignTable[0].SquadInfo[num7].descriptionIndex = BitConverter.ToInt16(uncompressedCampFile, num);
			num += 2;
			CampaignTable[0].SquadInfo[num7].nameId = BitConverter.ToInt16(uncompressedCampFile, num);
			num += 2;
			CampaignTable[0].SquadInfo[num7].airbaseIcon = BitConverter.ToInt16(uncompressedCampFile, num);
			num += 2;
			CampaignTable[0].SquadInfo[num7].squadronPath = BitConverter.ToInt16(uncompressedCampFile, num);
			num += 2;
			CampaignTable[0].SquadInfo[num7].specialty = Buffer.GetByte(uncompressedCampFile, num);
			num++;
			CampaignTable[0].SquadInfo[num7].currentStrength = Buffer.GetByte(uncompressedCampFile, num);
			num++;
			CampaignTable[0].SquadInfo[num7].country = Buffer.GetByte(uncompressedCampFile, num);
			num++;
			// From version 102 each squadron record carries an 80-byte airbase name plus flags,
			// campId, texSet and an 80-byte squadron name; older records have a 40-byte airbase
			// name and no squadron name. The record is 33 bytes of common fields plus 173 bytes
			// from version 102 on, or plus 41 bytes before it.
			if (version >= 102)
			{
				// The resize is replaced by the array returned from ToCharArrayRankOne, so the
				// final length follows the trimmed name, not 80.
				Array.Resize(ref CampaignTable[0].SquadInfo[num7].airbaseName, 80);
				CampaignTable[0].SquadInfo[num7].airbaseName = Conversions.ToCharArrayRankOne(L.FixName(Encoding.Default.GetString(uncompressedCampFile, num, 80)));
				num += 80;
				CampaignTable[0].SquadInfo[num7].padding = Buffer.GetByte(uncompressedCampFile, num);
				num++;
				CampaignTable[0].SquadInfo[num7].flags = BitConverter.ToInt32(uncompressedCampFile, num);
				num += 4;
				CampaignTable[0].SquadInfo[num7].campId = BitConverter.ToInt16(uncompressedCampFile, num);
				num += 2;
				CampaignTable[0].SquadInfo[num7].texSet = BitConverter.ToInt16(uncompressedCampFile, num);
				num += 2;
				Array.Resize(ref CampaignTable[0].SquadInfo[num7].squadronName, 80);
				CampaignTable[0].SquadInfo[num7].squadronName = Conversions.ToCharArrayRankOne(L.FixName(Encoding.Default.GetString(uncompressedCampFile, num, 80)));
				num += 80;
			}
			else
			{
				Array.Resize(ref CampaignTable[0].SquadInfo[num7].airbaseName, 40);
				CampaignTable[0].SquadInfo[num7].airbaseName = Conversions.ToCharArrayRankOne(L.FixName(Encoding.Default.GetString(uncompressedCampFile, num, 40)));
				num += 40;
				CampaignTable[0].SquadInfo[num7].squadronName = Conversions.ToCharArrayRankOne("");
				// In old records the padding byte follows the 40-byte name, whereas in newer ones
				// it sits between the name and flags.
				CampaignTable[0].SquadInfo[num7].padding = Buffer.GetByte(uncompressedCampFile, num);
				num++;
			}
		}
		CampaignTable[0].Tempo = Buffer.GetByte(uncompressedCampFile, num);
		num++;
		CampaignTable[0].CreatorIP = BitConverter.ToUInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].CreationTime = BitConverter.ToUInt32(uncompressedCampFile, num);
		num += 4;
		CampaignTable[0].CreationRand = BitConverter.ToUInt32(uncompressedCampFile, num);
		num += 4;
		// Runs last because it needs both TheaterName and the team table read above.
		CorrectTeamName();
	}

	/// <summary>
	/// For the Israel theater only, renames teams whose name is "ATO", or exactly "ATO l" ignoring
	/// case, to "Israel"; the first test trims, the second does not.
	/// </summary>
	private void CorrectTeamName()
	{
		if (string.Equals(CampaignTable[0].TheaterName, "Israel", StringComparison.OrdinalIgnoreCase))
		{
			int num = TeamBasicInfoTable.Length - 1;
			for (int num2 = 0; num2 <= num; num2++)
			{
				if (string.Equals(TeamBasicInfoTable[num2].teamName.Trim(), "ATO", StringComparison.OrdinalIgnoreCase) | string.Equals(TeamBasicInfoTable[num2].teamName, "ATO l", StringComparison.OrdinalIgnoreCase))
				{
					TeamBasicInfoTable[num2].teamName = "Israel";
				}
			}
		}
	}

	/// <summary>
	/// Same renaming against TeamTable, with a case-sensitive theater comparison.
	/// </summary>
	private void CorrectTeaName()
	{
		if (Operators.CompareString(CampaignTable[0].TheaterName, "Israel", false) == 0)
		{
			int num = TeamTable.Length - 1;
			for (int num2 = 0; num2 <= num; num2++)
			{
				if (Operators.CompareString(Strings.Trim(TeamTable[num2].name), "ATO", false) == 0 | Conversions.ToBoolean(Strings.Trim(Conversions.ToString(Operators.CompareString(TeamTable[num2].name, "ATO l", false) == 0))))
				{
					TeamTable[num2].name = "Israel";
				}
			}
		}
	}

	/// <summary>
	/// Appends every event from the file to EventsTable starting at EvtNR, so calling it twice
	/// without clearing leaves duplicates; a null result adds nothing.
	/// </summary>
	private void ReadEvt(byte[] contents, int version)
	{
		F4Structs.CampEvent[] array = (F4Structs.CampEvent[])NewLateBinding.LateGet(new EvtFile(contents, version), null, "campEvents", new object[0], null, null, null);
		if (array != null)
		{
			foreach (F4Structs.CampEvent campEvent in array)
			{
				// Grows the table by one per item, so loading n events costs n resizes and copies.
				Array.Resize(ref EventsTable, EvtNR + 1);
				EventsTable[EvtNR] = campEvent;
				EvtNR++;
			}
		}
	}

	/// <summary>
	/// Sets TeamMask from the file and appends primary objectives at PolNR; numTeams is not read.
	/// </summary>
	private void ReadPolitical(byte[] contents, int version, int numTeams)
	{
		object obj = new PolFile(contents, version);
		TeamMask = Conversions.ToByte(NewLateBinding.LateGet(obj, null, "teammask", new object[0], null, null, null));
		F4Structs.PrimaryObjective[] array = (F4Structs.PrimaryObjective[])NewLateBinding.LateGet(obj, null, "primaryObjectives", new object[0], null, null, null);
		if (array != null)
		{
			foreach (F4Structs.PrimaryObjective primaryObjective in array)
			{
				Array.Resize(ref PoliticalTable, PolNR + 1);
				PoliticalTable[PolNR] = primaryObjective;
				PolNR++;
			}
		}
	}

	/// <summary>
	/// Appends persistent objects at PstNR; ClearUnits resets PstNR but does not resize
	/// PersistantTable.
	/// </summary>
	private void ReadPst(byte[] contents, int version)
	{
		F4Structs.PersistantObject[] array = (F4Structs.PersistantObject[])NewLateBinding.LateGet(new PstFile(contents, version), null, "persistantObjects", new object[0], null, null, null);
		if (array != null)
		{
			foreach (F4Structs.PersistantObject persistantObject in array)
			{
				Array.Resize(ref PersistantTable, PstNR + 1);
				PersistantTable[PstNR] = persistantObject;
				PstNR++;
			}
		}
	}

	/// <summary>
	/// Returns the index of the first squadron whose num_ and creator_ both match, or -1 when none
	/// does or the list is empty.
	/// </summary>
	public int GetSquadNrinInfoTable(F4Structs.VU_ID Id)
	{
		int result = -1;
		int num = CampaignTable[0].SquadInfo.Length - 1;
		for (int num2 = 0; num2 <= num; num2++)
		{
			if (CampaignTable[0].SquadInfo[num2].id.num_ == Id.num_ && CampaignTable[0].SquadInfo[num2].id.creator_ == Id.creator_)
			{
				return num2;
			}
		}
		return result;
	}

	/// <summary>
	/// Rebuilds the list from scratch with copies, so later edits to ObjectiveTable are not
	/// reflected in it. Class entries are indexed by entityType minus 100, and out-of-range types
	/// are skipped; for example, entityType 150 uses class entry 50.
	/// </summary>
	private void RebuildPowerStationList()
	{
		Array.Resize(ref PowerStationList, 0);
		int num = ObjectiveTable.Length - 1;
		for (int num2 = 0; num2 <= num; num2++)
		{
			int num3 = ObjectiveTable[num2].entityType - 100;
			if (num3 >= 0 & num3 < classTableEntries.Length)
			{
				int num4 = classTableEntries[num3].vuClassData.classInfo_[2];
				// Keeps an objective only when the third classInfo_ byte is 17 or 20.
				if ((num4 == 17) | (num4 == 20))
				{
					Array.Resize(ref PowerStationList, PowerStationList.Length + 1);
					PowerStationList[PowerStationList.Length - 1] = ObjectiveCopy(num2);
				}
			}
		}
	}

	/// <summary>
	/// Builds a blank Objective from a zero-filled 1301-byte buffer, then copies fields from the
	/// given entry. An out-of-range index returns that blank object instead of throwing.
	/// </summary>
	public Objective ObjectiveCopy(int objNr)
	{
		byte[] array = new byte[1301];
		int idx = 0;
		Objective result = new Objective(array, ref idx, intFileVer, 0);
		if (objNr >= 0 & objNr < ObjectiveTable.Length)
		{
			result.baseFlags = ObjectiveTable[objNr].baseFlags;
			result.campId = ObjectiveTable[objNr].campId;
			// Radar ratios are copied only when hasRadarData is positive, and exactly eight
			// entries are copied, so the source must hold at least eight.
			if (ObjectiveTable[objNr].hasRadarData > 0)
			{
				Array.Resize(ref result.detect_ratio, 8);
				idx = result.detect_ratio.Length - 1;
				for (int i = 0; i <= idx; i++)
				{
					result.detect_ratio[i] = ObjectiveTable[objNr].detect_ratio[i];
				}
			}
			result.entityType = ObjectiveTable[objNr].entityType;
			result.first_owner = ObjectiveTable[objNr].first_owner;
			// fstatus is copied element by element so the copy does not share the source array.
			Array.Resize(ref result.fstatus, ObjectiveTable[objNr].fstatus.Length);
			idx = ObjectiveTable[objNr].fstatus.Length - 1;
			for (int i = 0; i <= idx; i++)
			{
				result.fstatus[i] = ObjectiveTable[objNr].fstatus[i];
			}
			result.fuel = ObjectiveTable[objNr].fuel;
			result.hasRadarData = ObjectiveTable[objNr].hasRadarData;
			result.id.num_ = ObjectiveTable[objNr].id.num_;
			result.id.creator_ = ObjectiveTable[objNr].id.creator_;
			result.lastRepair = ObjectiveTable[objNr].lastRepair;
			// Link data is copied only when links is positive; otherwise the copy keeps whatever
			// the blank constructor produced.
			if (ObjectiveTable[objNr].links > 0)
			{
				Array.Resize(ref result.link_data, ObjectiveTable[objNr].link_data.Length);
				idx = ObjectiveTable[objNr].link_data.Length - 1;
				for (int i = 0; i <= idx; i++)
				{
					result.link_data[i] = ObjectiveTable[objNr].link_data[i];
				}
			}
			result.links = ObjectiveTable[objNr].links;
			result.losses = ObjectiveTable[objNr].losses;
			result.nameId = ObjectiveTable[objNr].nameId;
			result.numStatuses = ObjectiveTable[objNr].numStatuses;
			result.obj_flags = ObjectiveTable[objNr].obj_flags;
			result.owner = ObjectiveTable[objNr].owner;
			result.parent.num_ = ObjectiveTable[objNr].parent.num_;
			result.parent.creator_ = ObjectiveTable[objNr].parent.creator_;
			result.priority = ObjectiveTable[objNr].priority;
			result.spotted = ObjectiveTable[objNr].spotted;
			result.spotTime = ObjectiveTable[objNr].spotTime;
			result.supply = ObjectiveTable[objNr].supply;
			result.x = ObjectiveTable[objNr].x;
			result.y = ObjectiveTable[objNr].y;
			result.z = ObjectiveTable[objNr].z;
			result.simPostion.x = ObjectiveTable[objNr].simPostion.x;
			result.simPostion.y = ObjectiveTable[objNr].simPostion.y;
			result.simPostion.z = ObjectiveTable[objNr].simPostion.z;
			result.simHeaing = ObjectiveTable[objNr].simHeaing;
		}
		return result;
	}
}
