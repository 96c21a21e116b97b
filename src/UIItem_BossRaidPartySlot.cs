/*
 * Shows one boss-raid party member: their name, rank points, best stage, leader skill, team effect
 * and three hero icons, plus a crown, a highlight and a kick button that depend on who is room
 * master. UpdataUserInfo rebuilds local HeroInfo objects from the network hero data, and
 * updateMaster sets the master-related visuals. OnClick_Button_Kick asks for confirmation and then
 * starts the wait-room kick coroutine for the user last passed to UpdataUserInfo. The kick flag
 * and kickuser are shared between these two methods, so a user gets only one kick request while
 * this slot keeps showing them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIItem_BossRaidPartySlot : MonoBehaviour
{
    public PackageItemInfo packageItemInfo { set; get; }

	public UILabel label_UserName;
	public GameObject master_sprite;
	public UILabel leaderskill;
	public UILabel teameffect;

	public UILabel Label_BestStage;
	public UILabel Label_RankPoint;	

	public GameObject bt_kick;

	public UIHero_Icon m_PartyLeader;
	public UIHero_Icon_Sub m_PartyMember1;
	public UIHero_Icon_Sub m_PartyMember2;

	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
	public List<HeroInfo> m_partylist = new List<HeroInfo>();

	public GameObject master_back;

	/// <summary>
	/// Set once a kick is confirmed; it blocks further kick prompts until the slot shows a
	/// different user.
	/// </summary>
	bool kick = false;
	NetGameUserInfo kickuser;

	/// <summary>
	/// Four cases, by whether this slot's user is the master and whether the local player is
	/// master: both gives crown and highlight; slot user only gives crown; local only gives the
	/// kick button; neither hides all three. The last test is always true when reached, so every
	/// call sets all three objects.
	/// </summary>
	public void updateMaster(NetGameUserInfo info){
		if(info.GetNetID() == NetGameMode.GetGameModet<NetGameMode>().GetMasterNetUserID() && NetGameMode.GetGameModet<NetGameMode>().IsMaster())
		{
			master_sprite.SetActive(true);
			master_back.SetActive(true);
			bt_kick.SetActive(false);
		}else if(info.GetNetID() == NetGameMode.GetGameModet<NetGameMode>().GetMasterNetUserID() && !NetGameMode.GetGameModet<NetGameMode>().IsMaster())
		{
			master_sprite.SetActive(true);
			master_back.SetActive(false);
			bt_kick.SetActive(false);
		}else if(NetGameMode.GetGameModet<NetGameMode>().IsMaster())
		{
			master_sprite.SetActive(false);
			master_back.SetActive(false);
			bt_kick.SetActive(true);
		}else if(!NetGameMode.GetGameModet<NetGameMode>().IsMaster())
		{
			master_sprite.SetActive(false);
			master_back.SetActive(false);
			bt_kick.SetActive(false);
		}
	}

	/// <summary>
	/// Refreshes labels and rebuilds m_partylist with exactly three entries, so the icon
	/// assignments at the end can index 0 to 2. A null info leaves the slot unchanged.
	/// </summary>
	public void UpdataUserInfo(NetGameUserInfo info, int index)
    {
		if (info == null) return;

		info.CreatePlayHeroInfos(null);


		// The same user shown again keeps the kick flag. For example, a refresh after confirming a
		// kick on user A keeps it true, but a refresh with user B clears it.
		if (kickuser == null || kickuser.GetNetID() != info.GetNetID()) kick = false;
		kickuser = info;
		label_UserName.text = info.GetNickName();
		Label_RankPoint.text = info.GetRankPoint () +""+ LocaleString.Find ("Arena.point");
		Label_BestStage.text = NetGameMode.GetDifficultyString (info.GetBestRaidIndex());



		m_partylist.Clear();

		// The party has three hero positions. Position 0 goes to the leader icon and positions 1
		// and 2 go to the member icons.
		for (int i = 0; i < 3; i++)
		{
			NetGameHeroInfo netgameheroinfo = info.GetHero(i);
			if (netgameheroinfo.IsValid())
			{
				CreateHeroDesc createHeroDesc = new CreateHeroDesc();
				
				createHeroDesc.Clear();
				
				createHeroDesc.char_no = netgameheroinfo.GetNo();
				createHeroDesc.char_index = netgameheroinfo.GetIndex();
				createHeroDesc.char_level = netgameheroinfo.GetLevel();
				createHeroDesc.enchant_lv = netgameheroinfo.GetEnchantLevel();
				createHeroDesc.transcend_Step = netgameheroinfo.GetTranscendStep();
				createHeroDesc.ultimate_dataField = netgameheroinfo.GetUltimateDataField();

				
				// A new HeroInfo is created on every refresh, so runes, extension status and
				// equipment are added to a fresh object.
				HeroInfo heroinfo = Player_Info.instance.CreateHero(createHeroDesc);

				
				var runes = netgameheroinfo.GetRunes();
				if( runes != null && ( runes.Count > 0 ) )
				{
					for( int j=0; (j < runes.Count); j++ )
					{
						// A rune index of 0 marks an empty rune slot and is skipped.
						if( runes[j].Index == 0 )
							continue;
						RuneInfo runeInfo = Player_Info.instance.CreateRune( runes[j].Index, 1);
						if( runeInfo != null )
							heroinfo.InsertRuneInfo( runes[j].Slot, runeInfo );
					}
				}
				
				// Extension status comes from the user, not from the hero, so every valid hero in
				// the party gets the same entries.
				for (int j = 0; j < info.GetExtensionStatus().Count; j++)
				{
					heroinfo.ExtensionStatus.Add( info.GetExtensionStatus()[j].GetPointType(), info.GetExtensionStatus()[j].GetPointCount());
				}

				var equipitems = netgameheroinfo.GetEquipItemList();

				foreach (var equipitem in equipitems)
				{
					heroinfo.InsertEquipItemInfo(equipitem.Key, equipitem.Value);
				}

				// CreateFormula runs after runes, extension status and equipment are inserted, so
				// all of them are already in place when it is called.
				heroinfo.CreateFormula();
				
				m_partylist.Add(heroinfo);
			}else
			{
				// A null keeps the position, so an empty middle slot does not shift the later
				// heroes onto the wrong icon.
				m_partylist.Add(null);
			}
		}

		leaderskill.text = info.LeaderSkillDesc();
		teameffect.text = info.TeamDeckEffectDesc ();

		m_PartyLeader.heroInfo = m_partylist[0];
		m_PartyMember1.heroInfo = m_partylist[1];
		m_PartyMember2.heroInfo = m_partylist[2];

    }

	/// <summary>
	/// Does nothing if the touch lock is busy, if the wait room has already started, if there is no
	/// boss-raid game, or if a kick was already confirmed for this user.
	/// </summary>
	void OnClick_Button_Kick()
	{
		if (!UITouchBlocker.TryLock(.4f))
		{
			return;
		}
		
		if (PanelRoot.Contains<UIPanel_NetPlayWaitRoom>() && PanelRoot.Get<UIPanel_NetPlayWaitRoom>().IsStarted())
		{
			return;
		}
		
		NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		if (null != netplaybossraid && kick == false )
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(string.Format(LocaleString.Find("NetPlay.BossRaid.KickConfirmMessage"), kickuser.GetNickName()),
			                                                    () => {
				// The NetID is read from kickuser when the user confirms, which is not necessarily
				// when the prompt opened.
				StartCoroutine(netplaybossraid.Coroutine_WaitRoomKick(kickuser.GetNetID()));
				kick = true;
			}, null, string.Empty, string.Empty);
		}
	}

}
