/*
 * Guild level-up confirmation panel. Start finds the current and next grade rows in the clan
 * configuration record. It fills the labels with the next level, the added member slots, the next
 * max score, the guild's points and the upgrade price. OnClick_Yes either starts the level-up
 * request or, when guild points fall short, offers gem payment. The gem callback checks the
 * player's gems before starting the same coroutine.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Guild/Panel_GuildLvUp", "Anchor_Center")]
public class UIPanel_GuildLvUp : MonoBehaviour 
{
	public UILabel Label_LVmsg;
	public UILabel Label_explain;
	
	public UILabel Label_ownPoint_val;
	public UILabel Label_needPoint_Val;
	
	private Clan_Grade currentGrade;
	private Clan_Grade nextGrade;
	
	/// <summary>
	/// Set for the whole of Coroutine_GuildLvUp, so further Yes clicks return early until the
	/// server reply is handled.
	/// </summary>
	bool serverWaiting = false;
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_GuildLvUp>(this);
		UndoRoot.StackCommand(this, onExit);
	}
	
	void onExit()
	{
        PanelRoot.Hide(this);
	}
	
	void Start() 
	{
		UpdateInfo();
	}
	
	void OnDestroy()
	{
		Label_LVmsg = null;
		Label_explain = null;
		
		Label_ownPoint_val = null;
		Label_needPoint_Val = null;
		
		currentGrade = null;
		nextGrade = null;
	}
	
	void UpdateInfo()
	{
        if (GuildManager.instance.MyGuildInfo == null)
            return;
			
		int nextGuildLV = GuildManager.instance.MyGuildInfo.Lv + 1;
		
		Label_LVmsg.text = string.Format(LocaleString.Find("Lobby.Guild.GuildLvUp.msg"), nextGuildLV);
		
		Record_ClanConfiguration record = GameKernel.GameDatabase.FindRecord("Table_ClanConfiguration", 1) as Record_ClanConfiguration;
		
		if(record != null)
		{
			// The loop breaks at the next level's grade, so currentGrade is found only if it comes
			// earlier in Grade; for level 3 it takes Index 3 and stops at Index 4.
			foreach(Clan_Grade grade in record.Grade)
			{
                if (grade.Index.Value == GuildManager.instance.MyGuildInfo.Lv)
				{
					currentGrade = grade;
				}
                else if (grade.Index.Value == nextGuildLV)
				{
					nextGrade = grade;
					break;
				}
			}
		}
		
		// When no grade has the next level's index, the explanation and point labels are not
		// written, and OnClick_Yes shows the maximum-level message.
		if(nextGrade != null)
		{
			// Example: a member limit of 20 now and 25 at the next grade shows 5 added members.
			int addMember = nextGrade.MemberLimit.Value - currentGrade.MemberLimit.Value;
			string addPoint = string.Format("{0:#,0}",nextGrade.MaxScore.Value);
			
			Label_explain.text = string.Format(LocaleString.Find("Lobby.Guild.GuildLvUp.explain"), nextGuildLV, addMember, addPoint);

            Label_ownPoint_val.text = GuildManager.instance.MyGuildInfo.guild_Point.ToString("#,0");
			// The shown price is the current grade's GradeUpPrice, the same value OnClick_Yes
			// compares with the guild's points.
			Label_needPoint_Val.text = currentGrade.GradeUpPrice.Value.ToString("#,0");
		}
	}
	
	void OnClick_Yes()
	{
        if (!UITouchBlocker.TryLock(0.4f))
            return;
			
		if(nextGrade == null)
			{
			    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.GuildLvUp.Max"),null);
			    return;
			}
			
		if(serverWaiting == true)
			return;
		
        if ((ulong)currentGrade.GradeUpPrice.Value > GuildManager.instance.MyGuildInfo.guild_Point)
		{
			string shotage_msg = string.Format(LocaleString.Find("Lobby.GuildPointShortageUseGem"), currentGrade.GradeUpGemPrice.Value);
			PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(shotage_msg,
                currentGrade.GradeUpGemPrice.Value,
                OnUseGem_InstedGuildPoint,
                null,
                string.Empty,
                string.Empty);
		}
		else
		{
			StartCoroutine(Coroutine_GuildLvUp(false));
		}
	}

	void OnUseGem_InstedGuildPoint()
	{
		if((long)Player_Info.instance.Gem < currentGrade.GradeUpGemPrice.Value )
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),OnOpenGemShop,null,LocaleString.Find("Common.Yes"),LocaleString.Find("Common.No"));
		}
		else
		{
			StartCoroutine(Coroutine_GuildLvUp(true));
		}
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	IEnumerator Coroutine_GuildLvUp(bool i_useGem)
	{
		serverWaiting = true;
		
		int gem = 0;
		// The server call takes the payment choice as an int: 1 to pay with gems, 0 to pay with
		// guild points.
		if(i_useGem == true)
			gem = 1;
			
		yield return StartCoroutine(GuildManager.instance.Coroutine_GuildLvUp(gem));
        if (GuildManager.instance.ServerReadOK)
		{
			//길드의 레벨이 상승했습니다.
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Guild.GuildLvUp.OK"),nextGrade.Index.Value),null);
            PanelRoot.Hide(this);
		}
		
		serverWaiting = false;
	}
	
	void OnClick_No()
	{
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        PanelRoot.Hide(this);
	}
}
