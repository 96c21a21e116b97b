/*
 * Serializes a raid player with exactly three hero slots for the match packets. The wire layout is
 * the user header, a counted list of extension statuses, then three HeroBase records in slot
 * order. Each HeroBase writes its body only when its character number is positive, and its
 * equipment passes through EquipItemList. EquipItemList turns wire records into EquipItemInfo
 * objects via Player_Info and back again. Each read path mirrors its write path field for field,
 * so a change on one side must be matched on the other.
 */
using System;
using System.Collections.Generic;
using GameKernel;

namespace BossRaidPacket
{
    public class UserInfo : NetGameUserInfo
    {
		/// <summary>
		/// These back hero slots 0, 1 and 2. The reader constructor always fills all three,
		/// possibly with empty heroes whose character number is not positive.
		/// </summary>
		private HeroBase hero1;
		private HeroBase hero2;
		private HeroBase hero3;

		//----------
		public class ExtensionStatus : BaseExtensionStatus
		{
			public ExtensionStatus( string pointType, int pointCount ) : base( pointType, pointCount )
			{
			}

			public ExtensionStatus( Swift.Infra.Network.Packet.Reader reader )
			: base( string.Empty, 0 )
			{
				// Reads into the base class's point_type and point_count in the same order that
				// Write emits them.
				reader.Read( out point_type );
				reader.Read( out point_count );
			}

			public override void Write( Swift.Infra.Network.Packet.Writer writer )
			{
				writer.Write( point_type );
				writer.Write( point_count );
			}
		}

		//----------
		public class HeroBase :NetGameHeroInfo
		{
			/// <summary>
			/// Written and read as an int, although the value constructor takes a byte.
			/// </summary>
			private int         nSlotNo;
            private long        llCharaterNo;
            private uint        dwTotalHP;
			/// <summary>
			/// Each SecureInt is cast to int when written and built from an int when read.
			/// </summary>
			private SecureInt   nCharIndex;
			private SecureInt   nCharLevel;
			private SecureInt   nEnchantLevel;
			private SecureInt   nTranscend_step;
            /// <summary>
            /// Null when the hero has no runes. Write sends a zero count for null, and the reader
            /// keeps null for a count of zero or less, so an empty rune list comes back as null.
            /// </summary>
            private List<BaseRune> arrRunes;
			private string ultimate_dataField = string.Empty;
			private EquipItemList equipItemList = new EquipItemList();

			public class Rune :BaseRune
			{
				public Rune(int slot, int index) : base(slot, index)
				{
				}

				public Rune( Swift.Infra.Network.Packet.Reader reader )
				: base( 0, 0 )
				{
					reader.Read( out Slot );
					reader.Read( out Index );
				}

				public override void Write( Swift.Infra.Network.Packet.Writer writer )
				{
					writer.Write( Slot );
					writer.Write( Index );
				}
			}

			public class EquipItemList
			{
				/// <summary>
				/// Keyed by equipment slot. Dictionary.Add throws on a duplicate key, so two items
				/// that share a slot in one Read raise an ArgumentException.
				/// </summary>
				private Dictionary<sbyte, EquipItemInfo> equipItemInfoList = new Dictionary<sbyte, EquipItemInfo>();

				public EquipItemList()
				{
				}

				public EquipItemList(Swift.Infra.Network.Packet.Reader reader)
				{
					Read(reader);
				}

