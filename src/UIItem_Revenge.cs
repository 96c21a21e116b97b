/*
 * Draws one arena revenge list row from an arena battle record: the attacker's hero portrait,
 * level, nickname, final rank and rank movement. Update_RevengeInfo reads the attacker's level,
 * nickname and hero key from the record's pipe-separated public data, and compares the start and
 * end ranks. Clicking the row sets the character screen's back state from the battle ranking
 * panel, then opens a visit to the attacker.
 */
using UnityEngine;
using BestHTTP.JSON;
using System;

public class UIItem_Revenge : cUIScrollListBase
{
	public Revenge_User Revenger;
	public UITextureFromAssetBundle Sprite_HeroItem;
	public GameObject sprite_ResultUp;
	public GameObject sprite_ResultDown;
	public GameObject sprite_ResultSame;
	public UILabel Label_Lv;
	public UILabel Label_Button;
	public UILabel Label_UserNick;
	public UISprite btn_bg;
	public UIVoteRankingIcon Vote_Reward_Icon ;
	/// <summary>
	/// Nickname label position captured on the first update; shifts around the vote icon are
	/// measured from it.
	/// </summary>
	Vector3  prevPos;

	public UILabel Label_Rank;
	public UILabel Label_Rank_m;
	public UILabel Label_Result;

	bool bIsFirstSet = true;

	arena_battle_record_v27 battleRecord = new arena_battle_record_v27();
	public arena_battle_record_v27 BattleRecordInfo {
		get { return battleRecord; }
		set { battleRecord = value; }
	}



	public override void OnDestroy()
	{
		base.OnDestroy();

		Revenger = null;
		Sprite_HeroItem = null;
		Label_Lv = null;
		Label_Button = null;
		Label_UserNick = null;
		btn_bg = null;
		Vote_Reward_Icon = null;
		Label_Rank = null;
		Label_Rank_m = null;
		Label_Result = null;
		sprite_ResultUp = null;
		sprite_ResultDown = null;
		sprite_ResultSame = null;
	}

	public void Update_RevengeInfo()
	{
		if (battleRecord == null) return;

		// pub_data fields are: index 0 the level, 1 the nickname and 2 the hero record key, so the
		// string needs at least three fields.
		string[] pub_data = battleRecord.pub_data.Split ('|');

		Record_Hero_Info hero = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", pub_data[2]) as Record_Hero_Info;

		// Unknown hero keys fall back to a placeholder sprite name.
		if (hero == null)
		{
			Sprite_HeroItem.spriteName = "000";
		}
		else
		{
			Sprite_HeroItem.spriteName = hero.HeroDescInfo.SpriteName;
		}

		// Captured only once, so repeated updates shift from the original position instead of
		// adding up.
		if(true == bIsFirstSet)
		{
			prevPos = Label_UserNick.transform.localPosition;
			bIsFirstSet = false;
		}

		// 이미지 처리
		if(null != Vote_Reward_Icon && battleRecord.attack_user_no != 0)
		{
			// When the attacker has a vote ranking icon, the nickname moves right by the icon's
			// small width; otherwise it returns to the base position.
			if(true == Vote_Reward_Icon.SetHeroVoteRanking(battleRecord.attack_user_no))
			{
				Label_UserNick.transform.localPosition = prevPos + (Vector3.right * Vote_Reward_Icon.IconSmallWith);
			}
			else
			{
				Label_UserNick.transform.localPosition = prevPos;
			}
		}


		Label_Lv.text = LocaleString.Find("Arena.Revenge.Lv") + pub_data [0].ToString ();
		Label_UserNick.text = pub_data [1];

		// A positive value means the rank number fell. For example, start 10 and end 7 give 3: the
		// up arrow shows, the change label reads 3 and the rank label reads 7.
		int rank_change = battleRecord.rank_s - battleRecord.rank_e;

		if(rank_change != 0)
		{
			Label_Rank_m.gameObject.SetActive(true);
		}
		else
		{
			Label_Rank_m.gameObject.SetActive(false);
		}


		sprite_ResultUp.SetActive (rank_change > 0) ;
		sprite_ResultDown.SetActive (rank_change < 0) ;
		sprite_ResultSame.SetActive (rank_change == 0);
		Label_Rank.text = battleRecord.rank_e.ToString()+LocaleString.Find("Arena.rank") ;
		Label_Rank_m.text =  Mathf.Abs(rank_change).ToString();
	}

	void OnClick_Visit()
	{
		if (false == UITouchBlocker.TryLock (0.4f))
			return;


		// The back state records whether the ranking panel was showing its friend list, so
		// returning from the visit lands on the matching arena view.
		if (PanelRoot.Contains<UIPanel_BattleRanking> () == true)
		{
			if (PanelRoot.Get<UIPanel_BattleRanking> ().Radio_FriendRankingList.isChecked == true)
			{
				RootScript.Get<UIEventReceiver_SelectCharState> ().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Arena_Firends;
			}
			else
			{
				RootScript.Get<UIEventReceiver_SelectCharState> ().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Arena;
			}
		}


		VisitFriendManager.instance.OnVisit (battleRecord.attack_user_no,false);
	}
}
