/*
 * Builds and runs the in-level party HUD. Start waits until the level scene and the player avatar
 * exist, then fills the leader status panel and the hero, friend and guild-hero buttons from the
 * party data, with a layout chosen by level type. Tagging spends Formula.TagMp, tells the player
 * avatar to tag a hero, and swaps the leader panel's status with the clicked button's. On
 * arena-style levels, a hero change instead hands player control to another party avatar. Both
 * OnClick_HeroButton overloads reset m_fAutoTagCoolTime, which Update counts down and which gates
 * CheckAndTryTagHero's automatic tag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UIPanel_Level_Player : MonoBehaviour
{
	/// <summary>
	/// Panel whose alpha FadeInPartyPanel drives.
	/// </summary>
	public UIPanel partyPanel;

	/// <summary>
	/// Status panel for the hero currently in play; its formulaStatus is exchanged with a button's
	/// on every tag or hero change.
	/// </summary>
	public UIPlayHeroStatus playHeroStatus;

	/// <summary>
	/// The slot-based builders index elements 0 to 3 directly, so this needs at least four entries;
	/// the arena builders fill one entry per party avatar other than the player.
	/// </summary>
	public UIButton_Level_Hero[] heroButtons;

	/// <summary>
	/// Shown only by Build_Hero_Annihilation, and only when the Friend_1 slot is filled.
	/// </summary>
	public UIButton_Level_Friend friendButton;

	/// <summary>
	/// Build_Hero_NetBossRaid and Build_Hero_Annihilation address entries 0 and 1 directly.
	/// </summary>
	public UIButton_Level_GuildHero[] GuildheroButtons;

	public GameObject highlightMpFx;
	public GameObject highlightHpFx;

	public bool isStarted { get; private set; }

	/// <summary>
	/// Write-only; it only toggles the effect object and keeps no state to read back.
	/// </summary>
	public bool highlightMp
	{
		set
		{
			highlightMpFx.SetActive(value);
		}
	}

	public bool highlightHp
	{
		set
		{
			highlightHpFx.SetActive(value);
		}
	}

	/// <summary>
	/// Applies the same flag to each hero button, whether active or hidden.
	/// </summary>
	public bool highlightParty
	{
		set
		{
			foreach(UIButton_Level_Hero hero in heroButtons) {
				hero.highlight = value;
			}
		}
	}

	/// <summary>
	/// Offset added between consecutive slot buttons. After Party_2 the step is 1.3 gaps, so with a
	/// gap of (100,0,0) and a start of (0,0,0), Party_1 sits at 0, Party_2 at 100 and the friend at
	/// 230.
	/// </summary>
	public Vector3 heroButtonGap = Vector3.zero;
	
	/// <summary>
	/// Written to each hero button's coolTime after any tag or hero change.
	/// </summary>
	public float tagIgnoreTime = 0.5f;
	
	/// <summary>
	/// Seconds that m_fAutoTagCoolTime is reset to after a manual tag; CheckAndTryTagHero does
	/// nothing until the count reaches zero.
	/// </summary>
	public float autoTagCoolTime = 3f;

	/// <summary>
	/// Drops the scene references this component holds when it is destroyed.
	/// </summary>
	void OnDestroy()
	{		
		partyPanel = null;

		playHeroStatus = null;

		heroButtons = null;
		friendButton = null;
		GuildheroButtons = null;

		highlightMpFx = null;
		highlightHpFx = null;
	}

	/// <summary>
	/// Seconds left before an automatic tag may fire; Update counts it down and clamps it at zero.
	/// </summary>
	float m_fAutoTagCoolTime = 0f;

	/// <summary>
	/// An automatic tag is considered only when the player's hp rate is at or below this value.
	/// </summary>
	public float autoTagHpRate = 0.25f;

	/// <summary>
	/// A hero qualifies as an automatic-tag target only with an hp rate at or above this value.
	/// </summary>
	public float autoTagTargetHpRate = 0.4f;

	/// <summary>
	/// Appends to the caller's list without clearing it, in button order. It adds the playHeroInfo
	/// of each active hero button that has a status. The leader panel, friend and guild buttons are
	/// not included.
	/// </summary>
	public void GetStandByHeros(List<Play_Hero_Info> heros)
	{
		UIButton_Level_Hero hero = null;
		for (int i=0; i<heroButtons.Length; ++i) {
			hero = heroButtons[i];
			if (!hero.gameObject.activeSelf) continue;
			if (hero.formulaStatus == null) continue;
			heros.Add(hero.formulaStatus.playHeroInfo);
		}
	}

	/// <summary>
	/// Polls once per fixed update until the level state reports isDone and a player avatar exists,
	/// because every builder reads both. isStarted is set only after building, so Update does not
	/// run the cooldown before the HUD is filled.
	/// </summary>
	IEnumerator Start()
	{
		// The HP highlight is left as the scene has it; only the MP and party highlights are
		// cleared here.
		highlightMp = false;
		highlightParty = false;

		while(true) {
			if (null != SceneState_Level.instance && SceneState_Level.instance.isDone && null != AvatarManager.instance.avatarPlayer) break;

			yield return new WaitForFixedUpdate();
		}

		// Any level type not listed falls through to the Annihilation layout.
		if (Level.instance.type == Level.eType.Arena) {
			Build_Hero_Arena();
		}
		else if(Level.instance.type == Level.eType.MonsterArena) {
			Build_Monster_Arena();
		}
		else if (Level.instance.type == Level.eType.FriendMatch) {
			Build_Hero_FriendMatch();
		}
		else if(Level.instance.type == Level.eType.ArenaNet) {
			Build_Hero_ArenaNet();
		}
		else if (Level.instance.type == Level.eType.GuildBattle) {
			Build_Hero_GuildBattle();
		}
		else if (Level.instance.type == Level.eType.NetBossRaid) {
			Build_Hero_NetBossRaid();
		}
		else {
			Build_Hero_Annihilation();
		}
	
		isStarted = true;
	}
	

	/// <summary>
	/// Same slot layout as Annihilation, except the friend and guild buttons are always hidden.
	/// </summary>
	void Build_Hero_NetBossRaid()
	{
		Slot_Play_Hero_Info slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		// When the Leader slot is empty, the panel keeps whatever status it already had.
		if (!slotPlayHeroInfo.isEmpty) playHeroStatus.formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);
		
		// Layout starts from the first button's scene position. A hidden Party_1 button does not
		// advance pos, so Party_2's button takes its place.
		Vector3 pos = heroButtons[0].transform.localPosition;	
		
		slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_1);
		if (!slotPlayHeroInfo.isEmpty) {
			heroButtons[0].formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);
			heroButtons[0].transform.localPosition = pos;		
			pos += heroButtonGap;
		}
		else {
			heroButtons[0].gameObject.SetActive(false);
		}

		slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_2);
		if (!slotPlayHeroInfo.isEmpty) {
			heroButtons[1].formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);	
			heroButtons[1].transform.localPosition = pos;		
			pos += heroButtonGap + heroButtonGap * 0.3f;	
		}
		else {
			heroButtons[1].gameObject.SetActive(false);
		}

		friendButton.gameObject.SetActive(false);

		// Slot-based layouts use at most two hero buttons.
		heroButtons[2].gameObject.SetActive(false);
		heroButtons[3].gameObject.SetActive(false);

		GuildheroButtons[0].gameObject.SetActive(false);
		GuildheroButtons[1].gameObject.SetActive(false);
	}

	/// <summary>
	/// Default layout: leader, two party slots, the friend slot, and guild members when the level
	/// state provides a guild member list.
	/// </summary>
	void Build_Hero_Annihilation()
	{
		Slot_Play_Hero_Info slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if (!slotPlayHeroInfo.isEmpty) 
			playHeroStatus.formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);
		
		Vector3 pos = heroButtons[0].transform.localPosition;	
		
		slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_1);
		if (!slotPlayHeroInfo.isEmpty) {
			heroButtons[0].formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);
			heroButtons[0].transform.localPosition = pos;		
			pos += heroButtonGap;
		}
		else {
			heroButtons[0].gameObject.SetActive(false);
		}

		slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_2);
		if (!slotPlayHeroInfo.isEmpty) {
			heroButtons[1].formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);	
			heroButtons[1].transform.localPosition = pos;		
			pos += heroButtonGap + heroButtonGap * 0.3f;	
		}
		else {
			heroButtons[1].gameObject.SetActive(false);
		}

		// The friend button takes a playHeroInfo rather than a formula status, and sits at pos
		// after the party buttons.
		slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Friend_1);
		if (!slotPlayHeroInfo.isEmpty) {
			friendButton.playHeroInfo = slotPlayHeroInfo.playHeroInfo;	
			friendButton.transform.localPosition = pos;		
		}
		else {
			friendButton.gameObject.SetActive(false);
		}

		heroButtons[2].gameObject.SetActive(false);
		heroButtons[3].gameObject.SetActive(false);

		// When guildMemberList is null, the guild buttons are neither filled nor hidden and keep
		// their scene state. Otherwise each button shows its guild avatar's current status, or is
		// hidden if that avatar is absent.
		if(SceneState_Level.instance.guildMemberList != null) {
			if (null != AvatarManager.instance.avatarGuildMember_1) {
				GuildheroButtons[0].formulaStatus = AvatarManager.instance.avatarGuildMember_1.formula.currentStatus;
			}
			else {
				GuildheroButtons[0].gameObject.SetActive(false);
			}

			if (null != AvatarManager.instance.avatarGuildMember_2) {
				GuildheroButtons[1].formulaStatus = AvatarManager.instance.avatarGuildMember_2.formula.currentStatus;
			}
			else {
				GuildheroButtons[1].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Slot layout with the guild and friend buttons hidden.
	/// </summary>
	void Build_Hero_ArenaNet()
	{
		for (int i=0; i<GuildheroButtons.Length; ++i) {
			GuildheroButtons[i].gameObject.SetActive(false);
		}

		Slot_Play_Hero_Info slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if (!slotPlayHeroInfo.isEmpty) playHeroStatus.formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);
		
		Vector3 pos = heroButtons[0].transform.localPosition;	
		
		slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_1);
		if (!slotPlayHeroInfo.isEmpty) {
			heroButtons[0].formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);
			heroButtons[0].transform.localPosition = pos;		
			pos += heroButtonGap;
		}
		else {
			heroButtons[0].gameObject.SetActive(false);
		}

		slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_2);
		if (!slotPlayHeroInfo.isEmpty) {
			heroButtons[1].formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);	
			heroButtons[1].transform.localPosition = pos;		
			pos += heroButtonGap + heroButtonGap * 0.3f;	
		}
		else {
			heroButtons[1].gameObject.SetActive(false);
		}

		friendButton.gameObject.SetActive(false);

		heroButtons[2].gameObject.SetActive(false);
		heroButtons[3].gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides every button, then re-enables one hero button per party avatar other than the player,
	/// in list order, each showing that avatar's current status. If the level object is not a
	/// Level_Arena, it returns with all buttons hidden.
	/// </summary>
	void Build_Hero_Arena()
	{
		friendButton.gameObject.SetActive(false);

		for (int i=0; i<heroButtons.Length; ++i) {
			heroButtons[i].gameObject.SetActive(false);
		}

		for (int i=0; i<GuildheroButtons.Length; ++i) {
			GuildheroButtons[i].gameObject.SetActive(false);
		}

		Slot_Play_Hero_Info slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if (!slotPlayHeroInfo.isEmpty) playHeroStatus.formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);
		
		Level_Arena levelArena = Level.instance as Level_Arena;
		if (null == levelArena) return;

		int heroButtonIndex = 0;
	
		for (int i=0; i<levelArena.partyHeroList.Count; ++i) {
			Avatar avatarHero = levelArena.partyHeroList[i];
			if (avatarHero == AvatarManager.instance.avatarPlayer) continue;
			

			// pos is read from and written back to the same button, so each enabled button keeps
			// its scene position.
			Vector3 pos = heroButtons[heroButtonIndex].transform.localPosition;	
			
			heroButtons[heroButtonIndex].gameObject.SetActive(true);
			heroButtons[heroButtonIndex].formulaStatus = avatarHero.formula.currentStatus;
			
			heroButtons[heroButtonIndex].transform.localPosition = pos;		
			pos += heroButtonGap;

			++heroButtonIndex;
		}		
	}

	/// <summary>
	/// Like Build_Hero_Arena, but the leader comes from the monster slot Party_1, which is
	/// null-checked before use.
	/// </summary>
	void Build_Monster_Arena()
	{
		friendButton.gameObject.SetActive(false);

		for (int i=0; i<heroButtons.Length; ++i) {
			heroButtons[i].gameObject.SetActive(false);
		}

		for (int i=0; i<GuildheroButtons.Length; ++i) {
			GuildheroButtons[i].gameObject.SetActive(false);
		}
		Slot_Play_Hero_Info slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetMonsterSlot(GameData_Party_Info.eMonsterSlot.Party_1);
		if (null != slotPlayHeroInfo && !slotPlayHeroInfo.isEmpty) playHeroStatus.formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);
		
		Level_MonsterArena levelArena = Level.instance as Level_MonsterArena;
		if (null == levelArena) return;

		int heroButtonIndex = 0;
	
		for(int i=0; i<levelArena.partyHeroList.Count; ++i) {
			Avatar avatarHero = levelArena.partyHeroList[i];
			if(avatarHero == AvatarManager.instance.avatarPlayer) continue;

			Vector3 pos = heroButtons[heroButtonIndex].transform.localPosition;	
			
			heroButtons[heroButtonIndex].gameObject.SetActive(true);
			heroButtons[heroButtonIndex].formulaStatus = avatarHero.formula.currentStatus;
			
			heroButtons[heroButtonIndex].transform.localPosition = pos;		
			pos += heroButtonGap;

			++heroButtonIndex;
		}		
	}	

	/// <summary>
	/// Same arena-style build driven by the Level_FriendMatch party list.
	/// </summary>
	void Build_Hero_FriendMatch()
	{
		friendButton.gameObject.SetActive(false);

		for (int i=0; i<heroButtons.Length; ++i) {
			heroButtons[i].gameObject.SetActive(false);
		}

		for (int i=0; i<GuildheroButtons.Length; ++i) {
			GuildheroButtons[i].gameObject.SetActive(false);
		}

		Slot_Play_Hero_Info slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if (!slotPlayHeroInfo.isEmpty) playHeroStatus.formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);
		
		Level_FriendMatch levelFriendMatch = Level.instance as Level_FriendMatch;
		if (null == levelFriendMatch) return;

		int heroButtonIndex = 0;
	
		for (int i=0; i<levelFriendMatch.partyHeroList.Count; ++i) {
			Avatar avatarHero = levelFriendMatch.partyHeroList[i];
			if (avatarHero == AvatarManager.instance.avatarPlayer) continue;
			
			Vector3 pos = heroButtons[heroButtonIndex].transform.localPosition;	
			
			heroButtons[heroButtonIndex].gameObject.SetActive(true);
			heroButtons[heroButtonIndex].formulaStatus = avatarHero.formula.currentStatus;
			
			heroButtons[heroButtonIndex].transform.localPosition = pos;		
			pos += heroButtonGap;

			++heroButtonIndex;
		}		
	}

	/// <summary>
	/// Refuses when the player lacks Formula.TagMp or is dead. Otherwise it pays the MP, tags the
	/// button's hero, and swaps statuses so the button now shows the hero that left play. Unlike
	/// the index overload, it does not check activity, aliveness or sameness.
	/// </summary>
	public void OnClick_HeroButton(UIButton_Level_Hero i_heroButton)
	{
		if (AvatarManager.instance.avatarPlayer.formula.mp < Formula.TagMp) return;	
		if (AvatarManager.instance.avatarPlayer.formula.isDead) return;		

		AvatarManager.instance.avatarPlayer.formula.mp -= Formula.TagMp;
		AvatarManager.instance.avatarPlayer.TagHero(i_heroButton.formulaStatus.playHeroInfo, true);
		
		// Swap through a temporary, so neither status is lost.
		Formula_Status formulaStatus = playHeroStatus.formulaStatus;
		playHeroStatus.formulaStatus = i_heroButton.formulaStatus;
		i_heroButton.formulaStatus = formulaStatus;
		
		m_fAutoTagCoolTime = autoTagCoolTime;
		
		// Gives every hero button the short tagIgnoreTime cooldown, not only the clicked one.
		for (int i=0; i<heroButtons.Length; ++i) heroButtons[i].coolTime = tagIgnoreTime;
	}

	/// <summary>
	/// Same arena-style build driven by the Level_GuildBattle party list.
	/// </summary>
	public void Build_Hero_GuildBattle()
	{
		friendButton.gameObject.SetActive(false);

		for (int i=0; i<heroButtons.Length; ++i) {
			heroButtons[i].gameObject.SetActive(false);
		}

		for (int i=0; i<GuildheroButtons.Length; ++i) {
			GuildheroButtons[i].gameObject.SetActive(false);
		}

		Slot_Play_Hero_Info slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if (!slotPlayHeroInfo.isEmpty) playHeroStatus.formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slotPlayHeroInfo.playHeroInfo);
				
		Level_GuildBattle levelGuildBattle = Level.instance as Level_GuildBattle;
		if (null == levelGuildBattle) return;

		int heroButtonIndex = 0;
	
		for (int i=0; i<levelGuildBattle.partyHeroList.Count; ++i) {
			Avatar avatarHero = levelGuildBattle.partyHeroList[i];
			if (avatarHero == AvatarManager.instance.avatarPlayer) continue;
			
			Vector3 pos = heroButtons[heroButtonIndex].transform.localPosition;	
			
			heroButtons[heroButtonIndex].gameObject.SetActive(true);
			heroButtons[heroButtonIndex].formulaStatus = avatarHero.formula.currentStatus;
			
			heroButtons[heroButtonIndex].transform.localPosition = pos;		
			pos += heroButtonGap;

			++heroButtonIndex;
		}
	}

	/// <summary>
	/// Refreshes the leader panel and each hero button that has a status; the friend and guild
	/// buttons are not refreshed here.
	/// </summary>
	public void Refresh_All()
	{
		if(playHeroStatus != null && playHeroStatus.formulaStatus != null)
			playHeroStatus.Refresh();

		for (int i=0; i<heroButtons.Length; ++i) {
			if(heroButtons[i] == null || heroButtons[i].formulaStatus == null) 
				continue;
			heroButtons[i].Refresh();
		}
	}

	/// <summary>
	/// Index-based tag with extra guards. The index must be below the array length, the button
	/// active in the hierarchy, and its status different from the leader's. Both heroes must be
	/// alive. The MP payment, status swap and cooldown reset then follow the button overload.
	/// </summary>
	public void OnClick_HeroButton(int buttonSlotIndex)
	{
		if (AvatarManager.instance.avatarPlayer.formula.mp < Formula.TagMp) return;	
		if (AvatarManager.instance.avatarPlayer.formula.isDead) return;		
		if (heroButtons.Length <= buttonSlotIndex) return;
		UIButton_Level_Hero heroButton = heroButtons[buttonSlotIndex];
		if (!heroButton.gameObject.activeInHierarchy) return;
		if (playHeroStatus.formulaStatus == heroButton.formulaStatus) return;
		if (!playHeroStatus.formulaStatus.isAlive || !heroButton.formulaStatus.isAlive) return;
		

		AvatarManager.instance.avatarPlayer.formula.mp -= Formula.TagMp;
		AvatarManager.instance.avatarPlayer.TagHero(heroButton.formulaStatus.playHeroInfo, true);
		
		Formula_Status formulaStatus = playHeroStatus.formulaStatus;
		playHeroStatus.formulaStatus = heroButton.formulaStatus;
		heroButton.formulaStatus = formulaStatus;
		
		m_fAutoTagCoolTime = autoTagCoolTime;
		
		for (int i=0; i<heroButtons.Length; ++i) heroButtons[i].coolTime = tagIgnoreTime;
	}

	/// <summary>
	/// Arena-style swap of which party avatar the player controls; it costs no MP and leaves
	/// m_fAutoTagCoolTime unchanged. The target is the party avatar whose current playHeroInfo
	/// matches the button's. If several match, the last one in the list wins, and if none match
	/// nothing changes.
	/// </summary>
	public void OnClick_HeroChangeButton(UIButton_Level_Hero i_heroButton)
	{
		List<Avatar> partyHeroList = null;
		if (Level.instance is Level_Arena) {
			partyHeroList = (Level.instance as Level_Arena).partyHeroList;
		}
		else if(Level.instance is Level_MonsterArena) {
			partyHeroList = (Level.instance as Level_MonsterArena).partyHeroList;
		}
		else if (Level.instance is Level_FriendMatch) {
			partyHeroList = (Level.instance as Level_FriendMatch).partyHeroList;
		}
		else if(Level.instance is Level_GuildBattle) {
			partyHeroList = (Level.instance as Level_GuildBattle).partyHeroList;
		}
		else {
			// Slot-based level types have no party avatar list, so the button does nothing there.
			return;
		}
		
		Avatar avatarChange = null;
		for (int i=0; i<partyHeroList.Count; ++i) {
			Avatar avatarHero = partyHeroList[i];
			if (avatarHero.formula.currentStatus.playHeroInfo == i_heroButton.formulaStatus.playHeroInfo)
			{
				avatarChange = avatarHero;
			}
		}
		if (null == avatarChange) return;
		
		Formula_Status formulaStatus = playHeroStatus.formulaStatus;
		playHeroStatus.formulaStatus = i_heroButton.formulaStatus;
		i_heroButton.formulaStatus = formulaStatus;
		
		// Unity object test. The outgoing avatar gets an arena-unit controller only while alive,
		// and loses its player mark either way.
		if (AvatarManager.instance.avatarPlayer)
		{
			if (!AvatarManager.instance.avatarPlayer.formula.isDead) {
				AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_ArenaUnit();
			}
			
			AvatarManager.instance.avatarPlayer.ShowPlayerMark(false);
		}

		// The three listed level types hand the new avatar to an arena-unit controller. Other
		// accepted levels get a player controller, chosen as auto-battle or manual by
		// GameOption.autoBattle.
		if(Level.instance is Level_MonsterArena) {
			avatarChange.avatarController = new AvatarController_ArenaUnit();
		}
		else if (Level.instance is Level_GuildBattle) {
			avatarChange.avatarController = new AvatarController_ArenaUnit();
		}
		else if (Level.instance is Level_Arena) {
			avatarChange.avatarController = new AvatarController_ArenaUnit();
		}
		else {
			if (GameOption.autoBattle) avatarChange.avatarController = new AvatarController_Player_AutoBattle();
			else avatarChange.avatarController = new AvatarController_Player();
		}

		// The controller is assigned before PlayerChange, then the camera, player mark and audio
		// listener target all move to the new avatar.
		AvatarManager.instance.PlayerChange(avatarChange);
		SceneState_Level.instance.mainCameraController.targetAvatar = avatarChange;
		avatarChange.ShowPlayerMark(true);
		AudioManager.instance.targetObject = avatarChange.gameObject;

		for (int i=0; i<heroButtons.Length; ++i)
		{
			UIButton_Level_Hero heroButton = heroButtons[i];
			heroButton.coolTime = tagIgnoreTime;
		}
	}

	/// <summary>
	/// On arena-style levels, performs a hero change on the first button, in array order, whose
	/// hero has a living avatar in the party list. Buttons without a status are skipped, and
	/// nothing happens if no living match exists.
	/// </summary>
	public void AutoHeroChange()
	{
		List<Avatar> partyHeroList = null;

		if (Level.instance is Level_Arena) {
			partyHeroList = (Level.instance as Level_Arena).partyHeroList;
		}
		else if(Level.instance is Level_MonsterArena) {
			partyHeroList = (Level.instance as Level_MonsterArena).partyHeroList;
		}
		else if (Level.instance is Level_GuildBattle) {
			partyHeroList = (Level.instance as Level_GuildBattle).partyHeroList;
		}
		else if(Level.instance is Level_FriendMatch) {
			partyHeroList = (Level.instance as Level_FriendMatch).partyHeroList;
		}
		else {
			return;
		}
		
		for (int i=0; i<heroButtons.Length; ++i)
		{
			UIButton_Level_Hero heroButton = heroButtons[i];
			if (heroButton.formulaStatus == null || heroButton.formulaStatus.playHeroInfo == null)
				continue;
			
			for (int j=0; j<partyHeroList.Count; ++j)
			{
				Avatar avatarHero = partyHeroList[j];
				
				if (heroButton.formulaStatus.playHeroInfo == avatarHero.formula.currentStatus.playHeroInfo)
				{
					if (!avatarHero.formula.isDead) {
						OnClick_HeroChangeButton(heroButton);
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Counts the automatic-tag cooldown down by frame time. For example, a 3 second reset takes
	/// about 180 frames at 60 fps.
	/// </summary>
	private void Update()
	{
		if (!isStarted) return;

		if (m_fAutoTagCoolTime > 0) {
			m_fAutoTagCoolTime -= Time.deltaTime;
			if (m_fAutoTagCoolTime < 0) m_fAutoTagCoolTime = 0;
		}
	}

	/// <summary>
	/// Only for slot-based levels. It needs the cooldown at zero, the player's hp rate at or below
	/// autoTagHpRate, auto-battle and auto-tag enabled, and the player alive. It then simulates a
	/// click on the best candidate button.
	/// </summary>
	public void CheckAndTryTagHero()
	{
		if (Level.instance.type == Level.eType.Arena || 
			Level.instance.type == Level.eType.FriendMatch || 
			Level.instance.type == Level.eType.MonsterArena || 
			Level.instance.type == Level.eType.GuildBattle) return;
			
		if (m_fAutoTagCoolTime > 0) return;

		if (AvatarManager.instance.avatarPlayer.formula.currentStatus.hpRate > autoTagHpRate) return;

		if (!GameOption.autoBattle) return;
		if (!GameOption.autoTag) return;
		if (AvatarManager.instance.avatarPlayer.formula.isDead) return;		

		UIButton_Level_Hero buttonTag = null;
		
		// Among active buttons with a status, the winner has the highest absolute hp, not hp rate.
		// For example, A at rate 0.5 with 800 hp beats B at 0.9 with 600 hp. On a tie, the earlier
		// button is kept.
		for (int i=0; i<heroButtons.Length; ++i) {
			UIButton_Level_Hero heroButton = heroButtons[i];
			if (!heroButton.gameObject.activeSelf) continue;
			if (heroButton.formulaStatus == null) continue;
			
			if (heroButton.formulaStatus.hpRate >= autoTagTargetHpRate && heroButton.fillAmount == 0) {	// 쿨타임이 끝났냐 안끝났냐
				if (null != buttonTag) {	// 그나마 체력이 많은 캐릭터가 우선
					if (heroButton.formulaStatus.hp > buttonTag.formulaStatus.hp) {
						buttonTag = heroButton;
					}
				}
				else {
					buttonTag = heroButton;
				}
			}
		}
		
		// Goes through the button's own OnClick, so the button's own handling runs instead of this
		// panel tagging directly.
		if (null != buttonTag) buttonTag.OnClick();
	}

	/// <summary>
	/// Searches the leader panel, then active hero buttons, then the friend button, then active
	/// guild buttons. The first display showing that hero gets the string as given, and the search
	/// stops there.
	/// </summary>
	public void HeroComment(Play_Hero_Info i_playHeroInfo, string i_stringCommentIndex)
	{
		if (playHeroStatus.formulaStatus.playHeroInfo == i_playHeroInfo) {
			playHeroStatus.comment = i_stringCommentIndex;
			return;
		}
		
		for (int i=0; i<heroButtons.Length; ++i) {
			UIButton_Level_Hero heroButton = heroButtons[i];
			if (!heroButton.gameObject.activeSelf) continue;
			if (heroButton.formulaStatus.playHeroInfo == i_playHeroInfo) {
				heroButton.comment = i_stringCommentIndex;
				return;
			}
		}

		if (friendButton.gameObject.activeSelf && friendButton.playHeroInfo == i_playHeroInfo) {
			friendButton.comment = i_stringCommentIndex;
			return;
		}

		for (int i=0; i<GuildheroButtons.Length; ++i) {
			UIButton_Level_GuildHero guildheroButton = GuildheroButtons[i];
			if (!guildheroButton.gameObject.activeSelf) continue;
			if (guildheroButton.formulaStatus.playHeroInfo == i_playHeroInfo) {
				guildheroButton.comment = i_stringCommentIndex;
				return;
			}
		}
	}

	/// <summary>
	/// Local position for effects spawned under a button; both the level-up and skill notice
	/// effects use it.
	/// </summary>
	Vector3 levelUpEffectPos = new Vector3(0, 0, -10);

	/// <summary>
	/// Matches by status reference. Because tags move statuses between displays, the effect appears
	/// on whichever active hero button currently shows that hero. The leader panel is not searched.
	/// </summary>
	public void OnLevelUp(Formula_Status i_formulaStatus)
	{
		for (int i=0; i<heroButtons.Length; ++i) {
			UIButton_Level_Hero heroButton = heroButtons[i];
			if (!heroButton.gameObject.activeSelf) continue;
			if (heroButton.formulaStatus == i_formulaStatus) {
				ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/UI_Fx/LevelUp_UIFx01", heroButton.transform, levelUpEffectPos);
				return;
			}
		}
	}
	
	/// <summary>
	/// Same lookup as OnLevelUp, spawning the notice effect prefab instead.
	/// </summary>
	public void OnSkillEffect(Formula_Status i_formulaStatus)
	{
		for (int i=0; i<heroButtons.Length; ++i) {
			UIButton_Level_Hero heroButton = heroButtons[i];
			if (!heroButton.gameObject.activeSelf) continue;
			if (heroButton.formulaStatus == i_formulaStatus) {
				ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/UI_Fx/Notice_UIFx01", heroButton.transform, levelUpEffectPos);
				return;
			}
		}
	}

	/// <summary>
	/// Writes the text into the matching active hero button's notice label; if no button matches,
	/// nothing changes.
	/// </summary>
	public void OnSkillEffectText(Formula_Status i_formulaStatus, string i_stringText)
	{
		for (int i=0; i<heroButtons.Length; ++i) {
			UIButton_Level_Hero heroButton = heroButtons[i];
			if (!heroButton.gameObject.activeSelf) continue;
			if (heroButton.formulaStatus == i_formulaStatus) {
				heroButton.skillEffectNoticeText.text = i_stringText;
				return;
			}
		}
	}

	/// <summary>
	/// Sets the panel alpha to each value RealTimeLoops.LinearFactor yields for the given time,
	/// waiting for the end of frame between values.
	/// </summary>
	public System.Collections.IEnumerator FadeInPartyPanel(float i_fTime)
	{
		foreach (float factor in RealTimeLoops.LinearFactor (i_fTime, 1f)) {
			partyPanel.alpha = factor;
			yield return new WaitForEndOfFrame();
		}
	}
}