				public void	Read(Swift.Infra.Network.Packet.Reader reader)
				{
					// Clearing first makes a second Read replace the previous list instead of
					// merging into it.
					equipItemInfoList.Clear();
					int listCount = 0;
					List<battle_item_info> itemInfos = new List<battle_item_info>();
					// Per item, the wire layout is a slot byte, an item index int, an enchant
					// byte, an ability count int, then that many pairs of a type byte and a value
					// int. A list count of zero or less yields an empty list.
					reader.Read(out listCount);

					if(listCount > 0)
					{
						battle_item_info battleItemInfo = null;
						for(int listIndex = 0; listIndex < listCount; ++listIndex)
						{
							battleItemInfo = new battle_item_info();
							byte slotIndex = 0;
							int itemIndex = 0;
							byte enchantLevel = 0;

							reader.Read(out slotIndex);
							reader.Read(out itemIndex);
							reader.Read(out enchantLevel);
							// The slot and enchant bytes are reinterpreted as sbyte, so 200
							// becomes -56; Write casts back to byte, which restores 200.
							battleItemInfo.slot = (sbyte)slotIndex;
							battleItemInfo.item_index = itemIndex;
							battleItemInfo.enchant_level = (sbyte)enchantLevel;

							int abilityCount = 0;
							byte abilityTypeIndex = 0;
							int abilityValue = 0;
							reader.Read(out abilityCount);
							List<ability_info> abilityList = new List<ability_info>();

							for(int abilityIndex = 0; abilityIndex < abilityCount; ++abilityIndex)
							{
								ability_info abilityInfo = new ability_info();
								reader.Read(out abilityTypeIndex);
								reader.Read(out abilityValue);
								abilityInfo.t = (sbyte)abilityTypeIndex;
								abilityInfo.v = abilityValue;
								abilityList.Add(abilityInfo);
							}
							battleItemInfo.ability_list = abilityList.ToArray();
							itemInfos.Add(battleItemInfo);
						}
					}

					// This second pass converts each wire record through
					// Player_Info.CreateEquipItem. Items for which it returns null are left out of
					// the dictionary.
					if(itemInfos.Count > 0)
					{
						CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
						equipItemDesc.Clear();
						foreach(var itemInfo in itemInfos)
						{
							// The descriptor object is shared across iterations, so it is reset
							// before each item to drop the previous item's data.
							equipItemDesc.Clear();
							equipItemDesc.item_index = itemInfo.item_index;
							equipItemDesc.item_enchant_lv = itemInfo.enchant_level;

							EquipItemEffectInfo effectValue = null;
							foreach(var abilityInfo in itemInfo.ability_list)
							{
								effectValue = new EquipItemEffectInfo();
								effectValue.ValueName = (Formula.eValue) abilityInfo.t;
								// Ability values arrive as ints and are stored as floats. Write
								// truncates them back to int, so a stored 12.7 would go out as 12.
								effectValue.value = (SecureFloat)((float) abilityInfo.v);
								equipItemDesc.itemEffectValues.Add(effectValue);
							}

							EquipItemInfo equipItemInfo = Player_Info.instance.CreateEquipItem(equipItemDesc);
							if(equipItemInfo != null)
							{
								equipItemInfoList.Add(itemInfo.slot, equipItemInfo);
							}
						}
					}
				}

				public void Write( Swift.Infra.Network.Packet.Writer writer )
				{
					// The count is the dictionary size and is written even when it is zero,
					// followed by one record per entry.
					writer.Write(equipItemInfoList.Count);
					if(equipItemInfoList.Count > 0)
					{
						List<battle_item_info> itemInfos = new List<battle_item_info>();
						foreach(var keyValue in equipItemInfoList)
						{
							int itemValueSize = 0;
							int abilityValueSize = 0;
							if(keyValue.Value.itemEffectValues != null)
								itemValueSize = keyValue.Value.itemEffectValues.Length;
							if(keyValue.Value.abilityEffectValues != null)
								abilityValueSize = keyValue.Value.abilityEffectValues.Length;
							// Item effects fill the front of the array and ability effects follow
							// from offset itemValueSize. For example, 2 item effects and 3
							// abilities give 5 entries, with the abilities at 2 to 4. A null array
							// counts as zero entries.
							ability_info[] v_ability = new ability_info[itemValueSize + abilityValueSize];

							if(keyValue.Value.itemEffectValues != null)
							{
								for(int i = 0; i < keyValue.Value.itemEffectValues.Length; i++)
								{
									v_ability[i] = new ability_info();
									v_ability[i].t = (sbyte)keyValue.Value.itemEffectValues[i].ValueName;
									v_ability[i].v = (int)keyValue.Value.itemEffectValues[i].value;
								}
							}

							if(keyValue.Value.abilityEffectValues != null)
							{
								for(int i = 0; i < keyValue.Value.abilityEffectValues.Length; i++)
								{
									v_ability[itemValueSize+i] = new ability_info();
									v_ability[itemValueSize+i].t = (sbyte)keyValue.Value.abilityEffectValues[i].ValueName;
									v_ability[itemValueSize+i].v = (int)keyValue.Value.abilityEffectValues[i].value;
								}
							}
							// The slot written comes from the item record's Type, not from the
							// dictionary key.
							itemInfos.Add(new battle_item_info(){ slot = (sbyte)keyValue.Value.recordEquipItemInfo.Type, item_index = keyValue.Value.Index, enchant_level = (sbyte)keyValue.Value.enchant_lv, ability_list = (ability_info[])v_ability.Clone()});
						}

						foreach(var equipItemInfo in itemInfos)
						{
							writer.Write( (byte)equipItemInfo.slot );
							writer.Write( equipItemInfo.item_index );
							writer.Write( (byte)equipItemInfo.enchant_level );

							writer.Write( equipItemInfo.ability_list.Length );
							foreach(var ability in equipItemInfo.ability_list)
							{
								writer.Write( (byte)ability.t );
								writer.Write( ability.v );
							}
						}
					}
				}

