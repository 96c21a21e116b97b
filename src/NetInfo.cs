/*
 * Holds the network identity and spawn data for units in a networked raid. NetInfo carries a NetID
 * (user, servant and character numbers), a unit type, a local flag and a link to its avatar.
 * NetGameAIUnitInfo adds AI stats and spawn placement, and can build one Play_Hero_Info from them.
 * NetGameUserInfo adds a player's rewards, contribution and extension points. Its
 * CreatePlayHeroInfos turns the heroes reported by subclasses through NumNetHeroInfo and
 * GetNetHeroInfo into local HeroInfo and Play_Hero_Info objects; the lookup, team deck and leader
 * skill methods read those results afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using GameKernel;
public class NetInfo
{
	/// <summary>
	/// Value-type identity made of three numbers; two IDs are equal only when the user, servant and
	/// character numbers all match.
	/// </summary>
	public struct NetID
	{
		private long UserID;
		private uint ServantID;
		private long characterID;

		public NetID (long userID, uint servantID, long charid)
		{
			UserID = userID;
			ServantID = servantID;
			characterID = charid;
		}
		public void SetNetID(long userID, uint servantID, long charid)
		{
			UserID = userID;
			ServantID = servantID;
			characterID = charid;
		}
		public long GetUserID()
		{
			return UserID;
		}
		public uint GetServantID()
		{
			return ServantID;
		}
		public long GetCharacterID()
		{
			return characterID;
		}
		/// <summary>
		/// A user number of 0 marks the ID as unset, whatever the other two fields hold.
		/// </summary>
		public bool IsValid()
		{
			if(UserID==0)
				return false;

			return true;
		}
		/// <summary>
		/// Any nonzero servant number marks the unit as a servant.
		/// </summary>
		public bool IsServant()
		{
			if(ServantID>0)
				return true;

			return false;
		}
		/// <summary>
		/// Hashes the "user=servant=character" text, so IDs that are equal by field also give equal
		/// strings and hashes; for example (1, 0, 5) hashes "1=0=5".
		/// </summary>
		public override int GetHashCode ()
		{
			return ToString().GetHashCode();
		}
		public override bool Equals (object obj)
		{
			if (obj == null) {
				return false;
			}
			return Equals ((NetID)obj);
		}
		public bool Equals (NetID b)
		{
			if(UserID == b.UserID && ServantID == b.ServantID && characterID == b.characterID)
				return true;

			return false;
		}
		override public string ToString()
		{
			return UserID.ToString()+"="+ServantID.ToString()+"="+characterID.ToString();
		}  
		public static bool operator ==(NetID a, NetID b)
		{
			if(a.UserID == b.UserID && a.ServantID == b.ServantID && a.characterID == b.characterID)
				return true;

			return false;
		}
		public static bool operator !=(NetID a, NetID b)
		{
			if(a.UserID == b.UserID && a.ServantID == b.ServantID && a.characterID == b.characterID)
				return false;

			return true;
		}
	}

	public enum Type
	{
		None = 0,
		Player,
		AIUnit,
		AIServant,
	}

	private Type				NetType;
	/// <summary>
	/// Starts as (0, 0, 0), so IsValid is false until SetNetID is called.
	/// </summary>
	protected NetInfo.NetID		NetPlayID		= new NetID(0, 0, 0);
	/// <summary>
	/// New infos count as local until SetLocal(false) is called.
	/// </summary>
	protected bool				bLocal			= true;
	protected Avatar_NetRaid	avatarNetUnit	= null;
	public NetInfo ()
	{
	}
	public bool IsLocal()
	{
		return bLocal;
	}
	public void SetLocal(bool flag)
	{
		bLocal = flag;
	}
	/// <summary>
	/// NetID is a struct, so callers get a copy, and changing it does not change this info.
	/// </summary>
	public virtual NetInfo.NetID GetNetID()
	{
		return NetPlayID;
	}
	/// <summary>
	/// NetPlayID is a field rather than a property, so the struct's SetNetID updates the stored
	/// value in place.
	/// </summary>
	public void SetNetID(long userID, uint servantID, long characterID)
	{
		NetPlayID.SetNetID(userID, servantID, characterID);
	}
	public void SetNetType(Type type)
	{
		NetType = type;
	}
	public Type GetNetType()
	{
		return NetType;
	}

	public void SetAvatarNetUnit(Avatar_NetRaid unit)
	{
		if(unit.GetNetInfo() != this) {
		}
		avatarNetUnit = unit;
	}
	public Avatar_NetRaid GetAvatarNetUnit()
	{
		return avatarNetUnit;
	}
}
public class NetGameAIUnitInfo : NetInfo
{
	/// <summary>
	/// Stored unsigned; GetMaxHP casts it to int.
	/// </summary>
	protected uint						MaxHP					= 0;
	protected int						Level					= 0;
	protected int						UpgradeLevel			= 0;
	protected float						duration				= 0.0f;
	protected float						startDelayTime			= 0.0f;
	protected Avatar.eGroup				avatarGroup				= Avatar.eGroup.Enemy;
	protected Remote_Spawn.eAvatarType	avatarType				= Remote_Spawn.eAvatarType.None;

	protected float						yRotationAngle			= 0.0f;
	protected float						zDistance				= 0.0f;
	protected string					remoteName				= string.Empty;
	protected int						AvatarIndex				= 0;
	protected bool						FinalBoss				= false;
	protected Vector3					SpawnPosition			= Vector3.zero;
	protected Quaternion				SpawnRotation			= Quaternion.identity;
	/// <summary>
	/// Holds a single entry that stays null until CreatePlayHeroInfos fills it.
	/// </summary>
	protected Play_Hero_Info[]			playHeroInfos			= new Play_Hero_Info[1];

	public NetGameAIUnitInfo()
	{
	}

	public virtual bool IsFinalBoss()
	{
		return FinalBoss;
	}
	public virtual Remote_Spawn.eAvatarType GetAvatarType()
	{
		return avatarType;
	}
	public virtual int GetAvatarIndex()
	{
		return AvatarIndex;
	}
	public virtual int GetMaxHP()
	{
		return (int)MaxHP;
	}
	/// <summary>
	/// AI units report their maximum HP as their current HP.
	/// </summary>
	public virtual int GetCurrentHP()
	{
		return GetMaxHP();
	}
	public virtual int GetLevel()
	{
		return Level;
	}
	public virtual int GetUpgradeLevel()
	{
		return UpgradeLevel;
	}
	public virtual float GetDuration()
	{
		return duration;
	}
	public virtual float GetStartDelayTime()
	{
		return startDelayTime;
	}
	public virtual float GetYRotateAngle()
	{
		return yRotationAngle;
	}
	public virtual float GetZDistance()
	{
		return zDistance;
	}
	public virtual string GetRemoteName()
	{
		return remoteName;
	}
	public virtual Avatar.eGroup GetAvatarGroup()
	{
		return avatarGroup;
	}
	public virtual Vector3 GetSpawnPosition()
	{
		return SpawnPosition;
	}
	public virtual Quaternion GetSpawnRotation()
	{
		return SpawnRotation;
	}
	public Play_Hero_Info[] GetPlayHeroInfos()
	{
		return playHeroInfos;
	}
	/// <summary>
	/// Builds the single hero entry from the avatar index, level and upgrade level, and passes zero
	/// or null for every other stat.
	/// </summary>
	public void CreatePlayHeroInfos()
	{
		playHeroInfos[0] = Builder_Play_Hero_Info.Build((int)GetAvatarIndex(), (SecureInt)GetLevel(), (SecureInt)GetUpgradeLevel(),(SecureInt)0,0,0,null, null, null, null,null, null, null);
	}
};

public class NetGameUserInfo : NetInfo
{
	public class RewardInfo
	{
		public SecureInt  	rewardType			= 0;
		public SecureLong 	rewardIndex			= 0;
		public SecureInt  	amount				= 0;

		public RewardInfo()
		{
			Clear();
		}

		public void Clear()
		{
			rewardType			= 0;
			rewardIndex			= 0;
			amount				= 0;
		}

		/// <summary>
		/// Any nonzero amount counts as a reward, including a negative one.
		/// </summary>
		public bool IsValid()
		{
			if(amount == 0)
				return false;

			return true;
		}
	}
	public class ContributeInfo
	{
		public SecureLong 	totalHP				= 0;
		public SecureLong 	damageHP				= 0;
		public SecureLong 	rankingPoint			= 0;
		public SecureInt 	isValid				= 0;
		public SecureInt    playTime             = 0;

		public ContributeInfo()
		{
			Clear();
		}

		public void Clear()
		{
			totalHP				= 0;
			damageHP				= 0;
			rankingPoint			= 0;
			isValid				= 0;
			playTime              = 0;
		}
		/// <summary>
		/// Valid only when the flag is exactly 1; any other value, such as 2, is treated as not
		/// valid.
		/// </summary>
		public bool IsValid()
		{
			if(isValid!=1)
				return false;

			return true;
		}
	}
	public class BaseExtensionStatus
	{
		protected string point_type;
		protected int point_count;

		public BaseExtensionStatus(string pointType, int pointCount)
		{
			point_type = pointType;
			point_count = pointCount;
		}
		public string GetPointType()
		{
			return point_type;
		}
		public int GetPointCount()
		{
			return point_count;
		}
		/// <summary>
		/// The base class writes nothing to the writer.
		/// </summary>
		public virtual void Write(Swift.Infra.Network.Packet.Writer writer)
		{

		}
	}

	protected string						NickName				= "nickName";
	protected uint							UserLevel				= 0;
	protected uint							rankPoint				= 0;
	protected int							bestRaidIndex			= 0;

	protected List<RewardInfo>				baseRewardInfos				= new List<RewardInfo>();
	protected RewardInfo					rankRewardInfo				= new RewardInfo();
	protected ContributeInfo				contributeInfo				= new ContributeInfo();
	protected List<BaseExtensionStatus>		extensionStatus			= new List<BaseExtensionStatus>();

	private Vector3							SpawnPosition			= Vector3.zero;
	private Quaternion						SpawnRotation			= Quaternion.identity;

	protected List<Play_Hero_Info>			PlayHeroInfos			= new List<Play_Hero_Info>();
	protected Dictionary<long, HeroInfo>	HeroInfos				= new Dictionary<long, HeroInfo>();

	public NetGameUserInfo()
	{
	}

	public List<RewardInfo> GetBaseRewardInfo()
	{
		return baseRewardInfos;
	}
	public RewardInfo GetRankRewardInfo()
	{
		return rankRewardInfo;
	}	

	public ContributeInfo GetContributeInfo()
	{
		return contributeInfo;
	}

	public List<BaseExtensionStatus> GetExtensionStatus()
	{
		return extensionStatus;
	}

	public void SetSpawnPosition(Vector3 inSpawnPosition, Quaternion inSpawnRotation)
	{
		SpawnPosition = inSpawnPosition;
		SpawnRotation = inSpawnRotation;
	}
	public Vector3 GetSpawnPosition()
	{
		return SpawnPosition;
	}
	public Quaternion GetSpawnRotation()
	{
		return SpawnRotation;
	}
	/// <summary>
	/// The base class reports no heroes, so CreatePlayHeroInfos and GetUserRatingPoint do nothing
	/// unless a subclass overrides this and GetNetHeroInfo.
	/// </summary>
	public virtual int NumNetHeroInfo()
	{
		return 0;
	}
	public virtual NetGameHeroInfo GetNetHeroInfo(int slot)
	{
		return null;
	}
	private Play_Hero_Info CreatePlayHeroInfo(HeroInfo heroInfo, List<SecureInt> teamDeckBuffList)
	{
		if(heroInfo == null)
			return null;

		Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)heroInfo.index, (SecureInt)heroInfo.lv, (SecureInt)heroInfo.enchant_lv,(SecureInt)heroInfo.transcend_Step,
			(int)heroInfo.exp, heroInfo.char_no,  heroInfo.Runes(), null, teamDeckBuffList, heroInfo.ExtensionStatus, heroInfo.EssenceStempList, null, heroInfo.EquipItemInfoList);
		playHeroInfo.recordHeroInfo = heroInfo.recordHeroInfo;

		return playHeroInfo;
	}
	/// <summary>
	/// The list keeps every entry, but the dictionary keeps only the last hero added for a given
	/// char_no.
	/// </summary>
	private void AddPlayHeroInfo(Play_Hero_Info playHeroInfo, HeroInfo heroInfo)
	{
		PlayHeroInfos.Add(playHeroInfo);
		HeroInfos[playHeroInfo.char_no] = heroInfo;
	}	
	/// <summary>
	/// Rebuilds both hero collections from scratch, skipping empty or invalid slots, so calling it
	/// again replaces the earlier results instead of adding to them.
	/// </summary>
	public void CreatePlayHeroInfos(List<SecureInt> teamDeckBuffList)
	{
		ClearPlayHeroInfos();
		for(int slot=0;slot<NumNetHeroInfo();slot++) {
			NetGameHeroInfo netHeroInfo = GetNetHeroInfo(slot);
			if(netHeroInfo == null || !netHeroInfo.IsValid())
				continue;

			CreateHeroDesc heroDesc = new CreateHeroDesc();
			heroDesc.Clear();
			heroDesc.char_no = netHeroInfo.GetNo();
			heroDesc.char_index = netHeroInfo.GetIndex();
			heroDesc.char_level = netHeroInfo.GetLevel();
			heroDesc.enchant_lv = netHeroInfo.GetEnchantLevel();
			heroDesc.transcend_Step = netHeroInfo.GetTranscendStep();
            heroDesc.ultimate_dataField = netHeroInfo.GetUltimateDataField();

            // Player_Info creates the local hero from the network values before runes and
            // equipment are added to it.
            HeroInfo localHeroInfo = Player_Info.instance.CreateHero(heroDesc);
			List<NetGameHeroInfo.BaseRune> runeList = netHeroInfo.GetRunes();
			if(runeList != null ) {
				if(runeList.Count > 0) {
					for(int z=0;z<runeList.Count;z++) {
						// A rune index of 0 means the slot is empty, and runes that Player_Info
						// fails to create are also skipped.
						if(runeList[z].Index == 0)
							continue;
						RuneInfo localRune = Player_Info.instance.CreateRune(runeList[z].Index,1);
						if(localRune == null)
							continue;
						localHeroInfo.InsertRuneInfo(runeList[z].Slot, localRune);
					}
				}
			} 

			// Every hero gets its own new copy of the user-wide extension points; Dictionary.Add
			// throws if two entries share a point type.
			Dictionary<string,SecureInt> extensionStatusMap = new Dictionary<string,SecureInt>();
			for(int z=0; z < extensionStatus.Count; z++) {
				extensionStatusMap.Add(extensionStatus[z].GetPointType(), extensionStatus[z].GetPointCount());
			}
			localHeroInfo.ExtensionStatus = extensionStatusMap;

			Dictionary<sbyte, EquipItemInfo> equipItemList= netHeroInfo.GetEquipItemList();
			foreach( KeyValuePair<sbyte,EquipItemInfo> item in equipItemList)
				localHeroInfo.InsertEquipItemInfo(item.Key, item.Value);

			Play_Hero_Info playHeroInfo = CreatePlayHeroInfo(localHeroInfo, teamDeckBuffList);
			AddPlayHeroInfo(playHeroInfo, localHeroInfo);
		}
	}	
	public void ClearPlayHeroInfos()
	{
		PlayHeroInfos.Clear();
		HeroInfos.Clear();
	}
	public List<Play_Hero_Info> GetPlayHeroInfos()
	{
		return PlayHeroInfos;
	}
	public Play_Hero_Info GetPlayHeroInfo(long charNo)
	{
		// Linear search by char_no that returns the first match, or null when nothing matches.
		if(PlayHeroInfos!=null && PlayHeroInfos.Count>0) {
			for(int i=0;i<PlayHeroInfos.Count;i++) {
				if(PlayHeroInfos[i].char_no == charNo)
					return PlayHeroInfos[i];
			}
		}
		return null;
	}
	public HeroInfo GetHeroInfo(long charNo)
	{
		// The dictionary indexer throws KeyNotFoundException if no hero with this char_no was
		// added by CreatePlayHeroInfos.
		return HeroInfos[charNo];
	}
	public virtual int GetMaxHP(long charNo)
	{
		return 0;
	}
	public virtual NetGameHeroInfo GetHero(int slot)
	{
		return null;
	}
	public string GetNickName()
	{
		return NickName;
	}
	public long GetUserNo()
	{
		return NetPlayID.GetUserID();
	}
	/// <summary>
	/// Adds user level, each valid hero's rating point and 150 per hero level; for example, user
	/// level 10 plus one level-5 hero rated 200 gives 10 + 200 + 750 = 960.
	/// </summary>
	public int GetUserRatingPoint()
	{
		int rating = (int)UserLevel;
		for(int slot=0;slot<NumNetHeroInfo();slot++) {
			NetGameHeroInfo netHeroInfo = GetNetHeroInfo(slot);
			if(netHeroInfo == null || !netHeroInfo.IsValid())
				continue;
			rating = rating + netHeroInfo.GetHeroRatingPoint() + (netHeroInfo.GetLevel()* 150);
		}
		return rating;
	}
	public uint GetRankPoint()
	{
		return rankPoint;
	}
	public int GetBestRaidIndex()
	{
		return bestRaidIndex;
	}
	public string TeamDeckEffectDesc()
	{
		// Only the first three heroes are used, and a missing slot passes index 0.
		if(PlayHeroInfos!=null && PlayHeroInfos.Count>0) {
			int hero_Id_0 = PlayHeroInfos.Count<1 ? 0 : PlayHeroInfos[0].recordHeroInfo.Index.Value;
			int hero_Id_1 = PlayHeroInfos.Count<2 ? 0 : PlayHeroInfos[1].recordHeroInfo.Index.Value;
			int hero_Id_2 = PlayHeroInfos.Count<3 ? 0 : PlayHeroInfos[2].recordHeroInfo.Index.Value;

			// Looks first for an effect matching the exact heroes and, if that finds none, for one
			// matching their types; 0 means no match was found.
			int effect = Player_Info.instance.FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.hero, hero_Id_0, hero_Id_1,hero_Id_2);
			if(effect==0) 
				effect = Player_Info.instance.FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.type, hero_Id_0, hero_Id_1,hero_Id_2);
			if( effect != 0 ) {   
				Record_TeamDeckEffect_Info info = GameDatabase.FindRecord("Table_TeamDeckEffect_Info", effect) as Record_TeamDeckEffect_Info;
				if(info != null) 
					return info.desc;
			}
		}	
		// When no team deck effect applies, returns the localized "no have" text wrapped in colour
		// tags.
		return "[ff0000]"+LocaleString.Find("Common.NoHave")+"[-]";
	}
	public string LeaderSkillDesc()
	{
		if(PlayHeroInfos!=null && PlayHeroInfos.Count>0) {
			// The leader skill comes from the first hero in the list.
			return PlayHeroInfos[0].recordHeroInfo.HeroLeaderSkill.GetDescription(0f);
		}
		return "[ff0000]"+LocaleString.Find("Common.NoHave")+"[-]";
	}

}
