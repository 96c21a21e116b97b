/*
 * Fills one scroll-list row of a guild ranking from a Guild_RankingInfo. The caller assigns
 * GuildRankingInfo and then calls UpdateRankingInfo, which writes the level, name, siege points,
 * rank and both guild mark sprites into the widgets. Ranks one to three show a medal object
 * instead of rank text.
 */
using UnityEngine;

public class UIItem_GuildRanking : cUIScrollListBase
{

	[SerializeField] 
	private UITextureFromAssetBundle m_GuildMark;
	
	[SerializeField] 
	private UITextureFromAssetBundle m_GuildMarkBack;
	
	public UILabel	Label_LV;
	public UILabel	Label_Nic;
	public UILabel	Label_Rank;
	public UILabel	Label_RankPoint_value;
	public GameObject	Sprite_Rank1;
	public GameObject	Sprite_Rank2;
	public GameObject	Sprite_Rank3;
	
	/// <summary>
	/// Starts as an empty instance so UpdateRankingInfo has an object to read before any
	/// assignment; the setter replaces the reference.
	/// </summary>
	private Guild_RankingInfo m_RankingInfo = new Guild_RankingInfo();
	public Guild_RankingInfo GuildRankingInfo { set { m_RankingInfo = value; } get { return m_RankingInfo; } }

	public override void OnDestroy()
	{
		base.OnDestroy();
		m_GuildMark = null;
		m_GuildMarkBack = null;
		this.Label_LV = null;
		this.Label_Nic = null;
		this.Label_Rank = null;
		this.Label_RankPoint_value = null;
		this.Sprite_Rank1 = null;
		this.Sprite_Rank2 = null;
		this.Sprite_Rank3 = null;
	}
	
	public void UpdateRankingInfo()
	{
		// All three medals are hidden first so a reused row never keeps the medal of the guild it
		// showed before; for example, rank 5 after rank 2 leaves only the text label.
		this.Sprite_Rank1.SetActive(false);
		this.Sprite_Rank2.SetActive(false);
		this.Sprite_Rank3.SetActive(false);
		
		this.Label_LV.text = "Lv." + this.m_RankingInfo.iGuildLevel.ToString();
		this.Label_Nic.text = 	this.m_RankingInfo.guild_name;
		this.Label_RankPoint_value.text = this.m_RankingInfo.iSiegePoint.ToString() + LocaleString.Find("Arena.point");
		this.Label_Rank.text = string.Empty;
		
		if( this.m_RankingInfo.iRanking == 1 )
		{
			this.Sprite_Rank1.SetActive(true);
		}
		else if( this.m_RankingInfo.iRanking == 2 )
		{
			this.Sprite_Rank2.SetActive(true);
		}
		else if( this.m_RankingInfo.iRanking == 3 )
		{
			this.Sprite_Rank3.SetActive(true);
		}
		else
		{
			// For ranks other than 1 to 3 the number is followed by the text found under
			// Arena.rank; for the top three the label stays empty.
			this.Label_Rank.text = this.m_RankingInfo.iRanking.ToString() + LocaleString.Find("Arena.rank");
		}
		
		m_GuildMark.spriteName = this.m_RankingInfo.mark_icon_index.ToString();
		m_GuildMarkBack.spriteName = this.m_RankingInfo.markBack_icon_index.ToString();
	}
}
