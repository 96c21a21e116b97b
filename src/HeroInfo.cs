/*
 * Models one owned hero: secure stat fields, equipment and rune slots, essence stamp steps, and a
 * lazily built Formula that yields combat stats. CreateFormula packs the current fields, runes,
 * equipment, extension values and stamps into a Play_Hero_Info, then recomputes the transcend
 * levels. The stat getters build the formula on first use, and replacing ExtensionStatus or
 * decoding stamps rebuilds it. recordHeroInfo must be set before the name, class, level cap,
 * transcend and stat members are read, because they dereference it. Clear resets everything, while
 * Refresh resets only identity, level and stats.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ExitGames.Client.Photon.LoadBalancing;

using GameKernel;
using UnityEngine;

public class HeroInfo
{
	public Record_Hero_Info recordHeroInfo; 

	public const int Enchant_LvMax = 5;
	public const int Class_Max = 6;
	public const int EssenceStemp_Max = 14;

	// The two highest classes (Class), whose trial heroes come transcended.
	public enum eJob
	{
		SUMMON = 6,
		SPIRIT = 7,
	}

	/// <summary>
	/// Zero means no hero to IsEmpty. IsSameHero compares only the lowest four digits and the
	/// millions part of this value.
	/// </summary>
	public SecureInt index 					= 0;
	public long char_no = 0;
	public SecureInt exp 						= 0;
	public SecureInt lv 						= 1;
	public SecureInt enchant_lv 				= 0;
	public SecureInt EssenceStemp_Step			= 0;
	public SecureInt enchant_exp 				= 0;
	public SecureInt add_strength 				= 0;
	public SecureInt add_offensive 				= 0;
	public SecureInt add_defensive 				= 0;
	public SecureInt transcend_Step 			= 0;
	/// <summary>
	/// transcend_AddLv is how far lv exceeds the record's LvMax, and transcend_AddLv_MAX is the
	/// allowed excess for the current transcend step. UpdateTranscend sets both.
	/// </summary>
	public SecureInt transcend_AddLv			= 0;
	public SecureInt transcend_AddLv_MAX		= 0;
	public bool used;
	public bool selected;
	public bool choiced;
	public bool owned; //#Repoint
	public bool targeted;
	public bool new_hero;
	public bool empty;	//비어있음
	public bool NewUpdateHero; //#Repoint
	public bool isBuySlotBtn; //#Repoint
	public Avatar heroAvatar;

	public Dictionary<int, RuneInfo> runeInfoList = new Dictionary<int, RuneInfo>();
	
	public Formula formula; 

	public SecureInt event_skill = 0;//#Repoint
	public SecureInt CharacterStatusUp = 0;//#HERODOP
	
	public SecureInt used_totalbattle_week_no = 0;
	public SecureInt used_totalbattle_useCount = 0;
	public SecureInt is_used_totalbattle = 0;


	/// <summary>
	/// Holds the last non-empty stamp string given to SetEssenceStempInfo. It is exposed read-only
	/// through ultimate_dataField.
	/// </summary>
	private string m_ultimate_dataField = string.Empty;
	private bool m_bCharDeleteLock;
	private Dictionary<sbyte, EquipItemInfo>	equipItemInfoList	= new Dictionary<sbyte, EquipItemInfo>();
	private Dictionary<string, SecureInt> 		extensionStatus		= new Dictionary<string, SecureInt>();

	// 신화보석 추가. - 동일 키의 중첩을 허용 하지 않기 위해 키를 Step으로 사용. 
	// Table_Hero_EssenceStamp_Info
	private Dictionary<int, HeroEssenceStempInfoDesc> m_EssenceStempList = new Dictionary<int, HeroEssenceStempInfoDesc>();
	
	// 캐릭터가 삭제불능 상태인지 여부 리턴.
	public bool IsCharDeleteLock
	{
		get
		{
			return m_bCharDeleteLock;
		}
	}

	public void SetCharDeleteLock( bool i_bLock )
	{
		m_bCharDeleteLock = i_bLock;
	}


	public string ultimate_dataField
	{
		get
		{
			return m_ultimate_dataField;
		}
	} 
	
	public Dictionary<sbyte, EquipItemInfo> EquipItemInfoList
	{
		get
		{
			return equipItemInfoList;
		}
	}

	//내부 계산한 증가 수치
	public Dictionary<string, SecureInt> ExtensionStatus
	{
		get
		{ 
			return extensionStatus;
		}
		set
		{ 
			// Replacing the dictionary rebuilds the formula at once. Changing entries inside the
			// returned dictionary does not rebuild it.
			extensionStatus = value; 
			CreateFormula();
		}
	}
	public Dictionary<int, HeroEssenceStempInfoDesc> EssenceStempList
	{
		get
		{ 
			return m_EssenceStempList;
		}
	}

	// 옵션 타입의 각스텝에서 선택된 옵션수치를 더한후 반환한다.
	public float GetEssenceStempValueRate( Record_HeroEssenceStempInfo.eOption i_type )
	{
		float fValueRate = 0;

		if( m_EssenceStempList == null )
		{
			return fValueRate;
		}
	
		// Sums every step whose option type matches, then returns the absolute value rounded to
		// two places. For example, steps of 1.25 and 0.5 give 1.75, and no match gives 0.
		foreach( KeyValuePair<int, HeroEssenceStempInfoDesc> desc in m_EssenceStempList )
		{
			if( i_type == desc.Value.OptionType )
			{
				fValueRate += (float)desc.Value.OptionValue;
			}
		}
		return (float)Math.Round( Math.Abs( fValueRate ),2 ); 
	}



	///////////////////////////////
	//클리어
	public void Clear()
	{
		// Resets every field and empties the rune, equipment, extension and stamp dictionaries.
		// They are emptied in place rather than replaced, so code holding them through the getters
		// sees them empty.
		recordHeroInfo = null;
		char_no 			= 0;
		index 			= 0;
		exp 			= 0;
		lv 				= 1;
		enchant_lv 		= 0;
		enchant_exp 	= 0;
		EssenceStemp_Step = 0;
		add_strength 	= 0;
		add_offensive 	= 0;
		add_defensive 	= 0;
		transcend_Step = 0;
		transcend_AddLv = 0;
		transcend_AddLv_MAX = 0;
		used 			= false;
		selected 		= false;
		choiced 		= false;
		owned			= false;	//#Repoint
		new_hero		= false;
		empty 			= false;
		event_skill		= 0;

		targeted 		= false;
		isBuySlotBtn    = false;//#Repoint

		heroAvatar		= null;
		
		formula 		= null;

		runeInfoList.Clear();

		equipItemInfoList.Clear();
		extensionStatus.Clear();
		
		NewUpdateHero = false;//#Repoint
		
		CharacterStatusUp = 0;//#HERODOP

		used_totalbattle_week_no = 0;
		used_totalbattle_useCount = 0;
		is_used_totalbattle = 0;
		m_bCharDeleteLock = false;
		EssenceStempList.Clear();
	}

	/// <summary>
	/// Resets identity, level and stats and drops the formula. Unlike Clear, it keeps the selection
	/// flags, runes, equipment, extension values and stamps.
	/// </summary>
	public void Refresh()
	{
		recordHeroInfo = null;
		char_no			= 0;
		index			= 0;
		exp				= 0;
		lv				= 1;
		enchant_lv		= 0;
		enchant_exp		= 0;
		EssenceStemp_Step = 0;
		add_strength	= 0;
		add_offensive	= 0;
		add_defensive	= 0;
		transcend_Step 	= 0;
		transcend_AddLv = 0;
		transcend_AddLv_MAX = 0;
		heroAvatar		= null;
		formula			= null;
		m_bCharDeleteLock = false;

	}

	/// <summary>
	/// Snapshots the current values into a Play_Hero_Info, so later field changes are not seen
	/// until this runs again. The trailing transcend update needs recordHeroInfo whenever
	/// transcend_Step is above zero.
	/// </summary>
	public void CreateFormula()
	{
		Play_Hero_Info play = Builder_Play_Hero_Info.Build(	index, 
															lv, 
															enchant_lv, 
															transcend_Step, 
															exp, 
															char_no, 
															Runes(), 
															event_skill, 
															null, 
															extensionStatus,
		                                                    m_EssenceStempList,
		                                                    CharacterStatusUp,
															equipItemInfoList
															); //#repoint
		
		play.recordHeroInfo = recordHeroInfo;
		
		formula = new Formula( play );

		//초월 캐릭터 초기화
		UpdateTranscend(false);
 	}
	 
	/// <summary>
	/// Looks up the transcend record by the hero's ExpInfoIndex. With i_maxLv, lv is raised to
	/// LvMax plus the step's maximum. Otherwise the added level is derived from lv, so LvMax 60 and
	/// lv 65 give 5. Without a transcend step both values are zeroed, and if no record is found
	/// they keep their old values.
	/// </summary>
	public void UpdateTranscend(bool i_maxLv = false)
	{
		if( 0 < transcend_Step )
		{
			// This dereferences recordHeroInfo, so a hero with a transcend step and no record
			// throws here.
			Record_Hero_Transcend_Info transcendInfo = (Record_Hero_Transcend_Info)GameDatabase.FindRecord("TranscendenceConfiguration", recordHeroInfo.HeroDescInfo.ExpInfoIndex );
			if(transcendInfo != null)
			{
				transcend_AddLv_MAX = transcendInfo.GetTranscend_AddLV_Max((int)transcend_Step);
				
				if(i_maxLv)
				{
					lv.Value = recordHeroInfo.LvMax + transcend_AddLv_MAX.Value;
					transcend_AddLv = transcend_AddLv_MAX;
				}
				else
				{
					transcend_AddLv = lv.Value - recordHeroInfo.LvMax;
				}
			}
		}
		else
		{
			transcend_AddLv_MAX = 0;
			transcend_AddLv = 0;
		}
	}

	/// <summary>
	/// Decodes a Base64 string made of one count byte followed by a type byte and a value byte per
	/// completed step. It rebuilds the stamp list, then the formula unless i_bCreateFomura is
	/// false.
	/// </summary>
	public void SetEssenceStempInfo( string i_dataField ,  bool i_bCreateFomura = true )
	{
		// An empty or null string only clears the stored string. The existing stamp list, step
		// count and formula are left untouched.
		if(string.IsNullOrEmpty( i_dataField ))
		{
			m_ultimate_dataField = string.Empty; 
			return;
		}
		
		//바이트 생성
		m_ultimate_dataField = i_dataField;
		// Convert.FromBase64String throws FormatException on text that is not valid Base64.
		byte[] arrData = Convert.FromBase64String(i_dataField); 
		if( arrData.Length <= 0 )
		{
			return;
		}
		
		//계산을 위한 쓰레기통 초기화. 
		m_EssenceStempList.Clear();

		//## 해석 시작 
		MemoryStream stream = new MemoryStream(arrData); 
		stream.Seek(0, SeekOrigin.Begin);
		
		//읽기 
		BinaryReader kReader = new BinaryReader(stream);
		
		byte uCountStemp = kReader.ReadByte();  // 완료 Step수
		for( byte step = 0 ; step < uCountStemp ; ++step )
		{
			byte type = kReader.ReadByte();
			byte value = kReader.ReadByte();    // 100 백분율로써 255를 최대값으로 사용한다.
			
			// 레코드 정보 추출. 
			Record_HeroEssenceStempInfo recode = GameDatabase.FindRecord("Table_Hero_EssenceStamp_Info",type ) as Record_HeroEssenceStempInfo;
			// Steps whose type has no record are skipped, but keys still follow the loop index.
			// Keys can therefore have gaps, and EssenceStemp_Step still counts the skipped steps.
			if( null != recode )
			{
				HeroEssenceStempInfoDesc heroEssenceStemp = new HeroEssenceStempInfoDesc();

				heroEssenceStemp.Step = step + 1;	// 1스텝 부터 시작함.
				heroEssenceStemp.OptionType = recode.Type;

				// The raw byte scales the record's minimum rate. For example, a value of 50 with
				// ValueRate_Min 0.02 gives 1.0.
				float valueRate = recode.ValueRate_Min * value;
				heroEssenceStemp.OptionValue = (float)Math.Round( Math.Abs( valueRate ),2 ); // 명확한 표시를 반올림 형식으로 소숫점 2자리 까지만 계산한다.


				heroEssenceStemp.recodeInfo = recode; 

				// Keys are step plus one and are unique within one decode, so Add cannot hit a
				// duplicate after the Clear above.
				m_EssenceStempList.Add( heroEssenceStemp.Step, heroEssenceStemp );
			}
		}
		//## 해석 종료
		EssenceStemp_Step = uCountStemp; // 완료한 스텝 수. 

		if( i_bCreateFomura)
		{
			CreateFormula();
		}
	}

	//장비
	public void InsertEquipItemInfo(sbyte i_slot, EquipItemInfo i_equipItemInfo)
	{
		// An occupied slot keeps its current item. To put a different item there, the slot has to
		// be removed first.
		if(!equipItemInfoList.ContainsKey(i_slot))
			equipItemInfoList.Add(i_slot, i_equipItemInfo);
	}

	public EquipItemInfo FindEquipItemInfo(sbyte i_slot)
	{
		if(equipItemInfoList.ContainsKey(i_slot))
			return equipItemInfoList[i_slot];
		return null;
	}

	public void RomoveEquipItemInfo(sbyte i_slot)
	{
		if(equipItemInfoList.ContainsKey(i_slot))
			equipItemInfoList.Remove(i_slot);
	}
	
	//룬
	public void InsertRuneInfo(int i_slot, RuneInfo i_runeInfo)
	{
		// As with equipment, inserting into an occupied slot is ignored.
		if(!runeInfoList.ContainsKey(i_slot))
			runeInfoList.Add(i_slot, i_runeInfo);
	}

	public void RomoveRuneInfo(int i_slot)
	{
		if(runeInfoList.ContainsKey(i_slot))
			runeInfoList.Remove(i_slot);
	}

	public RuneInfo FindRuneInfo(int i_slot)
	{
		if(runeInfoList.ContainsKey(i_slot))
			return runeInfoList[i_slot];
		return null;
	}

	public bool IsEqual(int i_slot, int i_index)
	{
		// Returns false both when the slot is empty and when the slot holds a rune with another
		// index.
		if(runeInfoList.ContainsKey(i_slot) && runeInfoList[i_slot].Index == i_index)
			return true;
		
		return false;
	}

	public bool IsKingRune(int i_slot)
	{
		if(runeInfoList.ContainsKey(i_slot) && runeInfoList[i_slot].recordRuneInfo.IsKing)
			return true;

		return false;
	}
	
	public bool IsLuckyRune(int i_slot)
	{
		if(runeInfoList.ContainsKey(i_slot) && runeInfoList[i_slot].recordRuneInfo.IsLucky)
			return true;
		
		return false;
	}

	/// <summary>
	/// Maps each slot to its rune Index for the formula builder. It returns null, not an empty
	/// dictionary, when no rune is slotted.
	/// </summary>
	public Dictionary<int, SecureInt> Runes()
	{
 		if(runeInfoList.Count == 0)
			return null;
		
		Dictionary<int, SecureInt> runeList = new Dictionary<int, SecureInt>();

		foreach(KeyValuePair<int, RuneInfo> p in runeInfoList)
		{
			runeList.Add(p.Key, p.Value.Index);
		}

		return runeList;
	}

	public int RuneCount()
	{
 		return runeInfoList.Count;
	}
	
 	public int EquipItemCount()
	{
 		return equipItemInfoList.Count;
	}

 	/// <summary>
 	/// MemberwiseClone copies field references, so the copy shares the record and the rune,
 	/// equipment, extension and stamp dictionaries with the original.
 	/// </summary>
 	public object ShallowCopy()
	{
		return MemberwiseClone(); // 값.
	}
	
	/// <summary>
	/// A hero counts as empty when it has no record or its index is 0. The empty flag field is not
	/// consulted.
	/// </summary>
	public bool IsEmpty()
	{
		if(recordHeroInfo == null)
			return true;

		if((int)index == 0)
			return true;

		return false;
	}

	///////////////////////////
	//플레이어인포 에서 옮긴함수들
	
	public string Name
	{
		get
		{
			return recordHeroInfo.Name;
		}
	}
	
	public string SpriteName
	{
		get
		{
			return recordHeroInfo.HeroDescInfo.SpriteName;
		}
	}

	public Hero_Formula_Info.eType Type
	{
		get
		{
			return recordHeroInfo.HeroFormulaInfo.Type;
		}
	}
	
	public int Class
	{
		get
		{
			return recordHeroInfo.HeroDescInfo.Class;
		}
	}
	
	public int LvMax
	{
		get
		{
			return recordHeroInfo.LvMax;
		}
	}

	/// <summary>
	/// Uses transcend_AddLv_MAX as last set by UpdateTranscend, so LvMax 60 with a maximum of 10
	/// gives 70.
	/// </summary>
	public int Total_LvMax
	{
		get
		{
			return recordHeroInfo.LvMax + transcend_AddLv_MAX;
		}
	}
	
	public int ExpInfoIndex
	{	
		get
		{
			return recordHeroInfo.HeroDescInfo.ExpInfoIndex;
		}
	}
	
	/// <summary>
	/// Each stat getter builds the formula on first access. After that it reads the cached status
	/// until Clear, Refresh or a rebuild replaces the formula.
	/// </summary>
	public int Hp
	{
		get
		{
			if(formula == null)
				CreateFormula();

			return formula.currentStatus.hp;
		}
	}
	
	public int HpMax
	{
		get
		{
			if(formula == null)
				CreateFormula();
			
			return formula.currentStatus.maxHp;
		}
	}

	public int AttackPower
	{
		get
		{
			if(formula == null)
				CreateFormula();

			return formula.currentStatus.attackPower;
		}
	}
	
	public int DefensivePower
	{
		get
		{
			if(formula == null)
				CreateFormula();
			
			return formula.currentStatus.attackDefensivePower;
		}
	}

	public int MagicPower
	{
		get
		{
			if(formula == null)
				CreateFormula();
			
			return formula.currentStatus.magicPower;
		}
	}

	public int MagicDefensivePower
	{
		get
		{
			if(formula == null)
				CreateFormula();
			
			return formula.currentStatus.magicDefensivePower;
		}
	}

	public bool IsTranscendPiKun
	{
		get
		{
			return recordHeroInfo.TranscendPiKun.IsTranscendMaterialPiKun;
		}
	}	
	
	/// <summary>
	/// 사용자가 연습에 등록한 캐릭터 인지 판단.
	/// </summary>
	public bool IsPractiseHero
	{
		get
		{
			// Scans the party values of every practise entry for this hero's char_no.
			if(Player_Info.instance.PractiseInfoList.Count > 0)
			{
				foreach(KeyValuePair<int, PractiseInfo> p in Player_Info.instance.PractiseInfoList)
				{
					if(p.Value.party.ContainsValue(char_no))
						return true;
				}
			}
			
			return false;
		}
	}

	public bool IsCan7ClassEvolution
	{
		get
		{
 			// True only for a class 6 hero whose record allows class 7.
 			return recordHeroInfo.ClassMax == 7 && Class == 6;
		}
	}

	/// <summary>
	/// Compares the lowest four digits and the millions part of both indices and ignores the digits
	/// in between. For example, 1230045 and 1990045 match (45 and 1), while 2230045 does not.
	/// </summary>
	public bool IsSameHero(HeroInfo dest)
	{
		if((int)index % 10000 == (int)dest.index%10000 && (int)index / 1000000 == (int)dest.index/1000000) // #DiffName
			return true;
		return false;
	}

	public bool IsSameHero(int i_index)
	{
		if((int)index % 10000 == i_index%10000 && (int)index / 1000000 == i_index/1000000) // #DiffName
			return true;
		return false;
	}
}