				public Dictionary<sbyte, EquipItemInfo> GetEquipItemList()
				{
					return equipItemInfoList;
				}

				public void SetEquipItemList(Dictionary<sbyte, EquipItemInfo> equipItemList)
				{
					if(equipItemList != null)
					{
						// Copies the dictionary, so later adds or removes on the caller's map do
						// not reach this list. A null argument leaves the current list unchanged.
						equipItemInfoList = new Dictionary<sbyte, EquipItemInfo>(equipItemList);
					}
				}
			}

			public HeroBase( Swift.Infra.Network.Packet.Reader reader )
			:base()
			{
				reader.Read( out nSlotNo );
				reader.Read( out llCharaterNo );
				// A non-positive character number marks an empty slot. Nothing more is read for
				// it, which matches Write; the numeric fields are zeroed, and the ultimate data
				// and equipment keep their empty defaults.
				if( llCharaterNo > 0 )
				{
					int    tempInt = 0;
					reader.Read(out dwTotalHP);
					tempInt = 0;
					reader.Read(out tempInt);
					nCharIndex = (SecureInt)tempInt;
					tempInt = 0;
					reader.Read(out tempInt);
					nCharLevel = (SecureInt)tempInt;
					tempInt = 0;
					reader.Read(out tempInt);
					nEnchantLevel = (SecureInt)tempInt;
					tempInt = 0;
					reader.Read(out tempInt);
					nTranscend_step = (SecureInt)tempInt;

					int runeCount = 0;
					reader.Read(out runeCount);
					if(runeCount > 0)
					{
						arrRunes = new List<BaseRune>();
						for( int i = 0; i < runeCount; ++i )
						{
							arrRunes.Add( new Rune( reader ) );
						}
					}
					else
					{
						arrRunes = null;
					}
					// The ultimate data and the equipment list come after the runes and appear
					// only for a filled slot.
					reader.Read(out ultimate_dataField);
					equipItemList.Read(reader);
				}
				else
				{
					dwTotalHP       = 0;
					nCharIndex      = 0;
					nCharLevel      = 0;
					nEnchantLevel   = 0;
					nTranscend_step = 0;
					arrRunes        = null;
				}
			}

			public HeroBase( byte slotNo, long charNo, uint totalHP, int charIndex, int charLevel, int enchantLevel, int transcend_step, List<BaseRune> runes, string ultimate_data, Dictionary<sbyte, EquipItemInfo> EquipItemInfoList )
			:base()
			{
				nSlotNo         = slotNo;
				llCharaterNo    = charNo;
				dwTotalHP       = totalHP;
				nCharIndex      = charIndex;
				nCharLevel      = charLevel;
				nEnchantLevel   = enchantLevel;
				nTranscend_step = transcend_step;
				arrRunes        = runes;
				ultimate_dataField = ultimate_data;
				equipItemList.SetEquipItemList( EquipItemInfoList );
			}

			public override long GetNo()
			{
				return llCharaterNo;
			}

			public override int GetIndex()
			{
				return ( int )nCharIndex;
			}

			public override int GetLevel()
			{
				return nCharLevel;
			}

			public override byte GetEnchantLevel()
			{
				// Narrowed to byte, so values above 255 wrap; GetTranscendStep does the same.
				return ( byte )nEnchantLevel;
			}

			public override byte GetTranscendStep()
			{
				return ( byte )nTranscend_step;
			}

			public override List<BaseRune> GetRunes()
			{
				return arrRunes;
			}

			public override string GetUltimateDataField()
			{
				return ultimate_dataField;
			}

			public override Dictionary<sbyte, EquipItemInfo> GetEquipItemList()
			{
				return equipItemList.GetEquipItemList();
			}

			public override int GetMaxHP()
			{
				return (int)dwTotalHP;
			}

			public void SetMaxHP(int maxHP)
			{
				dwTotalHP = (uint)maxHP;
			}

			public override bool IsValid()
			{
				// A hero is valid only with a positive character number and when the base class's
				// own check also passes.
				return( ( llCharaterNo > 0 ) && base.IsValid() );
			}

			public void Write( Swift.Infra.Network.Packet.Writer writer )
			{
				writer.Write( nSlotNo );
				writer.Write( llCharaterNo );
				// Mirrors the reader constructor: for an empty slot, only the slot number and the
				// character number go out.
				if( llCharaterNo > 0 )
				{
					writer.Write( dwTotalHP );
					writer.Write( ( int )nCharIndex );
					writer.Write( ( int )nCharLevel );
					writer.Write( ( int )nEnchantLevel );
					writer.Write( ( int )nTranscend_step );
					if( arrRunes != null )
					{
						writer.Write( arrRunes.Count );
						for( int i = 0; i < arrRunes.Count; ++i )
						{
							arrRunes[ i ].Write( writer );
						}
					}
					else
					{
						writer.Write( 0 );
					}
					writer.Write(ultimate_dataField);
					equipItemList.Write(writer);
				}
			}
		};

