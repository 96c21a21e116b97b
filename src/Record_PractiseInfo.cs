/*
 * Practice session record that derives display text from its fields. Title and WorldMapPrefab look
 * up the Table_WorldMap record named by WorldMapKey and return an empty string when that record is
 * missing. Title chooses a localized world name from the map's difficulty. PractiseTime formats
 * TrainingTimeSec as day, hour and minute parts.
 */
using GameKernel;

public class Record_PractiseInfo : Record
{
	public readonly SecureInt Index = 0;
	public readonly SecureInt WorldMapKey = 0;
	public readonly SecureInt OpenCost = 0;
	public readonly SecureInt TrainingTimeSec = 0;
	public readonly SecureInt MaxExp = 0;
	public readonly SecureInt ImmediatelyCompleteCost = 0;
	public readonly SecureInt RewardKey = 0;
	public readonly SecureInt DiscountPerHalfHour = 0;

	public string Title
	{
		get
		{
			Record_WorldPart world_part = GameKernel.GameDatabase.FindRecord("Table_WorldMap", WorldMapKey) as Record_WorldPart;
			if (world_part == null)
			{
				return string.Empty;
			}

			// Easy, Normal and Hard share a single world name; any difficulty not listed here
			// falls through to the empty string.
			switch ((Player_Info.eDificulty)world_part.Difficulty.Value)
			{
				case Player_Info.eDificulty.eEasy:
				case Player_Info.eDificulty.eNormal:
				case Player_Info.eDificulty.eHard:
					return LocaleString.Find("Lobby.World.WorldName1");

				case Player_Info.eDificulty.eSnow:
					return LocaleString.Find("Lobby.World.WorldName2");

				case Player_Info.eDificulty.eFire:
					return LocaleString.Find("Lobby.World.WorldNameFire");

				case Player_Info.eDificulty.eCity:
					return LocaleString.Find("Lobby.World.WorldNameCity");

				case Player_Info.eDificulty.eEast:
					return LocaleString.Find("Lobby.World.WorldNameEast");

				case Player_Info.eDificulty.eEgypt:
					return LocaleString.Find("Lobby.World.WorldNameEgypt");
			}

			return string.Empty;
		}
	}

	public string WorldMapPrefab
	{
		get
		{
			Record_WorldPart world_part = GameKernel.GameDatabase.FindRecord("Table_WorldMap", WorldMapKey) as Record_WorldPart;
			if (world_part == null)
			{
				return string.Empty;
			}
			return world_part.PrefabName;
		}
	}

	public string PractiseTime
	{
		get
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			// The span is built from seconds alone, and no seconds part is ever appended, so
			// leftover seconds are dropped.
			System.TimeSpan t = new System.TimeSpan(0, 0, TrainingTimeSec);

			// A zero or negative duration gives an empty string.
			if (TrainingTimeSec > 0)
			{
				// Each part is added only when it is non-zero: 93784 seconds gives 1 day, 2 hours
				// and 3 minutes with the 4 seconds dropped, and 3600 gives only the hour part.
				if ((int)t.TotalDays > 0)
					builder.Append(string.Format("[DAA520]{0}[-] {1} ", (int)t.TotalDays, LocaleString.Find("Common.Day")));
				if (t.Hours > 0)
					builder.Append(string.Format("[DAA520]{0}[-] {1} ", t.Hours, LocaleString.Find("Common.Hour")));
				if (t.Minutes > 0)
					builder.Append(string.Format("[DAA520]{0}[-] {1} ", t.Minutes, LocaleString.Find("Common.Minute")));
			}
			else
			{
				builder.Append(string.Empty);
			}

			return builder.ToString();
		}
	}
}
