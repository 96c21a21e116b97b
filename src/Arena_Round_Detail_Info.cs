/*
 * Holds one arena round against an enemy user. UpdatePartyList decodes the Base64 string
 * enemy_party_info and appends one HeroInfo per entry to enemyPartyInfoList. Clear empties that
 * list and resets the other fields.
 */
using System;
using System.IO;
using System.Collections.Generic;

[System.Serializable]
public class Arena_Round_Detail_Info
{
	public byte round_no;
	public long enemy_user_no;
	public string enemy_nick_name = string.Empty;
	public string enemy_party_info = string.Empty;
	public sbyte is_winner;
	public int victory_money;

	public List<HeroInfo> enemyPartyInfoList = new List<HeroInfo>();
	
	public void Clear()
	{
		round_no			= 0;
		enemy_user_no  		= 0;
		enemy_nick_name		= string.Empty;
		enemy_party_info	= string.Empty;
		is_winner			= 0;
		victory_money		= 0;
		enemyPartyInfoList.Clear();
	}

	public void UpdatePartyList()
	{
		MemoryStream stream = new MemoryStream();
		BinaryReader kReader = new BinaryReader(stream);
		
		byte[] arrData = Convert.FromBase64String(enemy_party_info);
		stream.Write(arrData, 0, arrData.Length);
		
		// Writing leaves the position at the end, so the stream must be rewound here or the first
		// ReadInt32 would hit end of stream.
		stream.Position = 0;
		int count = kReader.ReadInt32();

		int char_index = 0;
		int char_exp = 0;
		int add_strength = 0;
		int add_offensive = 0;
		int add_defensive = 0;
		
		// Each entry is five little-endian Int32 values, 20 bytes in all, read in the order below.
		// Entries for which no hero is created are skipped.
		for(int i = 0; i < count; i++)
		{
			char_index	  = kReader.ReadInt32();
			char_exp	  = kReader.ReadInt32();
			add_strength  = kReader.ReadInt32();
			add_offensive = kReader.ReadInt32();
			add_defensive = kReader.ReadInt32();

			HeroInfo hero = Player_Info.instance.CreateHero_ByIndex( char_index, char_exp, add_strength, add_offensive, add_defensive,0,0 ); // #HERO

			if( null != hero)
			{
				enemyPartyInfoList.Add( hero);
			}
		}
	}
}