		// constructor
        public UserInfo(uint inUserLevel, long inUserNo, string inNickName, List< BaseExtensionStatus > inExtensionStatus, HeroBase inHero1, HeroBase inHero2, HeroBase inHero3,uint inRankPoint,int inBestRaidIndex )
        {
			UserLevel				= inUserLevel;
            NetPlayID.SetNetID(inUserNo, 0, 0);
            NickName                = inNickName;
			extensionStatus			= inExtensionStatus;
			hero1                   = inHero1;
			hero2                   = inHero2;
			hero3                   = inHero3;
			rankPoint               = inRankPoint;
            bestRaidIndex           = inBestRaidIndex;

			SetNetType( NetInfo.Type.Player );
        }

        /// <summary>
        /// Reads in the order that Write produces: rank point, best raid index, level, user ID,
        /// nickname, extension statuses, then three heroes.
        /// </summary>
        public UserInfo( Swift.Infra.Network.Packet.Reader reader )
        {
            reader.Read(out rankPoint);
            reader.Read(out bestRaidIndex);
			reader.Read(out UserLevel);
            long compressedNetID;
            reader.Read(out compressedNetID);
            NetPlayID.SetNetID(compressedNetID, 0, 0);
            reader.Read(out NickName);

			int extStatusCount = 0;
			reader.Read( out extStatusCount );
			// For a count of zero or less, extensionStatus is left as it is, and Write sends a
			// zero count when it is null.
			if( extStatusCount > 0 )
			{
				if( extensionStatus == null )
				{
					extensionStatus = new List< BaseExtensionStatus >();
				}
				for( int i = 0; i < extStatusCount; ++i )
				{
					extensionStatus.Add( new ExtensionStatus( reader ) );
				}
			}

			hero1 = new HeroBase( reader );
			hero2 = new HeroBase( reader );
			hero3 = new HeroBase( reader );

			SetNetType( NetInfo.Type.Player );
        }

		public override int NumNetHeroInfo()
		{
			// Always three, matching hero1 to hero3.
			return( 3 );
		}

		public override NetGameHeroInfo GetNetHeroInfo( int slot )
		{
			// Slots outside 0 to 2 log an error and return null. GetHero below maps slots the same
			// way but returns null without logging.
			if( slot == 0 )
			{
				return( hero1 );
			}
			else if( slot == 1 )
			{
				return( hero2 );
			}
			else if( slot == 2 )
			{
				return( hero3 );
			}
			UnityEngine.Debug.LogError( "UserInfo.GetHero() : invalid slot index - " + slot.ToString() );
			return( null );
		}

		public override NetGameHeroInfo GetHero( int slot )
		{
			if( slot == 0 )
			{
				return( hero1 );
			}
			else if( slot == 1 )
			{
				return( hero2 );
			}
			else if( slot == 2 )
			{
				return( hero3 );
			}
			return( null );
		}

        public void Write( Swift.Infra.Network.Packet.Writer writer )
        {
            // The first two values come from Player_Info.instance at write time, not from this
            // object's rankPoint and bestRaidIndex.
            writer.Write(Player_Info.instance.Raid_Best_Point.Value);
            writer.Write(Player_Info.instance.Raid_Best_Index.Value);
            writer.Write(UserLevel);
            writer.Write(NetPlayID.GetUserID());
            writer.Write(NickName);
			if( extensionStatus != null )
			{
				int n = extensionStatus.Count;
				writer.Write( n );
				for( int i = 0; i < n; ++i  )
				{
					extensionStatus[ i ].Write( writer );
				}
			}
			else
			{
				writer.Write( 0 );
			}
			// All three heroes must be non-null here. The reader constructor always sets them,
			// while the value constructor takes whatever its caller passes.
			hero1.Write( writer );
			hero2.Write( writer );
			hero3.Write( writer );
        }

		public override int GetMaxHP( long charNo )
		{
			// Heroes are checked in slot order, so the first one whose character number matches
			// wins; no match returns 0.
			if( hero1.GetNo() == charNo )
			{
				return( hero1.GetMaxHP() );
			}
			if( hero2.GetNo() == charNo )
			{
				return( hero2.GetMaxHP() );
			}
			if( hero3.GetNo() == charNo )
			{
				return( hero3.GetMaxHP() );
			}
			return( 0 );
		}
    };
};
