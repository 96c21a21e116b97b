/*
 * Computes and holds one hero's combat stats, experience and skill instances during play. Each
 * stat combines the hero record's base and per-level values with the upgrade and transcend levels
 * and with bonus sources: runes, equipment, the owning formula's values, an event skill, a
 * status-up skill, user-level extension stats and essence stamps. The constructor sets up the slot
 * maps and fills the accumulators driven by skills, tables and stamps. InitializeFormulaStatus
 * must run next to place runes and equipment, call Refresh, build the skills and fill HP. Refresh
 * recomputes the stat fields from the current sources; the level, upgradeLevel and
 * transcendAddLevel setters and the exp setter's level-up loop all trigger it, and
 * Build_StatusValueDesc turns the results into display entries tagged by contributing source.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

public class Formula_Status {
	/// <summary>
	/// Groups the flat boss damage bonus with its chance rate. Calculate_BossDamageAdd fills both
	/// and they are read through bossDamageValue and bossDamageAddRate. The rate stays on a 0..1
	/// scale, which is why IsBossDamageAdd multiplies it by 100 before rolling.
	/// </summary>
	protected class BossDamageAdd
	{
		/// <summary>
		/// Flat boss damage amount with bounds 0..100000000. It is shown to the player through
		/// iTypeAddValue in the boss damage display entry.
		/// </summary>
		public ClampSecureInt	m_bossDamage = new ClampSecureInt( 0, 0, 100000000 );
		/// <summary>
		/// Chance on a 0..1 scale, for example 0.25 for a one-in-four roll once IsBossDamageAdd
		/// scales it to 25.
		/// </summary>
		public ClampSecureFloat m_bossDamageAddRate = new ClampSecureFloat( 0.0f, 0.0f, 1.0f );
		public BossDamageAdd() {}
	};			
	
	/// <summary>
	/// Holds two fighter values that InitializeFormulaStatus copies once from the hero record.
	/// Refresh never recomputes them, so they keep those values until that method runs again.
	/// </summary>
	protected class FighterHeroAttributeBuff
	{		
		/// <summary>
		/// Action block chance on a 0..1 scale; IsFighterActionBlock multiplies it by 100 before
		/// rolling.
		/// </summary>
		public ClampSecureFloat fighterHeroAttribute_DamageAcitionBlock			= new ClampSecureFloat( 0.0f, 0.0f, 1.0f );
		/// <summary>
		/// Damage reduction bounded to 0..0.3, the same bound as m_skillDamageDown.
		/// </summary>
		public ClampSecureFloat fighterHeroAttribute_DamageDownRate				= new ClampSecureFloat( 0.0f, 0.0f, 0.3f );
		
		public FighterHeroAttributeBuff() {}
	};

	/// <summary>
	/// Equality comparer handed to the m_dictionarySkill constructor, so every slot-keyed lookup,
	/// Add and ContainsKey on that map goes through these two methods.
	/// </summary>
	public struct SkillSlotComparer : IEqualityComparer< Avatar.eSkillSlot >
	{
		public bool Equals( Avatar.eSkillSlot left, Avatar.eSkillSlot right )
		{
			return left == right;
		}

		/// <summary>
		/// Hashes a slot by its integer value, so distinct slot values never share a hash.
		/// </summary>
		public int GetHashCode( Avatar.eSkillSlot slot )
		{
			return (int)slot;
		}
	}
	
	/// <summary>
	/// Level captured at construction. The exp setter raises playHeroInfo.level but never this
	/// copy, so comparing the two gives the levels gained since then.
	/// </summary>
	protected SecureInt m_startLevel = 0;
	public int startLevel
	{
		get
		{
			return m_startLevel;
		}
		protected set
		{
			m_startLevel = value;
		}
	}
	
	/// <summary>
	/// Exp captured at construction, before any gain; like startLevel it is left untouched by later
	/// exp changes.
	/// </summary>
	protected SecureInt 				m_startExp			= 0;
	public int startExp
	{
		get
		{
			return m_startExp;
		}
		protected set
		{
			m_startExp = value;
		}
	}
	
	/// <summary>
	/// Running total of every exp grant including its bonus part. Unlike playHeroInfo.exp it is not
	/// reduced when a level-up consumes exp; it starts at 0 in the constructor.
	/// </summary>
	protected SecureInt 				m_takeExp			= 0;
	public int takeExp
	{
		get
		{
			return m_takeExp;
		}
		protected set
		{
			m_takeExp = value;
		}
	}
	
	#region Rune
	/// <summary>
	/// Rune slots keyed 0..11, each bound to one rune colour by the constructor. SetRune rejects
	/// any key outside this set with invalidSlot.
	/// </summary>
	protected Dictionary< int, Rune_Slot > m_dictionaryRuneSlot = new Dictionary<int, Rune_Slot>();
	#endregion

	#region Equipment

	/// <summary>
	/// Equipment slots keyed 1..12, one per item type; there is no slot 0, so SetEquipment returns
	/// invalidSlot for it.
	/// </summary>
	protected Dictionary< int, Equipment_Slot > m_dictionaryEquipmentSlot = new Dictionary<int, Equipment_Slot>();

	#endregion

	/// <summary>
	/// Prepares every bonus source but computes no stat. Until InitializeFormulaStatus (or a level
	/// setter) calls Refresh, the stat fields keep their initial values, such as 100 HP and an
	/// attack power of 1.
	/// </summary>
	public Formula_Status( Formula i_formula, Play_Hero_Info i_playHeroInfo )
	{		
		// Add throws on a duplicate key, so each slot index is entered once. The colours cycle
		// red, green, blue with gold at 4, 8 and 11, giving three slots of each of the four
		// colours.
		m_dictionaryRuneSlot.Clear();
		m_dictionaryRuneSlot.Add( 0, new Rune_Slot( Record_Rune_Info.eType.red ) );
		m_dictionaryRuneSlot.Add( 1, new Rune_Slot( Record_Rune_Info.eType.green ) );
		m_dictionaryRuneSlot.Add( 2, new Rune_Slot( Record_Rune_Info.eType.blue ) );
		m_dictionaryRuneSlot.Add( 3, new Rune_Slot( Record_Rune_Info.eType.red ) );
		m_dictionaryRuneSlot.Add( 4, new Rune_Slot( Record_Rune_Info.eType.gold ) );
		m_dictionaryRuneSlot.Add( 5, new Rune_Slot( Record_Rune_Info.eType.green ) );
		m_dictionaryRuneSlot.Add( 6, new Rune_Slot( Record_Rune_Info.eType.blue ) );
		m_dictionaryRuneSlot.Add( 7, new Rune_Slot( Record_Rune_Info.eType.red ) );
		m_dictionaryRuneSlot.Add( 8, new Rune_Slot( Record_Rune_Info.eType.gold ) );
		m_dictionaryRuneSlot.Add( 9, new Rune_Slot( Record_Rune_Info.eType.green ) );
		m_dictionaryRuneSlot.Add( 10, new Rune_Slot( Record_Rune_Info.eType.blue ) );
		m_dictionaryRuneSlot.Add( 11, new Rune_Slot( Record_Rune_Info.eType.gold ) );

		// One slot per equipment type. The sbyte keys from playHeroInfo.equipItems are widened to
		// int by SetEquipment and must fall in 1..12 to match.
		m_dictionaryEquipmentSlot.Clear();
		m_dictionaryEquipmentSlot.Add( 1, new Equipment_Slot( Record_EquipItem_Info.eType.Head ) );
		m_dictionaryEquipmentSlot.Add( 2, new Equipment_Slot( Record_EquipItem_Info.eType.Body ) );
		m_dictionaryEquipmentSlot.Add( 3, new Equipment_Slot( Record_EquipItem_Info.eType.Weapon ) );
		m_dictionaryEquipmentSlot.Add( 4, new Equipment_Slot( Record_EquipItem_Info.eType.SubWeapon ) );
		m_dictionaryEquipmentSlot.Add( 5, new Equipment_Slot( Record_EquipItem_Info.eType.Pants ) );
		m_dictionaryEquipmentSlot.Add( 6, new Equipment_Slot( Record_EquipItem_Info.eType.Shoes ) );
		m_dictionaryEquipmentSlot.Add( 7, new Equipment_Slot( Record_EquipItem_Info.eType.Gloves ) );
		m_dictionaryEquipmentSlot.Add( 8, new Equipment_Slot( Record_EquipItem_Info.eType.Cape ) );
		m_dictionaryEquipmentSlot.Add( 9, new Equipment_Slot( Record_EquipItem_Info.eType.Ring ) );
		m_dictionaryEquipmentSlot.Add( 10, new Equipment_Slot( Record_EquipItem_Info.eType.Bangle ) );
		m_dictionaryEquipmentSlot.Add( 11, new Equipment_Slot( Record_EquipItem_Info.eType.Earring ) );
		m_dictionaryEquipmentSlot.Add( 12, new Equipment_Slot( Record_EquipItem_Info.eType.Necklace ) );
		
		// Both must be set before anything below, since the exp snapshot, the record lookups and
		// the later Calculate_ methods all read through them.
		formula = i_formula;
		playHeroInfo = i_playHeroInfo;
		// The rune and equipment accumulators are built with the owning formula, whereas the four
		// accumulators built later receive null. Both of these are passed into Calculate_ sums for
		// nearly every stat.
		formulaValueRune = new Formula_Value( formula, false );
		formulaValueEquipment = new Formula_Value( formula, false );

		// Snapshots taken before any gain. The exp setter changes playHeroInfo.exp and
		// playHeroInfo.level, so these keep the starting point.
		startExp = playHeroInfo.exp;
		startLevel = playHeroInfo.level;
		takeExp = 0;
		
		// Finds the exp curve through the hero's ExpInfoIndex. A failed lookup only logs a warning
		// and leaves recordHeroExpInfo null, which turns the exp setter into a no-op and makes
		// expRate return 0.
		recordHeroExpInfo = GameDatabase.FindRecord( "Table_Hero_Exp_Info", playHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex ) as Record_Hero_Exp_Info;
		if( recordHeroExpInfo == null )
		{
			Debug.LogWarning( "Find fail exp info - " + playHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex );
		}		
		
		// The arrays were allocated with four null entries at field initialisation; the entries
		// must exist before Refresh, because Calculate_ResistRate and Calculate_TypeSkillBlock
		// write into their value properties. Index 0..3 is the element, matching Fire, Ice,
		// Electric and Earth in Build_StatusValueDesc.
		for( int i = 0; i < 4; i++ )
		{
			m_arrayResistRate[i] = new ClampSecureFloat( 0.0f, 0.0f, 1.0f );
			m_arrayTypeSkillBlock[i] = new ClampSecureFloat( 0.0f, 0.0f, 100.0f );
		}

		// Created even when no event applies, so the Calculate_ sums can always read it. It gets
		// values only when eventHero is above zero and the current level is neither an arena nor a
		// friend match.
		formulaEventValue = new Formula_Value( null, true );
		if (i_playHeroInfo.eventHero.Value > 0)
		{
			if( Level.instance is Level_Arena == false && Level.instance is Level_FriendMatch == false)
			{
				// Every effect of every action of the event skill record is fed into the
				// accumulator; a missing record leaves it as created.
				IRecord record = GameDatabase.FindRecord("Table_Skill_Info", i_playHeroInfo.eventHero.Value);
				
				if(record != null)
				{
					Record_Skill_Info recordSkillInfo = record as Record_Skill_Info;
					for (int Actionindex = 0; Actionindex < recordSkillInfo.ActionList.Length; Actionindex++ )
					{
						Action_Info action = recordSkillInfo.ActionList[Actionindex];							
						for( int i = 0; i < action.EffectList.Length; ++i )
						{
							formulaEventValue.FillValueByEffectInfo(action.EffectList[i]);
						}
					}
				}
			}
		}

		// Same path as the event bonus, but the guard only requires CharacterStatusUp to differ
		// from zero rather than exceed it.
		formulaCharacterStatusUpValue = new Formula_Value( null, true );
		if(i_playHeroInfo.CharacterStatusUp != 0)
		{
			if( Level.instance is Level_Arena == false && Level.instance is Level_FriendMatch == false)
			{
				IRecord record = GameDatabase.FindRecord("Table_Skill_Info", i_playHeroInfo.CharacterStatusUp.Value);
				
				if(record != null)
				{
					Record_Skill_Info recordSkillInfo = record as Record_Skill_Info;
					for (int Actionindex = 0; Actionindex < recordSkillInfo.ActionList.Length; Actionindex++ )
					{
						Action_Info action = recordSkillInfo.ActionList[Actionindex];							
						for( int i = 0; i < action.EffectList.Length; ++i )
						{
							formulaCharacterStatusUpValue.FillValueByEffectInfo(action.EffectList[i]);
						}
					}
				}
			}
		}
	
		// Extension stats arrive as name-to-amount pairs. Each name is matched case-insensitively
		// against CulName in the extension table, and the first matching record is applied with
		// the stored amount.
		formulaExtensionValue = new Formula_Value( null, true );
		if(playHeroInfo.extensionStatus != null)
		{
			Dictionary<string, SecureInt>.Enumerator em = playHeroInfo.extensionStatus.GetEnumerator();
			TableBase userTable = GameDatabase.FindTable("Table_UserLv_Extension_Info");
			
			// The row count is read once; each key scans the rows from the start, so the work
			// grows with keys times rows.
			int tableCount = userTable.Values.Count;
			
			while(em.MoveNext())
			{
				Record_UserLv_Extension_Info temp =  null;	
				
				for(int i = 0; i < tableCount; ++i)
				{
					temp = userTable.Values[i] as Record_UserLv_Extension_Info;
					
					// A key that matches no row is skipped silently, since the inner loop simply
					// ends without applying anything.
					if(temp.CulName.Equals(em.Current.Key,System.StringComparison.OrdinalIgnoreCase))
					{		
						formulaExtensionValue.FillValueByRecordUserLvExtensionInfo(temp, em.Current.Value);
						break;
					}
				}				
			}
		}
		
		// Each stamp contributes its record's ValueName with its OptionValue. In the Calculate_
		// methods this accumulator is read only for the max HP rate and the four power and defence
		// rates, never for flat adds or other stats.
		formulaEssenceStampValue = new Formula_Value( null, true );
		if( null != playHeroInfo.essenceStampList )
		{
			Dictionary<int, HeroEssenceStempInfoDesc>.Enumerator em = playHeroInfo.essenceStampList.GetEnumerator();

			while(em.MoveNext())
			{
				formulaEssenceStampValue.FillValueByEssenceStamp(em.Current.Value.recodeInfo.ValueName, em.Current.Value.OptionValue);
			}
		}

	}

	public Formula formula
	{
		get;
		protected set;
	}
	
	public Play_Hero_Info playHeroInfo
	{
		get;
		protected set;
	}
	
	public Record_Hero_Exp_Info recordHeroExpInfo
	{
		get;
		protected set;
	}
	
	public Formula_Value formulaValueRune
	{
		get;
		protected set;
	}

	public Formula_Value formulaEventValue
	{
		get;
		protected set;
	}
	
	public Formula_Value formulaExtensionValue
	{
		get;
		protected set;
	}
	
	public Formula_Value formulaEssenceStampValue
	{
		get;
		protected set;
	}

	public Formula_Value  formulaCharacterStatusUpValue
	{
		get;
		protected set;
	}

	public Formula_Value formulaValueEquipment
	{
		get;
		protected set;
	}

	/// <summary>
	/// Writing the level stores it on playHeroInfo and immediately runs a full Refresh, so every
	/// stat follows the new level. The exp loop relies on this and pays one Refresh per level
	/// gained.
	/// </summary>
	public int level
	{
		get
		{
			return playHeroInfo.level.Value;
		}
		set
		{
			playHeroInfo.level = value;
			Refresh();
		}
	}
	
	/// <summary>
	/// Writing the upgrade level also refreshes, because upgradeRate feeds the HP, power and
	/// defence rate sums.
	/// </summary>
	public int upgradeLevel
	{
		get
		{
			return playHeroInfo.upgradeLevel.Value;
		}
		set
		{
			playHeroInfo.upgradeLevel = value;
			Refresh();
		}
	}
	
	/// <summary>
	/// Count of levels above the record's LvMax. The Calculate_ methods split per-level growth
	/// around it, scaling these levels by transcendStatusRate.
	/// </summary>
	public int transcendAddLevel
	{
		get
		{
			return playHeroInfo.transcendAddLevel.Value;
		}
		set
		{
			playHeroInfo.transcendAddLevel = value;
			Refresh();
		}
	}
	
	/// <summary>
	/// Upgrade bonus rate, for example 0.02 per upgrade level × 5 upgrade levels = 0.1, adding 10%
	/// through the HP, power and defence rate sums but not through the speed stats.
	/// </summary>
	public float upgradeRate
	{
		get
		{
			return (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.UpgradeRatePerUpgradeLevel * upgradeLevel;
		}
	}
	
	/// <summary>
	/// The getter returns the exp held within the current level, which the setter below lowers as
	/// levels are bought.
	/// </summary>
	public int exp
	{
		get
		{
			return playHeroInfo.exp;
		}
		// Treats the assigned value as a new total and applies only the difference. Example: exp
		// 450, value 550 and an exp bonus of 0.5 give addExp 100 and a bonus of 50, so takeExp and
		// exp both rise by 150.
		set
		{
			// No exp curve means no level costs can be read, so the assignment is ignored
			// entirely.
			if( recordHeroExpInfo == null )
				return;
			
			int nextExp = 0;
			
			// The level cap is LvMax plus transcendLevelMax once a transcend step has been taken,
			// otherwise LvMax alone. At the cap the gain is discarded, and takeExp does not grow
			// either.
			if( playHeroInfo.transcendStep > 0 )
			{
				if( level >= playHeroInfo.recordHeroInfo.LvMax + playHeroInfo.transcendLevelMax )
					return;
			}
			
			else if( level >= playHeroInfo.recordHeroInfo.LvMax )
				return;	//level Max
			
			// A cost of -1 from the curve marks a level that cannot be left, and is handled like
			// the cap.
			nextExp = recordHeroExpInfo.GetLevelUpExp( level );
			if( nextExp == -1 )
				return;	//level Max
			
			// A value below the current exp gives a negative gain, which lowers both exp and
			// takeExp and never drops a level.
			int addExp = ( value - playHeroInfo.exp );
			// The bonus is cut toward zero by the int cast, for example 7 × 0.5 = 3.5 becomes 3.
			int addBonusExp = (int)(addExp * m_expBonusRate.value);
			
			takeExp += addExp + addBonusExp;				
			
			playHeroInfo.exp = addExp + addBonusExp + playHeroInfo.exp;
			// Buys as many levels as the exp covers. Example with LvMax 30 and no transcend step:
			// level 29, cost 500, exp 750 becomes 250, the level becomes 30, the cap check sets
			// exp to 0 and the loop ends.
			while( playHeroInfo.exp >= nextExp )
			{
				playHeroInfo.exp -= nextExp;
				// Goes through the level property, so Refresh runs here and maxHp is current
				// before hp is refilled below.
				level += 1;
				
				// Past LvMax the extra levels are counted as transcend levels. That needs a second
				// Refresh, because the first one ran with the old transcendAddLevel.
				if( level > playHeroInfo.recordHeroInfo.LvMax )
				{
					playHeroInfo.transcendAddLevel = level - playHeroInfo.recordHeroInfo.LvMax;
					Refresh();
				}
				
				// Each level gained refills HP to the new maximum, resets the cooldowns of skill
				// slots 0..8 and notifies the owning formula.
				hp = maxHp;
				RefreshHeroSkillCoolTime();
				formula.OnLevelUp( this );				
				
				// Once the cap is reached any leftover exp is thrown away, so the bar reads 0 at
				// the maximum level.
				if( playHeroInfo.transcendStep > 0 )
				{
					if( level >= playHeroInfo.recordHeroInfo.LvMax + playHeroInfo.transcendLevelMax )
					{
						playHeroInfo.exp = 0;
						break;
					}
				}
				
				else if( level >= playHeroInfo.recordHeroInfo.LvMax )
				{
					playHeroInfo.exp = 0;
					break;	//level Max
				}
				
				// Cost of the next level; a -1 ends the loop with exp cleared, just like the cap.
				nextExp = recordHeroExpInfo.GetLevelUpExp( level );
				if( nextExp == -1 )
				{
					playHeroInfo.exp = 0;
					break;	//level Max
				}
			}
		}
	}
	
	/// <summary>
	/// Progress through the current level as a fraction, for example 250 of 1000 gives 0.25. It
	/// returns 0 when there is no exp curve or the curve reports -1.
	/// </summary>
	public float expRate
	{
		get
		{
			if( recordHeroExpInfo == null )
				return 0.0f;
			
			int expMax = recordHeroExpInfo.GetLevelUpExp( level );
			if( expMax == -1 )
				return 0.0f;	//level Max
			
			return (float)exp / (float)expMax;
		}
	}

	#region HP
	
	/// <summary>
	/// Alive means strictly positive HP; exactly 0 counts as dead.
	/// </summary>
	public bool isAlive
	{
		get
		{
			if( hp > 0 )
				return true;
			
			return false;
		}
	}

	/// <summary>
	/// Last HP value assigned through NetSyncHp; InitializeFormulaStatus also seeds it with the
	/// starting full HP.
	/// </summary>
	protected SecureInt netSyncHp = new SecureInt();

	/// <summary>
	/// The setter stores the incoming value and pushes it into hp as well, so local HP follows each
	/// synced value.
	/// </summary>
	public int NetSyncHp 
	{
		get
		{
			return netSyncHp.Value;
		}

		set
		{
			int tempHp =  value;
			netSyncHp.Value = tempHp;
			hp = tempHp;
		}
	}
	
	/// <summary>
	/// Current HP lives in m_hp, whose max doubles as maxHp. Calculate_MaxHp rewrites only that
	/// max, never the current value.
	/// </summary>
	public int hp
	{
		get
		{
			return m_hp.value;
		}
		set
		{
			m_hp.value = value;
		}
	}
	
	public int maxHp
	{
		get
		{
			return m_hp.max;
		}
	}
	
	/// <summary>
	/// Fraction of HP left, for example 350 of 1000 gives 0.35.
	/// </summary>
	public float hpRate
	{
		get
		{
			return (float)hp / (float)maxHp;
		}
	}
	#endregion
	#region Power
	/// <summary>
	/// 물리공격력
	/// </summary>
	public int attackPower
	{
		get
		{
			return m_attackPower.value;
		}
	}
	
	/// <summary>
	/// 마법공격력
	/// </summary>
	public int magicPower
	{
		get
		{
			return m_magicPower.value;
		}
	}
	
	/// <summary>
	/// 물리방어력
	/// </summary>
	public int attackDefensivePower
	{
		get
		{
			return m_attackDefensivePower.value;
		}
	}
	
	/// <summary>
	/// 마법방어력
	/// </summary>
	public int magicDefensivePower
	{
		get
		{
			return m_magicDefensivePower.value;
		}
	}
	
	/// <summary>
	/// 공격속도
	/// </summary>
	public float attackSpeed
	{
		get
		{
			return m_attackSpeed.value;
		}
	}
	
	/// <summary>
	/// 이동속도
	/// </summary>
	public float moveSpeed
	{
		get
		{
			return m_moveSpeed.value;
		}
	}

	/// <summary>
	/// Applies a synced move speed only for network avatars. The early return needs formula and
	/// avatar both present and a non-network avatar; with either one null the speed is applied. The
	/// next Refresh recomputes and replaces it.
	/// </summary>
	public void NetSync(float inSpeed)
	{
		if (formula != null && formula.avatar != null && formula.avatar.IsNetAvatar() == false)
		{
			return ;
		}
		m_moveSpeed.value = inSpeed;
	}

	/// <summary>
	/// Same guard as NetSync but for the HP maximum. A later Calculate_MaxHp overwrites the value
	/// set here.
	/// </summary>
	public void SetMaxHP(int value)
	{
		if (formula != null && formula.avatar != null && formula.avatar.IsNetAvatar() == false)
		{
			return ;
		}

		m_hp.max = value;
	}

	/// <summary>
	/// Stat storage, each built as initial value then lower and upper bound, which the display code
	/// reads back through min and max. HP starts at 100 within 0..100 until Calculate_MaxHp sets
	/// the real max, and powers start at their floor of 1.
	/// </summary>
	protected ClampSecureInt m_hp						= new ClampSecureInt( 100, 0, 100 );
	protected ClampSecureInt m_attackPower				= new ClampSecureInt( 1, 1, 100000000 );
	protected ClampSecureInt m_magicPower				= new ClampSecureInt( 1, 1, 100000000 );
	protected ClampSecureInt m_attackDefensivePower		= new ClampSecureInt( 1, 1, 100000000 );
	protected ClampSecureInt m_magicDefensivePower		= new ClampSecureInt( 1, 1, 100000000 );
	/// <summary>
	/// Speeds start below their lower bound of 0.5; Refresh replaces them.
	/// </summary>
	protected ClampSecureFloat m_attackSpeed	= new ClampSecureFloat( 0.0f, 0.5f, 5.0f );
	protected ClampSecureFloat m_moveSpeed		= new ClampSecureFloat( 0.01f, 0.5f, 100.0f );	
	#endregion
	#region Additive
	/// <summary>
	/// Critical
	/// </summary>
	public float critical
	{
		get
		{
			return m_critical.value;
		}
	}
	
	/// <summary>
	/// Not a stored flag: every read calls Formula.CheckDice100 with the 0..100 critical value.
	/// </summary>
	public bool isCritical
	{
		get
		{
			return Formula.CheckDice100( critical );
		}
	}
	
	/// <summary>
	/// 크리티컬 증폭율
	/// </summary>
	public float criticalAmpRate
	{
		get
		{
			return m_criticalAmpRate.value;
		}
	}

	/// <summary>
	/// Critical is on a 0..100 scale, the scale isCritical hands to the roll; the amplification
	/// rate spans 0..10.
	/// </summary>
	protected ClampSecureFloat m_critical			= new ClampSecureFloat( 0.0f, 0.0f, 100.0f );
	/// <summary>
	/// Receives the record's CriticalAmpRate plus the flat adds from six sources; no rate
	/// multiplies it.
	/// </summary>
	protected ClampSecureFloat m_criticalAmpRate	= new ClampSecureFloat( 0.0f, 0.0f, 10.0f );
	#endregion
	#region Special
	/// <summary>
	/// HP 회복율 Per Damage
	/// </summary>
	public float hpRecoveryPerDamage
	{
		get
		{
			return m_hpRecoveryPerDamage.value;
		}
	}
	
	/// <summary>
	/// 반사율
	/// </summary>
	public float damageReflection
	{
		get
		{
			return m_damageReflection.value;
		}
	}
	
	/// <summary>
	/// 반사 데미지 감소율
	/// </summary>
	public float reflectionDamageDecrease
	{
		get
		{
			return m_reflectionDamageDecrease.value;
		}
	}
	/// <summary>
	/// 스킬 쿨 타임 확률
	/// </summary>	
	public float skillCoolTimeRate
	{
		get
		{
			return m_skillCoolTimeRate.value;
		}		
	}
	
	/// <summary>
	/// 특수스킬 발동율
	/// </summary>
	public float typeSkillCast
	{
		get
		{
			return m_typeSkillCast.value;
		}
	}
	
	/// <summary>
	/// Every read calls Formula.CheckDice100 with typeSkillCast on its 0..100 scale.
	/// </summary>
	public bool isTypeSkillCast
	{
		get
		{
			return Formula.CheckDice100( typeSkillCast );
		}
	}
	
	public float expBonus
	{
		get
		{
			return m_expBonusRate.value;
		}
	}
	
	public float goldBonus
	{
		get
		{
			return m_goldBonusRate.value;
		}
	}
	
	public float honorBonus
	{
		get
		{
			return m_honorBonusRate.value;
		}
	}
	
	/// <summary>
	/// MP회복율.
	/// </summary>
	public float mpRecovery
	{
		get
		{
			return m_mpRecoveryRate.value;
		}
	}

	/// <summary>
	/// Bounds for the special stats. HP recovery per damage and reflection damage decrease stop at
	/// 0.8, and damage reflection at 1.0.
	/// </summary>
	protected ClampSecureFloat m_hpRecoveryPerDamage		= new ClampSecureFloat( 0.0f, 0.0f, 0.8f );
	protected ClampSecureFloat m_damageReflection			= new ClampSecureFloat( 0.0f, 0.0f, 1.0f );
	protected ClampSecureFloat m_reflectionDamageDecrease	= new ClampSecureFloat( 0.0f, 0.0f, 0.8f );
	/// <summary>
	/// The only stat here with a negative lower bound, so the cooldown rate can go either way
	/// within ±0.5; the display reads this min for its shown limit.
	/// </summary>
	protected ClampSecureFloat m_skillCoolTimeRate			= new ClampSecureFloat( 0.0f, -0.5f, 0.5f );
	protected ClampSecureFloat m_typeSkillCast				= new ClampSecureFloat( 0.0f, 0.0f, 100.0f );
	protected ClampSecureFloat m_expBonusRate				= new ClampSecureFloat( 0.0f, 0.0f, 100.0f );
	protected ClampSecureFloat m_goldBonusRate				= new ClampSecureFloat( 0.0f, 0.0f, 100.0f );
	protected ClampSecureFloat m_honorBonusRate				= new ClampSecureFloat( 0.0f, 0.0f, 100.0f );
	/// <summary>
	/// MP recovery starts at 1.0 but Calculate_MpRecoveryRate replaces it with the formula's value
	/// alone.
	/// </summary>
	protected ClampSecureFloat m_mpRecoveryRate				= new ClampSecureFloat( 1.0f, 0.0f, 100.0f );
	/// <summary>
	/// Healing starts at 1.0 and stays within 0..2. The display subtracts 1.0, so 1.15 is shown as
	/// 0.15.
	/// </summary>
	protected ClampSecureFloat m_healingPowerRate			= new ClampSecureFloat( 1.0f, 0.0f, 2.0f );
	#endregion //Special
	#region Resist & TypeSkillBlock
	
	public float healingPowerRate
	{
		get
		{
			return m_healingPowerRate.value;
		}
	}
	
	/// <summary>
	/// 속성 저항율
	/// </summary>
	public float GetResistRate( Hero_Formula_Info.eType i_eType )
	{
		// Any element index of 4 or more returns 0 instead of reading past the four-entry array.
		if( 4 <= (int)i_eType )
			return 0.0f;
		
		return m_arrayResistRate[(int)i_eType].value;
	}
	
	/// <summary>
	/// 속성 스킬 무력화
	/// </summary>
	public float GetTypeSkillBlock( Hero_Formula_Info.eType i_eType )
	{		
		if( 4 <= (int)i_eType )
			return 0.0f;
		
		return m_arrayTypeSkillBlock[(int)i_eType].value;
	}
	
	/// <summary>
	/// Rolls with the element's block value on its 0..100 scale; out-of-range elements never block.
	/// </summary>
	public bool IsTypeSkillBlock( Hero_Formula_Info.eType i_eType )
	{
		if( 4 <= (int)i_eType )
			return false;
		
		return Formula.CheckDice100( GetTypeSkillBlock( i_eType ) );
	}

	/// <summary>
	/// Index 0..3 is the element type; the constructor creates the entries and the Calculate_
	/// methods overwrite their values on every Refresh.
	/// </summary>
	protected ClampSecureFloat[] m_arrayResistRate		= new ClampSecureFloat[4];
	protected ClampSecureFloat[] m_arrayTypeSkillBlock	= new ClampSecureFloat[4];
	#endregion
	#region Counter
	/// <summary>
	/// 친밀도
	/// </summary>
	public float friendTime
	{
		get
		{
			return m_friendTime.value;
		}
	}
	
	public float deckHeroTime
	{
		get
		{
			return m_deckHeroTime.value;
		}
		
	}

	/// <summary>
	/// Friend time sits within 0..1000000 and is rewritten by Calculate_FriendTime with a base of
	/// 30.
	/// </summary>
	protected ClampSecureFloat m_friendTime		= new ClampSecureFloat( 0.0f, 0.0f, 1000000.0f );
	/// <summary>
	/// No method in this class writes m_deckHeroTime, so deckHeroTime keeps its initial 30.
	/// </summary>
	protected ClampSecureFloat m_deckHeroTime	= new ClampSecureFloat( 30.0f, 0.0f, 1000000.0f );
	#endregion
	#region Buff
	
	/// <summary>
	/// Chance on a 0..100 scale, filled from the formula and equipment values only.
	/// </summary>
	protected ClampSecureFloat m_comboAttackBlockRate = new ClampSecureFloat( 0.0f, 0.0f, 100.0f );
	public float comboAttackBlockRate
	{
		get { return m_comboAttackBlockRate.value; }
	}
	
	/// <summary>
	/// Rolls directly with the 0..100 rate, without the ×100 scaling that the 0..1 rates need.
	/// </summary>
	public bool IsComboAttackBlock()
	{
		return Formula.CheckDice100 (comboAttackBlockRate);
	}

	protected BossDamageAdd m_bossDamageAdd = new BossDamageAdd();
	public float bossDamageAddRate
	{
		get { return m_bossDamageAdd.m_bossDamageAddRate.value; }
	}
	
	public int bossDamageValue
	{
		get { return m_bossDamageAdd.m_bossDamage.value; }
	}
	
	/// <summary>
	/// Scales the 0..1 rate to the percent roll, for example 0.25 × 100 = 25.
	/// </summary>
	public bool IsBossDamageAdd()
	{
		return Formula.CheckDice100( bossDamageAddRate * 100.0f);
	}
	
	/// <summary>
	/// Bounded to 0..1 and taken only from the owning formula's value.
	/// </summary>
	protected ClampSecureFloat m_bossDamageAddDefensivePower = new ClampSecureFloat( 0.0f, 0.0f, 1.0f );
	public float bossDamageAddDefensivePower
	{
		get { return m_bossDamageAddDefensivePower.value; }
	}
	
	/// <summary>
	/// Bounded to 0..0.3, filled from the formula and equipment values.
	/// </summary>
	protected ClampSecureFloat m_skillDamageDown = new ClampSecureFloat( 0.0f, 0.0f, 0.3f );
	public float skillDamageDown
	{
		get { return m_skillDamageDown.value; }
	}
	
	#endregion
	
	/// <summary>
	/// Created with zero values at field initialisation; InitializeFormulaStatus overwrites them
	/// from the record.
	/// </summary>
	protected FighterHeroAttributeBuff m_fighterAttributeBuff = new FighterHeroAttributeBuff();

	public float fighterActionBlock 
	{
		get { return m_fighterAttributeBuff.fighterHeroAttribute_DamageAcitionBlock.value; }
	}
	
	public float fighterDamageDown
	{
		get { return m_fighterAttributeBuff.fighterHeroAttribute_DamageDownRate.value; }
	}
	
	/// <summary>
	/// A hit skill index of 0 is never blocked; any other index rolls with the 0..1 chance scaled
	/// to a percent, for example 0.2 becomes 20.
	/// </summary>
	public bool IsFighterActionBlock(int i_iHitSkillIndex)
	{
		if( 0 == i_iHitSkillIndex )
			return false;
		
		return Formula.CheckDice100( fighterActionBlock * 100.0f );
	}

	/// <summary>
	/// Skill instances by slot. Build_Skill and Refresh_Skill_N_Maintain_SkillCoolTime clear and
	/// rebuild it, so references taken earlier may point at discarded instances.
	/// </summary>
	protected Dictionary< Avatar.eSkillSlot, Formula_Skill > m_dictionarySkill = new Dictionary<Avatar.eSkillSlot, Formula_Skill>( new SkillSlotComparer() );
	/// <summary>
	/// Yields only entries whose slot casts to 0 through 8, in ascending order; entries at any
	/// other slot value are left out. RefreshHeroSkillCoolTime iterates this, so only these slots
	/// get their cooldown reset.
	/// </summary>
	public IEnumerable< Formula_Skill > heroSkills
	{
		get
		{
			for( int i = 0; i < 9; ++i )
			{
				if( true == m_dictionarySkill.ContainsKey( (Avatar.eSkillSlot)i ) )
					yield return m_dictionarySkill[ (Avatar.eSkillSlot)i ];
			}
		}
	}

	/// <summary>
	/// Covers every entry, unlike heroSkills, in the dictionary's own order. Rebuilding the skills
	/// while this enumerator is in use makes its MoveNext throw.
	/// </summary>
	public Dictionary< Avatar.eSkillSlot, Formula_Skill >.Enumerator heroSkillsEnumerator
	{
		get
		{
			return m_dictionarySkill.GetEnumerator();	
		}
	}

	/// <summary>
	/// Must run once after construction and before the stats are read. A failed rune or equipment
	/// placement is logged and skipped rather than aborting, and the method returns true in every
	/// case.
	/// </summary>
	public bool InitializeFormulaStatus()
	{
		// Rune map from slot index to rune index; each entry becomes a Formula_Rune through
		// SetRune.
		Dictionary<int, SecureInt>.Enumerator it = playHeroInfo.runes.GetEnumerator();
        while (it.MoveNext())
		{
			KeyValuePair<int, SecureInt> obj = it.Current;
			Rune_Slot.eResult result = SetRune( obj.Key, obj.Value );
			if( Rune_Slot.eResult.success != result )
			{
				Debug.LogError( "SetRune failed - " + result + " SlotIndex : " + obj.Key + " RuneIndex : " + obj.Value );
			}
		}

		// Equipment keyed by sbyte slot, which must be one of the keys 1..12 made in the
		// constructor.
		foreach( KeyValuePair< sbyte, EquipItemInfo > obj in playHeroInfo.equipItems )
		{
			Equipment_Slot.eResult result = SetEquipment( obj.Key, obj.Value );
			if( Equipment_Slot.eResult.succeeded != result )
			{
				Debug.LogError( "SetEquipment failed - " + result + " SlotIndex : " + obj.Key + " EquipmentIndex : " + obj.Value.Index );
			}
		}
		
		//근거리 hpReflection 처리
		if( Mathf.Abs( (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.ReflectionDamageDecreaseRate ) < float.Epsilon )
		{
			// This branch runs only when the record gives no reflection damage decrease, compared
			// against float.Epsilon to allow for float error. Classes up to 2 get nothing.
			if( playHeroInfo.recordHeroInfo.HeroDescInfo.Class.Value > 2 )
			{
				// Writes into the owning formula's shared value, for example class 4 gives (4 − 2)
				// × 0.05 = 0.1. It has to come before Refresh so that
				// Calculate_ReflectionDamageDecreaseRate sums it.
				formula.formulaValue.reflectionDamageDecreaseRate = ( playHeroInfo.recordHeroInfo.HeroDescInfo.Class.Value - 2 ) * 0.05f;
			}
		}

		// These two fields are set only here; Refresh leaves them alone.
		m_fighterAttributeBuff.fighterHeroAttribute_DamageAcitionBlock.value = playHeroInfo.recordHeroInfo.HeroFormulaInfo.FighterHeroAttribute_ActionBlockRate;
		m_fighterAttributeBuff.fighterHeroAttribute_DamageDownRate.value = playHeroInfo.recordHeroInfo.HeroFormulaInfo.FighterHeroAttribute_DamageDownRate;
		
		// Refresh must come before filling HP, because maxHp is only correct after
		// Calculate_MaxHp.
		Refresh();
		Build_Skill();		
		// Starts at full HP, and the synced HP is seeded with the same value.
		hp = maxHp;
		netSyncHp = hp;

		return true;
	}
	
	/// <summary>
	/// Recomputes each stat from the record, the level values and the bonus accumulators without
	/// touching current HP. In their base form none of these Calculate_ methods reads another
	/// computed stat, so their order does not change the results.
	/// </summary>
	public void Refresh()
	{
		Calculate_MaxHp();
		Calculate_AttackPower();
		Calculate_MagicPower();
		Calculate_AttackDefensivePower();
		Calculate_MagicDefensivePower();		
		Calcualte_AttackSpeed();
		Calculate_MoveSpeed();
		Calculate_Critical();
		Calculate_CriticalAmpRate();
		Calculate_HpRecoveryRatePerDamage();
		Calculate_DamageReflectionRate();
		Calculate_ReflectionDamageDecreaseRate();
		Calculate_TypeSkillCast();
		Calculate_ResistRate();
		Calculate_FriendTime();
		Calculate_TypeSkillBlock();
		Calculate_SkillCoolTimeRate();
		Calculate_ExpBonus();
		Calculate_GoldBonus();
		Calculate_HonorBonus();
		Calculate_MpRecoveryRate();
		Calculate_HealingPowerRate();
		Calculate_ComboAttackBlock();
		Calculate_BossDamageAdd();
		Calculate_BossDamageAddDefensivePower();
		Calculate_SkillDamageDown();
		
		
	}
	
	/// <summary>
	/// Discards all skill instances, along with their cooldowns, and creates new ones from the hero
	/// record. The leader, special and tag skills go in first, then up to nine list skills.
	/// </summary>
	public void Build_Skill()
	{
		m_dictionarySkill.Clear();
		
		Formula_Skill skillInstance = null;
		
		//0. 리더스킬 초기화.
		skillInstance = new Formula_Skill( Avatar.eSkillSlot.LeaderSkill, this, playHeroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo, playHeroInfo.recordHeroInfo.HeroLeaderSkill.AutoCastWeight );
		m_dictionarySkill.Add( Avatar.eSkillSlot.LeaderSkill, skillInstance );
		
		//1. 특수스킬 초기화.
		skillInstance = new Formula_Skill( Avatar.eSkillSlot.SpecialSkill, this, playHeroInfo.recordHeroInfo.HeroSpecialSkill.recordSkillInfo, playHeroInfo.recordHeroInfo.HeroSpecialSkill.AutoCastWeight );
		m_dictionarySkill.Add( Avatar.eSkillSlot.SpecialSkill, skillInstance );
		
		//2. 태그스킬 초기화.
		skillInstance = new Formula_Skill( Avatar.eSkillSlot.TagSkill, this, playHeroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo, playHeroInfo.recordHeroInfo.HeroTagSkill.AutoCastWeight );
		m_dictionarySkill.Add( Avatar.eSkillSlot.TagSkill, skillInstance );
		
		//3. 스킬 리스트 초기화.
		for( int i = 0; i < 9; ++i )
		{
			if( i < playHeroInfo.recordHeroInfo.HeroSkillList.Length )
			{
				skillInstance = new Formula_Skill( (Avatar.eSkillSlot)i, this, playHeroInfo.recordHeroInfo.HeroSkillList[ i ].recordSkillInfo, playHeroInfo.recordHeroInfo.HeroSkillList[ i ].AutoCastWeight );
				m_dictionarySkill.Add( (Avatar.eSkillSlot)i, skillInstance );
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the skills like Build_Skill but keeps cooldowns in progress. Each current coolTime
	/// is saved by slot number and copied onto the new instance in the same slot.
	/// </summary>
	public void Refresh_Skill_N_Maintain_SkillCoolTime()
	{
		// Capacity hint only; more entries still fit.
		Dictionary<int, float> skillCoolTime = new Dictionary<int, float>( 10 );
		
		Dictionary< Avatar.eSkillSlot, Formula_Skill >.Enumerator skillInstances = m_dictionarySkill.GetEnumerator();
		while( skillInstances.MoveNext() )
		{
			Formula_Skill skillInstance = skillInstances.Current.Value;
			// Cooldowns of every entry are saved, the leader, special and tag skills included.
			skillCoolTime.Add( (int)skillInstances.Current.Key, skillInstance.coolTime );
		} //while( skillInstances.MoveNext() )
		
		m_dictionarySkill.Clear();
		Formula_Skill skill = null;
		
		//0. 리더스킬 초기화.
		skill = new Formula_Skill( Avatar.eSkillSlot.LeaderSkill, this, playHeroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo, playHeroInfo.recordHeroInfo.HeroLeaderSkill.AutoCastWeight );
		m_dictionarySkill.Add( Avatar.eSkillSlot.LeaderSkill, skill );
		
		//1. 특수스킬 초기화.
		skill = new Formula_Skill( Avatar.eSkillSlot.SpecialSkill, this, playHeroInfo.recordHeroInfo.HeroSpecialSkill.recordSkillInfo, playHeroInfo.recordHeroInfo.HeroSpecialSkill.AutoCastWeight );
		m_dictionarySkill.Add( Avatar.eSkillSlot.SpecialSkill, skill );
		
		//2. 태그스킬 초기화.
		skill = new Formula_Skill( Avatar.eSkillSlot.TagSkill, this, playHeroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo, playHeroInfo.recordHeroInfo.HeroTagSkill.AutoCastWeight );
		m_dictionarySkill.Add( Avatar.eSkillSlot.TagSkill, skill );
		
		//3. 스킬 리스트 초기화.
		for( int i = 0; i < 9; ++i )
		{
			if( i < playHeroInfo.recordHeroInfo.HeroSkillList.Length )
			{
				skill = new Formula_Skill( (Avatar.eSkillSlot)i, this, playHeroInfo.recordHeroInfo.HeroSkillList[ i ].recordSkillInfo, playHeroInfo.recordHeroInfo.HeroSkillList[ i ].AutoCastWeight );
				
				float coolTime = 0.0f;
				
				// Restoring happens only inside the list loop, so the new leader, special and tag
				// instances do not get their saved cooldown back. A list slot with no saved entry
				// keeps its new instance's value.
				bool bSetCoolTime = skillCoolTime.TryGetValue( i, out coolTime );				
				if( bSetCoolTime )
					skill.coolTime = coolTime;
				
				m_dictionarySkill.Add( (Avatar.eSkillSlot)i, skill );
			}
		}
	}
	
	/// <summary>
	/// Returns null for a slot that holds no skill instead of throwing.
	/// </summary>
	public Formula_Skill GetSkill( Avatar.eSkillSlot i_eSkillSlot )
	{
		if( false == m_dictionarySkill.ContainsKey( i_eSkillSlot ) )
			return null;
		
		return m_dictionarySkill[ i_eSkillSlot ];
	}
	
	/// <summary>
	/// Resets the cooldown only for slots 0..8, as heroSkills yields; level-ups and Resurrection
	/// use this.
	/// </summary>
	public void RefreshHeroSkillCoolTime()
	{
		foreach( var iter in heroSkills )
			iter.coolTime = 0.0f;
	}
	
	/// <summary>
	/// Refills HP to the current maximum and resets the slot 0..8 cooldowns, without recomputing
	/// any stat.
	/// </summary>
	public void Resurrection()
	{
		hp = maxHp;
		RefreshHeroSkillCoolTime();
	}
	
	/// <summary>
	/// Forwards the per-frame update to every skill in the map. Rebuilding the map from inside a
	/// skill's Update would change it mid-enumeration and make MoveNext throw.
	/// </summary>
	public void Update()
	{
		Dictionary< Avatar.eSkillSlot, Formula_Skill >.Enumerator skillInstances = m_dictionarySkill.GetEnumerator();
		while( skillInstances.MoveNext() )
		{
			Formula_Skill skillInstance = skillInstances.Current.Value;
			skillInstance.Update();
		}		
	}
	#region HP
	/// <summary>
	/// The local hp hides the hp property, so this changes only the maximum. Example: Hp 1000,
	/// HpPerLevel 50, level 32, transcendAddLevel 2 and rate 1.5 give 1000 + 50 × 29 + round(50 × 2
	/// × 1.5) = 2600; a rate sum of 0.2 adds 520, then the flat adds follow.
	/// </summary>
	public virtual void Calculate_MaxHp()
	{
		// Levels below the transcend range grow at the full per-level rate, counting from level 1.
		int hp = ( playHeroInfo.recordHeroInfo.HeroFormulaInfo.Hp + Mathf.RoundToInt( playHeroInfo.recordHeroInfo.HeroFormulaInfo.HpPerLevel * ( level - transcendAddLevel - 1 ) ) );
		// Transcend levels grow at HpPerLevel scaled by transcendStatusRate.
		hp += Mathf.RoundToInt( playHeroInfo.recordHeroInfo.HeroFormulaInfo.HpPerLevel * transcendAddLevel * playHeroInfo.transcendStatusRate );
		// Rate sum from eight parts, including upgradeRate and the essence stamp rate.
		float hpRate = formulaValueRune.maxHpRate + formulaValueEquipment.maxHpRate + formula.formulaValue.maxHpRate + upgradeRate + formulaEventValue.maxHpRate + formulaCharacterStatusUpValue.maxHpRate + formulaExtensionValue.maxHpRate + formulaEssenceStampValue.maxHpRate;
		// Flat adds come from six sources; the essence stamp accumulator adds none.
		m_hp.max = hp + Mathf.RoundToInt( hp * hpRate ) + formulaValueRune.maxHpAdd + formulaValueEquipment.maxHpAdd + formula.formulaValue.maxHpAdd + formulaEventValue.maxHpAdd + formulaCharacterStatusUpValue.maxHpAdd + formulaExtensionValue.maxHpAdd;
	}
	#endregion
	#region Power
	/// <summary>
	/// Base plus level growth split as in Calculate_MaxHp, then the rate sum, then flat adds.
	/// Example: value 200 and a rate sum of 0.35 give round(70) = 70, so 270, and flat adds of 15
	/// make 285; Mathf.RoundToInt sends exact halves to the even integer.
	/// </summary>
	public virtual void Calculate_AttackPower()
	{
		int value = ( playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackPower + Mathf.RoundToInt( playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackPowerPerLevel * ( level - transcendAddLevel - 1 ) ) );
		value += Mathf.RoundToInt( playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackPowerPerLevel * transcendAddLevel * playHeroInfo.transcendStatusRate );
		m_attackPower.value = value + Mathf.RoundToInt( value
                                                       * ( formulaValueRune.allPowerRate + formulaValueRune.attackPowerRate
                                                          + formulaValueEquipment.allPowerRate + formulaValueEquipment.attackPowerRate
                                                          + formula.formulaValue.allPowerRate + formula.formulaValue.attackPowerRate + upgradeRate
                                                          + formulaEventValue.allPowerRate + formulaEventValue.attackPowerRate 
                                                          + formulaCharacterStatusUpValue.allPowerRate + formulaCharacterStatusUpValue.attackPowerRate
                                                          + formulaExtensionValue.allPowerRate + formulaExtensionValue.attackPowerRate
                                                          + formulaEssenceStampValue.attackPowerRate)
                                                       )
                               + formulaValueRune.allPowerAdd + formulaValueRune.attackPowerAdd
                               + formulaValueEquipment.allPowerAdd + formulaValueEquipment.attackPowerAdd
                               + formula.formulaValue.allPowerAdd + formula.formulaValue.attackPowerAdd
                               + formulaEventValue.allPowerAdd + formulaEventValue.attackPowerAdd
                               + formulaCharacterStatusUpValue.allPowerAdd + formulaCharacterStatusUpValue.attackPowerAdd
                               + formulaExtensionValue.allPowerAdd + formulaExtensionValue.attackPowerAdd;
	}
	
	/// <summary>
	/// Same shape as the attack power calculation, using the magic rates and adds. The essence
	/// stamp source contributes only its magic power rate.
	/// </summary>
	public virtual void Calculate_MagicPower()
	{
		int value = ( playHeroInfo.recordHeroInfo.HeroFormulaInfo.MagicPower + Mathf.RoundToInt( playHeroInfo.recordHeroInfo.HeroFormulaInfo.MagicPowerPerLevel * ( level - transcendAddLevel - 1 ) ) );
		value += Mathf.RoundToInt( playHeroInfo.recordHeroInfo.HeroFormulaInfo.MagicPowerPerLevel * transcendAddLevel * playHeroInfo.transcendStatusRate );
		m_magicPower.value = value + Mathf.RoundToInt( value 
                                                      * ( formulaValueRune.allPowerRate + formulaValueRune.magicPowerRate 
                                                         + formulaValueEquipment.allPowerRate + formulaValueEquipment.magicPowerRate 
                                                         + formula.formulaValue.allPowerRate + formula.formulaValue.magicPowerRate + upgradeRate 
                                                         + formulaEventValue.allPowerRate + formulaEventValue.magicPowerRate 
                                                         + formulaCharacterStatusUpValue.allPowerRate + formulaCharacterStatusUpValue.magicPowerRate 
                                                         + formulaExtensionValue.allPowerRate + formulaExtensionValue.magicPowerRate
                                                         + formulaEssenceStampValue.magicPowerRate ) 
                                                      )
                              + formulaValueRune.allPowerAdd + formulaValueRune.magicPowerAdd 
                              + formulaValueEquipment.allPowerAdd + formulaValueEquipment.magicPowerAdd 
                              + formula.formulaValue.allPowerAdd + formula.formulaValue.magicPowerAdd 
                              + formulaEventValue.allPowerAdd + formulaEventValue.magicPowerAdd 
                              + formulaCharacterStatusUpValue.allPowerAdd + formulaCharacterStatusUpValue.magicPowerAdd 
                              + formulaExtensionValue.allPowerAdd + formulaExtensionValue.magicPowerAdd;
	}
	
	/// <summary>
	/// Defence uses the all-defence and physical-defence pairs from each source, plus upgradeRate.
	/// The essence stamp source gives only its physical defence rate.
	/// </summary>
	public virtual void Calculate_AttackDefensivePower()
	{
		int value = ( playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackDefensivePower + Mathf.RoundToInt( playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackDefensivePowerPerLevel * ( level - transcendAddLevel - 1 ) ) );
		value += Mathf.RoundToInt( playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackDefensivePowerPerLevel * transcendAddLevel * playHeroInfo.transcendStatusRate );
		m_attackDefensivePower.value = value + Mathf.RoundToInt( value 
                                                                * ( formulaValueRune.allDefensivePowerRate + formulaValueRune.attackDefensivePowerRate 
                                                                   + formulaValueEquipment.allDefensivePowerRate + formulaValueEquipment.attackDefensivePowerRate 
                                                                   + formula.formulaValue.allDefensivePowerRate + formula.formulaValue.attackDefensivePowerRate + upgradeRate 
                                                                   + formulaEventValue.allDefensivePowerRate + formulaEventValue.attackDefensivePowerRate 
                                                                   + formulaCharacterStatusUpValue.allDefensivePowerRate + formulaCharacterStatusUpValue.attackDefensivePowerRate
                                                                   + formulaExtensionValue.allDefensivePowerRate + formulaExtensionValue.attackDefensivePowerRate
                                                                   + formulaEssenceStampValue.attackDefensivePowerRate) 
                                                                ) 
                                      + formulaValueRune.allDefensivePowerAdd + formulaValueRune.attackDefensivePowerAdd 
                                      + formulaValueEquipment.allDefensivePowerAdd + formulaValueEquipment.attackDefensivePowerAdd 
                                      + formula.formulaValue.allDefensivePowerAdd + formula.formulaValue.attackDefensivePowerAdd 
                                      + formulaEventValue.allDefensivePowerAdd + formulaEventValue.attackDefensivePowerAdd 
                                      + formulaCharacterStatusUpValue.allDefensivePowerAdd + formulaCharacterStatusUpValue.attackDefensivePowerAdd 
                                      + formulaExtensionValue.allDefensivePowerAdd + formulaExtensionValue.attackDefensivePowerAdd;
	}
	
	/// <summary>
	/// Mirror of the physical defence calculation using the magic defence rates and adds.
	/// </summary>
	public virtual void Calculate_MagicDefensivePower()
	{
		int value = ( playHeroInfo.recordHeroInfo.HeroFormulaInfo.MagicDefensivePower + Mathf.RoundToInt( playHeroInfo.recordHeroInfo.HeroFormulaInfo.MagicDefensivePowerPerLevel * ( level - transcendAddLevel - 1 ) ) );
		value += Mathf.RoundToInt( playHeroInfo.recordHeroInfo.HeroFormulaInfo.MagicDefensivePowerPerLevel * transcendAddLevel * playHeroInfo.transcendStatusRate );
		m_magicDefensivePower.value = value + Mathf.RoundToInt( value 
                                                               * ( formulaValueRune.allDefensivePowerRate + formulaValueRune.magicDefensivePowerRate 
                                                                  + formulaValueEquipment.allDefensivePowerRate + formulaValueEquipment.magicDefensivePowerRate
                                                                  + formula.formulaValue.allDefensivePowerRate + formula.formulaValue.magicDefensivePowerRate + upgradeRate 
                                                                  + formulaEventValue.allDefensivePowerRate + formulaEventValue.magicDefensivePowerRate 
                                                                  + formulaCharacterStatusUpValue.allDefensivePowerRate + formulaCharacterStatusUpValue.magicDefensivePowerRate
                                                                  + formulaExtensionValue.allDefensivePowerRate + formulaExtensionValue.magicDefensivePowerRate
                                                                  + formulaEssenceStampValue.magicDefensivePowerRate ) 
                                                               ) 
                                       + formulaValueRune.allDefensivePowerAdd + formulaValueRune.magicDefensivePowerAdd 
                                       + formulaValueEquipment.allDefensivePowerAdd + formulaValueEquipment.magicDefensivePowerAdd 
                                       + formula.formulaValue.allDefensivePowerAdd + formula.formulaValue.magicDefensivePowerAdd 
                                       + formulaEventValue.allDefensivePowerAdd + formulaEventValue.magicDefensivePowerAdd 
                                       + formulaCharacterStatusUpValue.allDefensivePowerAdd + formulaCharacterStatusUpValue.magicDefensivePowerAdd 
                                       + formulaExtensionValue.allDefensivePowerAdd + formulaExtensionValue.magicDefensivePowerAdd;
	}
	
	/// <summary>
	/// Attack speed has no flat add, no upgradeRate and no essence part. Example: base 1.0 with a
	/// rate sum of 0.2 gives 1.2, within the 0.5..5.0 bounds.
	/// </summary>
	public virtual void Calcualte_AttackSpeed()
	{
		float defaultAttackSpeed = (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackSpeed;
        m_attackSpeed.value = defaultAttackSpeed + defaultAttackSpeed * ( formulaValueRune.attackSpeedRate + formulaValueEquipment.attackSpeedRate + formula.formulaValue.attackSpeedRate + formulaEventValue.attackSpeedRate + formulaCharacterStatusUpValue.attackSpeedRate + formulaExtensionValue.attackSpeedRate );
	}
	
	/// <summary>
	/// Base times one plus the rate sum, then flat adds; any speed set through NetSync is replaced
	/// here.
	/// </summary>
	public virtual void Calculate_MoveSpeed()
	{
		m_moveSpeed.value = (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed + (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed * ( formulaValueRune.moveSpeedRate + formulaValueEquipment.moveSpeedRate + formula.formulaValue.moveSpeedRate + formulaEventValue.moveSpeedRate + formulaCharacterStatusUpValue.moveSpeedRate + formulaExtensionValue.moveSpeedRate )
                + formulaValueRune.moveSpeedAdd + formulaValueEquipment.moveSpeedAdd + formula.formulaValue.moveSpeedAdd + formulaEventValue.moveSpeedAdd + formulaCharacterStatusUpValue.moveSpeedAdd + formulaExtensionValue.moveSpeedAdd;
	}
	#endregion
	#region Additive
	/// <summary>
	/// Record base plus six flat adds on the 0..100 scale, with no rate multiplier.
	/// </summary>
	public virtual void Calculate_Critical()
	{
		m_critical.value = (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.Critical
                + formulaValueRune.criticalAdd + formulaValueEquipment.criticalAdd + formula.formulaValue.criticalAdd + formulaEventValue.criticalAdd + formulaCharacterStatusUpValue.criticalAdd + formulaExtensionValue.criticalAdd;
	}
	
	/// <summary>
	/// Record base plus six flat adds; no rate applies.
	/// </summary>
	public virtual void Calculate_CriticalAmpRate()
	{
		m_criticalAmpRate.value = (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.CriticalAmpRate
                + formulaValueRune.criticalAmpRateAdd + formulaValueEquipment.criticalAmpRateAdd + formula.formulaValue.criticalAmpRateAdd + formulaEventValue.criticalAmpRateAdd + formulaCharacterStatusUpValue.criticalAmpRateAdd + formulaExtensionValue.criticalAmpRateAdd;
	}
	#endregion
	#region Special
	/// <summary>
	/// The recovery, reflection and reflection decrease stats are each the record base plus six
	/// flat terms, bounded by their fields.
	/// </summary>
	public virtual void Calculate_HpRecoveryRatePerDamage()
	{
		m_hpRecoveryPerDamage.value = (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.HpRecoveryRatePerDamage
                + formulaValueRune.hpRecoveryPerDamageRate + formulaValueEquipment.hpRecoveryPerDamageRate + formula.formulaValue.hpRecoveryPerDamageRate + formulaEventValue.hpRecoveryPerDamageRate + formulaCharacterStatusUpValue.hpRecoveryPerDamageRate + formulaExtensionValue.hpRecoveryPerDamageRate;
	}
	
	public virtual void Calculate_DamageReflectionRate()
	{
		m_damageReflection.value = (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.DamageReflectionRate
                + formulaValueRune.damageReflectionRate + formulaValueEquipment.damageReflectionRate + formula.formulaValue.damageReflectionRate + formulaEventValue.damageReflectionRate + formulaCharacterStatusUpValue.damageReflectionRate + formulaExtensionValue.damageReflectionRate;
	}
	
	public virtual void Calculate_ReflectionDamageDecreaseRate()
	{
		m_reflectionDamageDecrease.value = (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.ReflectionDamageDecreaseRate
                + formulaValueRune.reflectionDamageDecreaseRate + formulaValueEquipment.reflectionDamageDecreaseRate + formula.formulaValue.reflectionDamageDecreaseRate + formulaEventValue.reflectionDamageDecreaseRate + formulaCharacterStatusUpValue.reflectionDamageDecreaseRate + formulaExtensionValue.reflectionDamageDecreaseRate;
	}
	
	/// <summary>
	/// Only the rune, equipment and formula values count here; there is no record base and no
	/// event, status-up or extension part.
	/// </summary>
	public virtual void Calculate_SkillCoolTimeRate()
	{
		m_skillCoolTimeRate.value = (float) formulaValueRune.skillCoolTimeRate + formulaValueEquipment.skillCoolTimeRate + formula.formulaValue.skillCoolTimeRate;
	}
	
	/// <summary>
	/// Unlike the power stats, growth uses the full level with no transcend split. Example: base 5,
	/// 0.1 per level, level 31 gives 5 + 0.1 × 30 = 8 before the adds.
	/// </summary>
	public virtual void Calculate_TypeSkillCast()
	{
		float value = (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.TypeSkillCast + (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.TypeSkillCastPerLevel * ( level - 1 );
		m_typeSkillCast.value = value + formulaValueRune.typeSkillCastAdd + formulaValueEquipment.typeSkillCastAdd
                + formula.formulaValue.typeSkillCastAdd + formulaEventValue.typeSkillCastAdd + formulaCharacterStatusUpValue.typeSkillCastAdd + formulaExtensionValue.typeSkillCastAdd;
	}
	#endregion
	#region Resist & TypeSkillBlock
	/// <summary>
	/// Per element: the record base, the element-specific adds from rune, equipment and formula,
	/// and the all-element adds from six sources. The total is then capped by the record's
	/// MaxResistRate for that element, for example 0.1 + 0.05 + 0.1 = 0.25 under a cap of 0.5 stays
	/// 0.25.
	/// </summary>
	public virtual void Calculate_ResistRate()
	{
		for( int i = 0; i < 4; i++ )
		{
			float value = (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ i ].ResistRate;
			float resistRate = value + formulaValueRune.GetResistRateAdd( (Hero_Formula_Info.eType)i )
                + formulaValueEquipment.GetResistRateAdd( (Hero_Formula_Info.eType)i ) + formula.formulaValue.GetResistRateAdd( (Hero_Formula_Info.eType)i )
                + formulaValueRune.allResistRateAdd + formulaValueEquipment.allResistRateAdd + formula.formulaValue.allResistRateAdd + formulaEventValue.allResistRateAdd + formulaCharacterStatusUpValue.allResistRateAdd + formulaExtensionValue.allResistRateAdd;
			
			//100은 1과 같은 값.
			resistRate = Mathf.Min( resistRate, (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ i ].MaxResistRate );
			m_arrayResistRate[ (int)i ].value = resistRate;
		}
	}
	
	/// <summary>
	/// 속성 스킬 무력화
	/// </summary>
	public virtual void Calculate_TypeSkillBlock()
	{
		// Like the resist sum but with no per-element cap from the record; only the field's 0..100
		// bounds apply.
		for( int i = 0; i < 4; i++ )
		{
			float value = (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ i ].TypeSkillBlock;
			m_arrayTypeSkillBlock[ i ].value = value + formulaValueRune.allTypeSkillBlockAdd + formulaValueEquipment.allTypeSkillBlockAdd
                + formula.formulaValue.allTypeSkillBlockAdd + formulaEventValue.allTypeSkillBlockAdd + formulaCharacterStatusUpValue.allTypeSkillBlockAdd + formulaExtensionValue.allTypeSkillBlockAdd
                + formulaValueRune.GetTypeSkillBlockAdd( (Hero_Formula_Info.eType)i ) + formulaValueEquipment.GetTypeSkillBlockAdd( (Hero_Formula_Info.eType)i ) + formula.formulaValue.GetTypeSkillBlockAdd( (Hero_Formula_Info.eType)i );
		}
	}
	#endregion
	#region Rune
	/// <summary>
	/// An unknown slot returns invalidSlot before any rune object is made. Otherwise the slot's own
	/// result is passed back. Refresh is not called here, so a caller changing runes later must
	/// refresh the stats.
	/// </summary>
	public Rune_Slot.eResult SetRune( int i_iSlotIndex, int i_iRuneIndex )
	{
		if( false == m_dictionaryRuneSlot.ContainsKey( i_iSlotIndex ) )
			return Rune_Slot.eResult.invalidSlot;
		
		// The rune object is bound to this status and wraps only the rune index.
		Formula_Rune rune = new Formula_Rune( this, i_iRuneIndex );
		
		return m_dictionaryRuneSlot[ i_iSlotIndex ].SetRune( rune );
	}
	#endregion

	#region Equipment
	/// <summary>
	/// Same pattern as SetRune for the 1..12 equipment slots; it also leaves the Refresh call to
	/// the caller.
	/// </summary>
	public Equipment_Slot.eResult SetEquipment( int i_iSlotIndex, EquipItemInfo i_equipItemInfo )
	{
		if( false == m_dictionaryEquipmentSlot.ContainsKey( i_iSlotIndex ) )
			return Equipment_Slot.eResult.invalidSlot;

        Formula_Equipment equipment = new Formula_Equipment(this, i_equipItemInfo);

        Equipment_Slot.eResult result = m_dictionaryEquipmentSlot[i_iSlotIndex].SetEquipment(equipment);

		return result;
	}

	#endregion
	#region Counter
	
	/// <summary>
	/// A base of 30 plus the rune, equipment and formula contributions.
	/// </summary>
	public virtual void Calculate_FriendTime()
	{
		m_friendTime.value = 30 + 
				formulaValueRune.friendTime + 
				formulaValueEquipment.friendTime + 
                formula.formulaValue.friendTime;
	}

	/// <summary>
	/// No record base: with every source at zero the exp setter grants no bonus.
	/// </summary>
	public virtual void Calculate_ExpBonus()
	{
		m_expBonusRate.value = formulaValueRune.expBonusRate + formulaValueEquipment.expBonusRate + formula.formulaValue.expBonusRate + formulaEventValue.expBonusRate + formulaCharacterStatusUpValue.expBonusRate + formulaExtensionValue.expBonusRate;
	}
	
	public virtual void Calculate_GoldBonus()
	{
		m_goldBonusRate.value = formulaValueRune.goldBonusRate + formulaValueEquipment.goldBonusRate + formula.formulaValue.goldBonusRate + formulaEventValue.goldBonusRate + formulaCharacterStatusUpValue.goldBonusRate + formulaExtensionValue.goldBonusRate;
	}
	
	public virtual void Calculate_HonorBonus()
	{
		m_honorBonusRate.value = formulaValueRune.honorBonusRate + formulaValueEquipment.honorBonusRate + formula.formulaValue.honorBonusRate + formulaEventValue.honorBonusRate + formulaCharacterStatusUpValue.honorBonusRate + formulaExtensionValue.honorBonusRate;
	}
	
	/// <summary>
	/// Taken from the formula's value alone, replacing the initial 1.0.
	/// </summary>
	public virtual void Calculate_MpRecoveryRate()
	{
		m_mpRecoveryRate.value = formula.formulaValue.mpRecoveryRate;
	}
	
	/// <summary>
	/// Sum of four sources only; the initial 1.0 is overwritten on the first Refresh.
	/// </summary>
	public virtual void Calculate_HealingPowerRate()
	{
		m_healingPowerRate.value = 
				formula.formulaValue.healingPowerRate + 
				formulaExtensionValue.healingPowerRate + 
				formulaValueRune.healingPowerRate + 
				formulaValueEquipment.healingPowerRate;
	}
	#endregion
	#region Buff
	
	/// <summary>
	/// Only the formula and equipment values feed the combo block chance.
	/// </summary>
	public virtual void Calculate_ComboAttackBlock()
	{
		m_comboAttackBlockRate.value = formula.formulaValue.comboAttackBlockRate + formulaValueEquipment.comboAttackBlockRate;
	}
	
	/// <summary>
	/// Both the chance and the flat amount come from the formula and equipment values.
	/// </summary>
	public virtual void Calculate_BossDamageAdd()
	{
		m_bossDamageAdd.m_bossDamageAddRate.value = formula.formulaValue.bossDamageAddRate + formulaValueEquipment.bossDamageAddRate;
		m_bossDamageAdd.m_bossDamage.value = formula.formulaValue.bossDamageValue + formulaValueEquipment.bossDamageValue;
	}
	
	/// <summary>
	/// Taken from the formula's value alone.
	/// </summary>
	public virtual void Calculate_BossDamageAddDefensivePower()
	{
		m_bossDamageAddDefensivePower.value = formula.formulaValue.bossDamageAddDefensivePower;
	}
	
	/// <summary>
	/// Formula plus equipment, bounded to 0..0.3.
	/// </summary>
	public virtual void Calculate_SkillDamageDown()
	{
		m_skillDamageDown.value = formula.formulaValue.skillDamageDown + formulaValueEquipment.skillDamageDown;
	}
	#endregion
	
	
	
	/// <summary>
	/// Builds one display entry per stat from the current computed values, so it should run after
	/// Refresh. The fourth argument marks the source: 2 when the essence stamp values carry a
	/// matching rate, else 3 for equipment, 1 for runes and 0 for none, checked in that order.
	/// </summary>
	public SortedDictionary<Formula.eValue, StatusValueDesc> Build_StatusValueDesc()
	{
		SortedDictionary<Formula.eValue, StatusValueDesc> valueDesc = new SortedDictionary<Formula.eValue, StatusValueDesc>();
		
		SortedDictionary<Formula.eValue, Formula_Value.ValueDesc> valueRuneDesc = formulaValueRune.Build_ValueDesc();
		SortedDictionary<Formula.eValue, Formula_Value.ValueDesc> valueEquipmentDesc = formulaValueEquipment.Build_ValueDesc();
		// Despite its name this is built from formulaEssenceStampValue, not formulaExtensionValue.
		SortedDictionary<Formula.eValue, Formula_Value.ValueDesc> valueExtensionDesc = formulaEssenceStampValue.Build_ValueDesc();
		
		//HP
		if(valueExtensionDesc.ContainsKey(Formula.eValue.maxhp_rate) == true)
		{
			// The essence stamp check comes first, so its code 2 wins even when equipment or runes
			// also add to HP.
			valueDesc.Add (Formula.eValue.hp, new StatusValueDesc(Formula.eValue.hp, maxHp, 0, 2));
		}
		else if(valueEquipmentDesc.ContainsKey(Formula.eValue.maxhp_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.maxhp_rate) == true)
		{
			valueDesc.Add (Formula.eValue.hp, new StatusValueDesc(Formula.eValue.hp, maxHp, 0, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.maxhp_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.maxhp_rate) == true)
		{
			valueDesc.Add (Formula.eValue.hp, new StatusValueDesc(Formula.eValue.hp, maxHp, 0, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.hp, new StatusValueDesc(Formula.eValue.hp, maxHp, 0, 0));
		}
		
		//Power
		if(valueExtensionDesc.ContainsKey(Formula.eValue.attackpower_rate) == true)
		{
			// Only the attack power rate key is checked on the essence side, while equipment and
			// runes also match the all-power and flat keys.
			valueDesc.Add (Formula.eValue.attackpower, new StatusValueDesc(Formula.eValue.attackpower, attackPower, 0, 2));
		}
		else if(
				  valueEquipmentDesc.ContainsKey(Formula.eValue.allpower_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.attackpower_add) == true
					|| valueEquipmentDesc.ContainsKey(Formula.eValue.allpower_rate) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.attackpower_rate) == true
				)
		{
			valueDesc.Add (Formula.eValue.attackpower, new StatusValueDesc(Formula.eValue.attackpower, attackPower, 0, 3));
		}
		else if(
				valueRuneDesc.ContainsKey(Formula.eValue.allpower_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.attackpower_add) == true
				|| valueRuneDesc.ContainsKey(Formula.eValue.allpower_rate) == true || valueRuneDesc.ContainsKey(Formula.eValue.attackpower_rate) == true
				)
		{
			valueDesc.Add (Formula.eValue.attackpower, new StatusValueDesc(Formula.eValue.attackpower, attackPower, 0, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.attackpower, new StatusValueDesc(Formula.eValue.attackpower, attackPower, 0, 0));
		}

		if(valueExtensionDesc.ContainsKey(Formula.eValue.magicpower_rate) == true)
		{
			// Magic power follows the same priority with the magic keys.
			valueDesc.Add (Formula.eValue.magicpower, new StatusValueDesc(Formula.eValue.magicpower, magicPower, 0, 2));
		}
		else if(
				valueEquipmentDesc.ContainsKey(Formula.eValue.allpower_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.magicpower_add) == true
					|| valueEquipmentDesc.ContainsKey(Formula.eValue.allpower_rate) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.magicpower_rate) == true
				)
		{
			valueDesc.Add (Formula.eValue.magicpower, new StatusValueDesc(Formula.eValue.magicpower, magicPower, 0, 3));
		}
		else if(
				valueRuneDesc.ContainsKey(Formula.eValue.allpower_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.magicpower_add) == true
				|| valueRuneDesc.ContainsKey(Formula.eValue.allpower_rate) == true || valueRuneDesc.ContainsKey(Formula.eValue.magicpower_rate) == true
				)
		{
			valueDesc.Add (Formula.eValue.magicpower, new StatusValueDesc(Formula.eValue.magicpower, magicPower, 0, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.magicpower, new StatusValueDesc(Formula.eValue.magicpower, magicPower, 0, 0));
		}
		
		//defensive power
		if(valueExtensionDesc.ContainsKey(Formula.eValue.attackdefensivepower_rate) == true)
		{
			valueDesc.Add (Formula.eValue.attackdefensivepower, new StatusValueDesc(Formula.eValue.attackdefensivepower, attackDefensivePower, 0, 2));
		}
		else if(
				valueEquipmentDesc.ContainsKey(Formula.eValue.alldefensivepower_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.attackdefensivepower_add) == true
					|| valueEquipmentDesc.ContainsKey(Formula.eValue.alldefensivepower_rate) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.attackdefensivepower_rate) == true
				)
		{
			valueDesc.Add (Formula.eValue.attackdefensivepower, new StatusValueDesc(Formula.eValue.attackdefensivepower, attackDefensivePower, 0, 3));
		}
		else if(
				valueRuneDesc.ContainsKey(Formula.eValue.alldefensivepower_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.attackdefensivepower_add) == true
				|| valueRuneDesc.ContainsKey(Formula.eValue.alldefensivepower_rate) == true || valueRuneDesc.ContainsKey(Formula.eValue.attackdefensivepower_rate) == true
				)
		{
			valueDesc.Add (Formula.eValue.attackdefensivepower, new StatusValueDesc(Formula.eValue.attackdefensivepower, attackDefensivePower, 0, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.attackdefensivepower, new StatusValueDesc(Formula.eValue.attackdefensivepower, attackDefensivePower, 0, 0));
		}

		if(valueExtensionDesc.ContainsKey(Formula.eValue.magicdefensivepower_rate) == true)
		{
			valueDesc.Add (Formula.eValue.magicdefensivepower, new StatusValueDesc(Formula.eValue.magicdefensivepower, magicDefensivePower, 0, 2));
		}
		else if(
				valueEquipmentDesc.ContainsKey(Formula.eValue.alldefensivepower_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.magicdefensivepower_add) == true
					|| valueEquipmentDesc.ContainsKey(Formula.eValue.alldefensivepower_rate) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.magicdefensivepower_rate) == true
				)
		{
			valueDesc.Add (Formula.eValue.magicdefensivepower, new StatusValueDesc(Formula.eValue.magicdefensivepower, magicDefensivePower, 0, 3));
		}
		else if(
				valueRuneDesc.ContainsKey(Formula.eValue.alldefensivepower_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.magicdefensivepower_add) == true
				|| valueRuneDesc.ContainsKey(Formula.eValue.alldefensivepower_rate) == true || valueRuneDesc.ContainsKey(Formula.eValue.magicdefensivepower_rate) == true
				)
		{
			valueDesc.Add (Formula.eValue.magicdefensivepower, new StatusValueDesc(Formula.eValue.magicdefensivepower, magicDefensivePower, 0, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.magicdefensivepower, new StatusValueDesc(Formula.eValue.magicdefensivepower, magicDefensivePower, 0, 0));
		}
		
		//Hero
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.attackspeed_rate) == true)
		{
			// Attack speed is shown as the gain over the record base, for example 1.2 − 1.0 = 0.2,
			// and has no essence branch.
			valueDesc.Add (Formula.eValue.attackspeed_rate, new StatusValueDesc(Formula.eValue.attackspeed_rate, attackSpeed - playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackSpeed, 0, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.attackspeed_rate) == true)
		{
			valueDesc.Add (Formula.eValue.attackspeed_rate, new StatusValueDesc(Formula.eValue.attackspeed_rate, attackSpeed - playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackSpeed, 0, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.attackspeed_rate, new StatusValueDesc(Formula.eValue.attackspeed_rate, attackSpeed - playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackSpeed, 0, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.movespeed_rate) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.movespeed_add) == true)
		{
			// Move speed shows the full computed value, not just the gain.
			valueDesc.Add (Formula.eValue.movespeed, new StatusValueDesc(Formula.eValue.movespeed, moveSpeed, 0, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.movespeed_rate) == true || valueRuneDesc.ContainsKey(Formula.eValue.movespeed_add) == true)
		{
			valueDesc.Add (Formula.eValue.movespeed, new StatusValueDesc(Formula.eValue.movespeed, moveSpeed, 0, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.movespeed, new StatusValueDesc(Formula.eValue.movespeed, moveSpeed, 0, 0));
		}


		if(valueEquipmentDesc.ContainsKey(Formula.eValue.critical_add) == true)
		{
			// The third argument is the shown limit, here m_critical.max, which is 100.
			valueDesc.Add (Formula.eValue.critical_add, new StatusValueDesc(Formula.eValue.critical_add, critical, m_critical.max, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.critical_add) == true)
		{
			valueDesc.Add (Formula.eValue.critical_add, new StatusValueDesc(Formula.eValue.critical_add, critical, m_critical.max, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.critical_add, new StatusValueDesc(Formula.eValue.critical_add, critical, m_critical.max, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.criticalamprate_add) == true)
		{
			valueDesc.Add (Formula.eValue.criticalamprate_add, new StatusValueDesc(Formula.eValue.criticalamprate_add, criticalAmpRate, 0, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.criticalamprate_add) == true)
		{
			valueDesc.Add (Formula.eValue.criticalamprate_add, new StatusValueDesc(Formula.eValue.criticalamprate_add, criticalAmpRate, 0, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.criticalamprate_add, new StatusValueDesc(Formula.eValue.criticalamprate_add, criticalAmpRate, 0, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.hprecoveryperdamage_rate) == true)
		{
			// Rate bounds are turned into percent for display, for example 0.8 × 100 = 80.
			valueDesc.Add (Formula.eValue.hprecoveryperdamage_rate, new StatusValueDesc(Formula.eValue.hprecoveryperdamage_rate, hpRecoveryPerDamage, m_hpRecoveryPerDamage.max * 100.0f, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.hprecoveryperdamage_rate) == true)
		{
			valueDesc.Add (Formula.eValue.hprecoveryperdamage_rate, new StatusValueDesc(Formula.eValue.hprecoveryperdamage_rate, hpRecoveryPerDamage, m_hpRecoveryPerDamage.max * 100.0f, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.hprecoveryperdamage_rate, new StatusValueDesc(Formula.eValue.hprecoveryperdamage_rate, hpRecoveryPerDamage, m_hpRecoveryPerDamage.max * 100.0f, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.damagereflection_rate) == true)
		{
			valueDesc.Add (Formula.eValue.damagereflection_rate, new StatusValueDesc(Formula.eValue.damagereflection_rate, damageReflection, m_damageReflection.max * 100.0f, 1));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.damagereflection_rate) == true)
		{
			valueDesc.Add (Formula.eValue.damagereflection_rate, new StatusValueDesc(Formula.eValue.damagereflection_rate, damageReflection, m_damageReflection.max * 100.0f, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.damagereflection_rate, new StatusValueDesc(Formula.eValue.damagereflection_rate, damageReflection, m_damageReflection.max * 100.0f, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.reflectiondamagedecrease_rate) == true)
		{
			valueDesc.Add (Formula.eValue.reflectiondamagedecrease_rate, new StatusValueDesc(Formula.eValue.reflectiondamagedecrease_rate, reflectionDamageDecrease, m_reflectionDamageDecrease.max * 100.0f, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.reflectiondamagedecrease_rate) == true)
		{
			valueDesc.Add (Formula.eValue.reflectiondamagedecrease_rate, new StatusValueDesc(Formula.eValue.reflectiondamagedecrease_rate, reflectionDamageDecrease, m_reflectionDamageDecrease.max * 100.0f, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.reflectiondamagedecrease_rate, new StatusValueDesc(Formula.eValue.reflectiondamagedecrease_rate, reflectionDamageDecrease, m_reflectionDamageDecrease.max * 100.0f, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.typeskillcast_add) == true)
		{
			// typeSkillCast is already on a 0..100 scale, so its max of 100 is passed as it is.
			valueDesc.Add (Formula.eValue.typeskillcast_add, new StatusValueDesc(Formula.eValue.typeskillcast_add, typeSkillCast, m_typeSkillCast.max, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.typeskillcast_add) == true)
		{
			valueDesc.Add (Formula.eValue.typeskillcast_add, new StatusValueDesc(Formula.eValue.typeskillcast_add, typeSkillCast, m_typeSkillCast.max, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.typeskillcast_add, new StatusValueDesc(Formula.eValue.typeskillcast_add, typeSkillCast, m_typeSkillCast.max, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.fireresistrate_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.allresistrate_add) == true)
		{
			// Resist limits come from the record's per-element MaxResistRate times 100; indices
			// 0..3 map to Fire, Ice, Electric and Earth. An all-resist key also marks the source.
			valueDesc.Add (Formula.eValue.fireresistrate_add, new StatusValueDesc(Formula.eValue.fireresistrate_add, GetResistRate(Hero_Formula_Info.eType.Fire), (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ 0 ].MaxResistRate * 100.0f, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.fireresistrate_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.allresistrate_add) == true)
		{
			valueDesc.Add (Formula.eValue.fireresistrate_add, new StatusValueDesc(Formula.eValue.fireresistrate_add, GetResistRate(Hero_Formula_Info.eType.Fire), (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ 0 ].MaxResistRate * 100.0f, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.fireresistrate_add, new StatusValueDesc(Formula.eValue.fireresistrate_add, GetResistRate(Hero_Formula_Info.eType.Fire), (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ 0 ].MaxResistRate * 100.0f, 0));            
		}

		if(valueEquipmentDesc.ContainsKey(Formula.eValue.iceresistrate_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.allresistrate_add) == true)
		{
			valueDesc.Add (Formula.eValue.iceresistrate_add, new StatusValueDesc(Formula.eValue.iceresistrate_add, GetResistRate(Hero_Formula_Info.eType.Ice), (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ 1 ].MaxResistRate * 100.0f, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.iceresistrate_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.allresistrate_add) == true)
		{
			valueDesc.Add (Formula.eValue.iceresistrate_add, new StatusValueDesc(Formula.eValue.iceresistrate_add, GetResistRate(Hero_Formula_Info.eType.Ice), (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ 1 ].MaxResistRate * 100.0f, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.iceresistrate_add, new StatusValueDesc(Formula.eValue.iceresistrate_add, GetResistRate(Hero_Formula_Info.eType.Ice), (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ 1 ].MaxResistRate * 100.0f, 0));            
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.electricresistrate_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.allresistrate_add) == true)
		{
			valueDesc.Add (Formula.eValue.electricresistrate_add, new StatusValueDesc(Formula.eValue.electricresistrate_add, GetResistRate(Hero_Formula_Info.eType.Electric), (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ 2 ].MaxResistRate * 100.0f, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.electricresistrate_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.allresistrate_add) == true)
		{
			valueDesc.Add (Formula.eValue.electricresistrate_add, new StatusValueDesc(Formula.eValue.electricresistrate_add, GetResistRate(Hero_Formula_Info.eType.Electric), (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ 2 ].MaxResistRate * 100.0f, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.electricresistrate_add, new StatusValueDesc(Formula.eValue.electricresistrate_add, GetResistRate(Hero_Formula_Info.eType.Electric), (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ 2 ].MaxResistRate * 100.0f, 0));            
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.earthresistrate_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.allresistrate_add) == true)
		{
			valueDesc.Add (Formula.eValue.earthresistrate_add, new StatusValueDesc(Formula.eValue.earthresistrate_add, GetResistRate(Hero_Formula_Info.eType.Earth), (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ 3 ].MaxResistRate * 100.0f, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.earthresistrate_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.allresistrate_add) == true)
		{
			valueDesc.Add (Formula.eValue.earthresistrate_add, new StatusValueDesc(Formula.eValue.earthresistrate_add, GetResistRate(Hero_Formula_Info.eType.Earth), (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ 3 ].MaxResistRate * 100.0f, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.earthresistrate_add, new StatusValueDesc(Formula.eValue.earthresistrate_add, GetResistRate(Hero_Formula_Info.eType.Earth), (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[ 3 ].MaxResistRate * 100.0f, 0));            
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.firetypeskillblock_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.alltypeskillblock_add) == true)
		{
			// Type skill block entries pass a limit of 0.
			valueDesc.Add (Formula.eValue.firetypeskillblock_add, new StatusValueDesc(Formula.eValue.firetypeskillblock_add, GetTypeSkillBlock(Hero_Formula_Info.eType.Fire), 0, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.firetypeskillblock_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.alltypeskillblock_add) == true)
		{
			valueDesc.Add (Formula.eValue.firetypeskillblock_add, new StatusValueDesc(Formula.eValue.firetypeskillblock_add, GetTypeSkillBlock(Hero_Formula_Info.eType.Fire), 0, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.firetypeskillblock_add, new StatusValueDesc(Formula.eValue.firetypeskillblock_add, GetTypeSkillBlock(Hero_Formula_Info.eType.Fire), 0, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.icetypeskillblock_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.alltypeskillblock_add) == true)
		{
			valueDesc.Add (Formula.eValue.icetypeskillblock_add, new StatusValueDesc(Formula.eValue.icetypeskillblock_add, GetTypeSkillBlock(Hero_Formula_Info.eType.Ice), 0, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.icetypeskillblock_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.alltypeskillblock_add) == true)
		{
			valueDesc.Add (Formula.eValue.icetypeskillblock_add, new StatusValueDesc(Formula.eValue.icetypeskillblock_add, GetTypeSkillBlock(Hero_Formula_Info.eType.Ice), 0, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.icetypeskillblock_add, new StatusValueDesc(Formula.eValue.icetypeskillblock_add, GetTypeSkillBlock(Hero_Formula_Info.eType.Ice), 0, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.electrictypeskillblock_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.alltypeskillblock_add) == true)
		{
			valueDesc.Add (Formula.eValue.electrictypeskillblock_add, new StatusValueDesc(Formula.eValue.electrictypeskillblock_add, GetTypeSkillBlock(Hero_Formula_Info.eType.Electric), 0, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.electrictypeskillblock_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.alltypeskillblock_add) == true)
		{
			valueDesc.Add (Formula.eValue.electrictypeskillblock_add, new StatusValueDesc(Formula.eValue.electrictypeskillblock_add, GetTypeSkillBlock(Hero_Formula_Info.eType.Electric), 0, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.electrictypeskillblock_add, new StatusValueDesc(Formula.eValue.electrictypeskillblock_add, GetTypeSkillBlock(Hero_Formula_Info.eType.Electric), 0, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.earthtypeskillblock_add) == true || valueEquipmentDesc.ContainsKey(Formula.eValue.alltypeskillblock_add) == true)
		{
			valueDesc.Add (Formula.eValue.earthtypeskillblock_add, new StatusValueDesc(Formula.eValue.earthtypeskillblock_add, GetTypeSkillBlock(Hero_Formula_Info.eType.Earth), 0, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.earthtypeskillblock_add) == true || valueRuneDesc.ContainsKey(Formula.eValue.alltypeskillblock_add) == true)
		{
			valueDesc.Add (Formula.eValue.earthtypeskillblock_add, new StatusValueDesc(Formula.eValue.earthtypeskillblock_add, GetTypeSkillBlock(Hero_Formula_Info.eType.Earth), 0, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.earthtypeskillblock_add, new StatusValueDesc(Formula.eValue.earthtypeskillblock_add, GetTypeSkillBlock(Hero_Formula_Info.eType.Earth), 0, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.skillcooltime_rate) == true)
		{
			// The shown limit is the absolute lower bound in percent, |−0.5 × 100| = 50.
			valueDesc.Add (Formula.eValue.skillcooltime_rate, new StatusValueDesc(Formula.eValue.skillcooltime_rate, skillCoolTimeRate, Mathf.Abs(m_skillCoolTimeRate.min * 100.0f), 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.skillcooltime_rate) == true)
		{
			valueDesc.Add (Formula.eValue.skillcooltime_rate, new StatusValueDesc(Formula.eValue.skillcooltime_rate, skillCoolTimeRate, Mathf.Abs(m_skillCoolTimeRate.min * 100.0f), 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.skillcooltime_rate, new StatusValueDesc(Formula.eValue.skillcooltime_rate, skillCoolTimeRate, Mathf.Abs(m_skillCoolTimeRate.min * 100.0f), 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.healing_power_rate) == true)
		{
			// Healing is shown as the change from 1.0, and its limit is the raw max of 2.
			valueDesc.Add (Formula.eValue.healing_power_rate, new StatusValueDesc(Formula.eValue.healing_power_rate, healingPowerRate - 1.0f, m_healingPowerRate.max, 1));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.healing_power_rate) == true)
		{
			valueDesc.Add (Formula.eValue.healing_power_rate, new StatusValueDesc(Formula.eValue.healing_power_rate, healingPowerRate - 1.0f, m_healingPowerRate.max, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.healing_power_rate, new StatusValueDesc(Formula.eValue.healing_power_rate, healingPowerRate - 1.0f, m_healingPowerRate.max, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.comboattackblock_rate) == true)
		{
			valueDesc.Add (Formula.eValue.comboattackblock_rate, new StatusValueDesc(Formula.eValue.comboattackblock_rate, comboAttackBlockRate, 0.0f, 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.comboattackblock_rate) == true)
		{
			valueDesc.Add (Formula.eValue.comboattackblock_rate, new StatusValueDesc(Formula.eValue.comboattackblock_rate, comboAttackBlockRate, 0.0f, 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.comboattackblock_rate, new StatusValueDesc(Formula.eValue.comboattackblock_rate, comboAttackBlockRate, 0.0f, 0));
		}
		
		if(valueEquipmentDesc.ContainsKey(Formula.eValue.bossdamage_add) == true)
		{
			// The flat boss damage goes in as the extra argument, and valueName formats it into
			// the label.
			valueDesc.Add (Formula.eValue.bossdamage_add, new StatusValueDesc(Formula.eValue.bossdamage_add, bossDamageAddRate, 0.0f, 3, bossDamageValue));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.bossdamage_add) == true)
		{
			valueDesc.Add (Formula.eValue.bossdamage_add, new StatusValueDesc(Formula.eValue.bossdamage_add, bossDamageAddRate, 0.0f, 1, bossDamageValue));
		}
		else
		{
			valueDesc.Add (Formula.eValue.bossdamage_add, new StatusValueDesc(Formula.eValue.bossdamage_add, bossDamageAddRate, 0.0f, 0, bossDamageValue));
		}

		if(valueEquipmentDesc.ContainsKey(Formula.eValue.skilldamagedown_rate) == true)
		{
			// The shown limit is 0.3 × 100 = 30.
			valueDesc.Add (Formula.eValue.skilldamagedown_rate, new StatusValueDesc(Formula.eValue.skilldamagedown_rate, skillDamageDown, Mathf.Abs(m_skillDamageDown.max * 100.0f), 3));
		}
		else if(valueRuneDesc.ContainsKey(Formula.eValue.skilldamagedown_rate) == true)
		{
			valueDesc.Add (Formula.eValue.skilldamagedown_rate, new StatusValueDesc(Formula.eValue.skilldamagedown_rate, skillDamageDown, Mathf.Abs(m_skillDamageDown.max * 100.0f), 1));
		}
		else
		{
			valueDesc.Add (Formula.eValue.skilldamagedown_rate, new StatusValueDesc(Formula.eValue.skilldamagedown_rate, skillDamageDown, Mathf.Abs(m_skillDamageDown.max * 100.0f), 0));
		}
		
		return valueDesc;
	}
	
	/// <summary>
	/// Read-only display record: the protected setters mean every value is fixed by the
	/// constructor.
	/// </summary>
	public class StatusValueDesc
	{
    	/// <summary>
    	/// The last argument defaults to 0 and matters only for the boss damage entry.
    	/// </summary>
    	public StatusValueDesc(Formula.eValue i_eValue, float i_fValue, float i_fMaxValue, int i_iEffectValue, int i_typeAddValue = 0)
		{			
			type = i_eValue;
			Value = i_fValue;
			maxValue = i_fMaxValue;
			iEffectValue = i_iEffectValue;
            iTypeAddValue = i_typeAddValue;
		}
		
		public Formula.eValue type
		{
			get;
			protected set;
		}
		
		public float Value
		{
			get;
			protected set;
		}
		
		public float maxValue
		{
			get;
			protected set;
		}
		
		public int iEffectValue
		{
			get;
			protected set;
		}

        public int iTypeAddValue
        {
            get;
            protected set;
        }
		
		/// <summary>
		/// Maps the source code to a colour: 1 green, 2 red, 3 blue, anything else white.
		/// </summary>
		public Color color
		{
			get
			{
				if(iEffectValue == 1)
				{
					return Color.green;
				}
				else if(iEffectValue == 2)
				{
					return Color.red;
				}
				else if(iEffectValue == 3)
				{
					return Player_Info.color_blue;	
				}
				
				return Color.white;
			}
		}
		
		/// <summary>
		/// Label and value joined by one space.
		/// </summary>
		public string desc
		{
			get
			{
				return valueName + " " + valueString;
			}
		}

		/// <summary>
		/// Boss damage formats its localized template with iTypeAddValue; every other type takes
		/// its name from Formula.GetFormulaValueName.
		/// </summary>
		public string valueName
		{
			get
			{
				switch ( type ) 
				{
					case Formula.eValue.bossdamage_add:		return string.Format( LocaleString.Find( "Level.FormulaStatus.InvenBossDamageAdd" ), iTypeAddValue );
					default:				return Formula.GetFormulaValueName(type, 0);
				} 
			}
		}
		
		/// <summary>
		/// Resist entries below 1.0 show the value and its limit, while 1.0 or more shows the
		/// immunity text. The other listed types always show value and limit, and the remaining
		/// types show the value alone.
		/// </summary>
		public string valueString
		{
			get
			{
				switch( type )
				{
					case Formula.eValue.fireresistrate_add:
					case Formula.eValue.iceresistrate_add:
					case Formula.eValue.electricresistrate_add:
					case Formula.eValue.earthresistrate_add:
						if(Value < 1.0f)
						{
							return Formula.GetFormulaValue(type, Value) + " / " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), maxValue);
						}
						
						return LocaleString.Find("Level.FormulaStatus.Immunity");
					
					// These types carry a limit already in percent, so it is formatted directly
					// into the percent template.
					case Formula.eValue.hprecoveryperdamage_rate:
					case Formula.eValue.damagereflection_rate:
					case Formula.eValue.reflectiondamagedecrease_rate:
					case Formula.eValue.critical_add:
					case Formula.eValue.skillcooltime_rate:
					case Formula.eValue.typeskillcast_add:
					case Formula.eValue.skilldamagedown_rate:
						return Formula.GetFormulaValue(type, Value) + " / " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), maxValue);
					
					default:
						return Formula.GetFormulaValue(type, Value);
				}		
			}	
		}
	}	
}
