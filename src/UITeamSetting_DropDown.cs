/*
 * Sets up a party selection drop-down once when it starts. It enables or disables the regular
 * party buttons depending on whether the team setting panel is in guild party mode, shows a lock
 * overlay on each party the player's level has not reached, and then hides the drop-down list
 * itself. Level thresholds are compared only in Start, against Player_Info.instance.Lv at that
 * moment.
 */
using UnityEngine;

public class UITeamSetting_DropDown : MonoBehaviour 
{
	public UIButton Party1 ;	 
	public UIButton Party2 ;
	public GameObject Party2_Lock ;
	public UIButton Party3 ;
	public GameObject Party3_Lock ;
	public UIButton Party4 ;
	public GameObject Party4_Lock ;
	public UIButton Party5 ;
	public GameObject Party5_Lock ;
	public UIButton Party6 ;
	public GameObject Party6_Lock ;
	public UIButton Party_Guild ;
	public GameObject PartyGuild_Lock ;
	public UIButton Party_Arena ;
	public GameObject PartyArena_Lock ;
	public UIButton Party_Wave ;
	public GameObject PartyWave_Lock ;
	public UIButton Party_Tower ;
	public GameObject PartyTower_Lock ;
	public UIButton Party_Guild1 ;
	public GameObject Party_Guild1_Lock ;
	public UIButton Party_Guild2 ;
	public GameObject Party_Guild2_Lock ;
	public UIButton Party_ArenaNet ;
	public GameObject Party_ArenaNet_Lock ;
	public GameObject DropDown ;

	#region MonoInterface
	void Start()
	{
		// Party_Guild, Party_Guild1, Party_Guild2 and Party_ArenaNet are not touched in either
		// branch; only the six numbered parties, arena, wave and tower change.
		if (PanelRoot.Get<UIPanel_TeamSetting>().CheckModeParty_isGuild() == true)
		{
			Party1.isEnabled = false;
			Party2.isEnabled = false;
			Party3.isEnabled = false;
			Party4.isEnabled = false;
			Party5.isEnabled = false;
			Party6.isEnabled = false;
			Party_Arena.isEnabled = false;
			Party_Wave.isEnabled = false;
			Party_Tower.isEnabled = false;
		}
		else
		{
			Party1.isEnabled = true;
			Party2.isEnabled = true;
			Party3.isEnabled = true;
			Party4.isEnabled = true;
			Party5.isEnabled = true;
			Party6.isEnabled = true;
			Party_Arena.isEnabled = true;
			Party_Wave.isEnabled = true;
			Party_Tower.isEnabled = true;
		}

		// 파티 설정 잠김/풀림 처리
		
		// Lv.10에 잠금해제
		Party2_Lock.SetActive(Player_Info.instance.Lv < 10) ;
		
		// Lv.15에 잠금해제
		Party3_Lock.SetActive(Player_Info.instance.Lv < 15);
		
		// Lv.20에 잠금해제
		Party4_Lock.SetActive(Player_Info.instance.Lv < 20);
		
		// Lv.25에 잠금해제
		Party5_Lock.SetActive(Player_Info.instance.Lv < 25) ;

		// Lv.30에 잠금해제
		Party6_Lock.SetActive(Player_Info.instance.Lv < 30) ;

		// Guild, arena and both guild party slots never show a lock. For example a level 12 player
		// sees locks on parties 3 to 6 only, while party 2, wave, tower and online arena are open.
		PartyGuild_Lock.SetActive(false);

		PartyArena_Lock.SetActive(false);

		// Lv.7에 잠금해제
		PartyWave_Lock.SetActive(Player_Info.instance.Lv < 7) ;

		// Lv.9에 잠금해제
		PartyTower_Lock.SetActive(Player_Info.instance.Lv < 9);

		Party_Guild1_Lock.SetActive(false);

		Party_Guild2_Lock.SetActive(false);

		// Lv.5에 잠금해제
		Party_ArenaNet_Lock.SetActive(Player_Info.instance.Lv < 5) ;

		// The list starts collapsed.
		DropDown.SetActive(false);
	}

	void OnDestroy()
	{
		Party1 = null ;	 
		Party2 = null ;
		Party2_Lock = null ;
		Party3 = null ;
		Party3_Lock = null ;
		Party4 = null ;
		Party4_Lock = null ;
		Party5 = null ;
		Party5_Lock = null ;
		Party6 = null ;
		Party6_Lock = null ;
		Party_Guild = null ;
		PartyGuild_Lock = null ;
		Party_Arena = null ;
		PartyArena_Lock = null ;
		Party_Wave = null ;
		PartyWave_Lock = null ;
		Party_Tower = null ;
		PartyTower_Lock = null ;
		Party_Guild1 = null ;
		Party_Guild1_Lock = null ;
		Party_Guild2 = null ;
		Party_Guild2_Lock = null ;
		DropDown = null ;
	}
	#endregion
}
