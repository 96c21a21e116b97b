/*
 * Runs a monster arena match through a chain of three coroutines. Coroutine_StartLevel spawns up
 * to five player avatars and up to five enemy avatars from their monster slots at paired spawn
 * transforms. It waits for the scene, the player panel and the intro panel, then starts
 * Coroutine_UpdateLevel. The update loop counts down playtime and drops dead avatars from
 * partyHeroList and enemyHeroList, ending with Success when no enemies remain or Fail when no
 * party members remain. Coroutine_EndLevel reports the result, shows the win or lose panel and
 * loads Character_select.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using PQSAction;
using UnityEngine;

public class Level_MonsterArena : Level
{
		/// <summary>
		/// Party slot Party_n spawns at partySpawnPoint_Party_n. The position is read without a
		/// null check, so each transform must be set whenever its slot can hold a hero.
		/// </summary>
		public Transform partySpawnPoint_Party_1;
		public Transform partySpawnPoint_Party_2;
		public Transform partySpawnPoint_Party_3;
		public Transform partySpawnPoint_Party_4;
		public Transform partySpawnPoint_Party_5;

		/// <summary>
		/// Enemy slot Party_n spawns at enemySpawnPoint_Party_n, with the same null rule as the
		/// party spawn points.
		/// </summary>
		public Transform enemySpawnPoint_Party_1;
		public Transform enemySpawnPoint_Party_2;
		public Transform enemySpawnPoint_Party_3;
		public Transform enemySpawnPoint_Party_4;
		public Transform enemySpawnPoint_Party_5;

		/// <summary>
		/// Set on the first frame that playtime reaches zero, so TimeOutFormulaEffects runs at most
		/// once per match even though the loop keeps running at zero.
		/// </summary>
		protected bool isUseTimeOutBuff;

		/// <summary>
		/// Filled in slot order at start. The update loop removes dead members, so it holds the
		/// living party, and its count reaching zero ends the match as Fail.
		/// </summary>
		public List<Avatar> partyHeroList {
				get;
				protected set;
		}
	
		/// <summary>
		/// Filled in enemy slot order. Dead enemies are removed each frame, and an empty list ends
		/// the match as Success.
		/// </summary>
		public List<Avatar> enemyHeroList {
				get;
				protected set;
		}

		/// <summary>
		/// Adds Time.deltaTime every frame of the match and, unlike playtime, is never clamped. Its
		/// value truncated to int is sent with the round end report, for example 190.7 seconds
		/// becomes 190.
		/// </summary>
		public float realPlayingTime {
				get;
				protected set;
		}

		/// <summary>
		/// Sets up the match and then hands control to Coroutine_UpdateLevel. Both lists are
		/// created before the first yield, so they exist before any spawning or polling.
		/// </summary>
		protected override IEnumerator Coroutine_StartLevel ()
		{
				Camera.main.clearFlags = CameraClearFlags.Skybox;
				Camera.main.backgroundColor = Color.black;

				// 레벨 설정 및 변수 초기화
				state = eState.StartLevel;
				type = eType.MonsterArena;
				// The match clock in seconds, counted down in the update loop. Reaching zero
				// triggers the timeout effect rather than ending the match.
				playtime = 180.0f;
				realPlayingTime = 0;

				partyHeroList = new List<Avatar> ();
				enemyHeroList = new List<Avatar> ();
	
				// Spawning reads party info and camera controllers from SceneState_Level, so this
				// polls once per frame until that instance exists.
				while (null == SceneState_Level.instance)
						yield return new WaitForEndOfFrame ();

				// 파티 캐릭들을 생성
				bool setTargetOK = false;
				Avatar avatar = null;

				// Each of the five blocks repeats the same steps for one slot. setTargetOK makes
				// the first slot that actually yields an avatar the camera target, player mark and
				// audio target, so if Party_1 is empty the Party_2 avatar takes that role. Only
				// the Party_1 call passes true as its last argument.
				Slot_Play_Hero_Info slot = SceneState_Level.instance.playerPartyInfo.GetMonsterSlot (GameData_Party_Info.eMonsterSlot.Party_1);
				if (null != slot) {
						avatar = AvatarManager.instance.CreateArenaPlayer (slot.playHeroInfo, new AvatarController_ArenaUnit (), Level.instance.levelObjectRoot.transform, true);
						if (null != avatar) {
								avatar.transform.position = partySpawnPoint_Party_1.position;
								avatar.transform.rotation = partySpawnPoint_Party_1.rotation;
			
								partyHeroList.Add (avatar);
			
								if (!setTargetOK) {
										SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
										SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
										SceneState_Level.instance.mainCameraController.SetView (GameOption.cameraMode);
										avatar.ShowPlayerMark (true);
				
										AudioManager.instance.targetObject = avatar.gameObject;
				
										setTargetOK = true;
								}
			
						}
				}

				slot = SceneState_Level.instance.playerPartyInfo.GetMonsterSlot (GameData_Party_Info.eMonsterSlot.Party_2);
				if (null != slot) {
						avatar = AvatarManager.instance.CreateArenaPlayer (slot.playHeroInfo, new AvatarController_ArenaUnit (), Level.instance.levelObjectRoot.transform, false);
						if (null != avatar) {
								avatar.transform.position = partySpawnPoint_Party_2.position;
								avatar.transform.rotation = partySpawnPoint_Party_2.rotation;
			
								partyHeroList.Add (avatar);
			
								if (!setTargetOK) {
										SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
										SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
										SceneState_Level.instance.mainCameraController.SetView (GameOption.cameraMode);
										avatar.ShowPlayerMark (true);
				
										AudioManager.instance.targetObject = avatar.gameObject;
				
										setTargetOK = true;
								}
						}
				}

				slot = SceneState_Level.instance.playerPartyInfo.GetMonsterSlot (GameData_Party_Info.eMonsterSlot.Party_3);
				if (null != slot) {
						avatar = AvatarManager.instance.CreateArenaPlayer (slot.playHeroInfo, new AvatarController_ArenaUnit (), Level.instance.levelObjectRoot.transform, false);
						if (null != avatar) {
								avatar.transform.position = partySpawnPoint_Party_3.position;
								avatar.transform.rotation = partySpawnPoint_Party_3.rotation;
			
								partyHeroList.Add (avatar);
			
								if (!setTargetOK) {
										SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
										SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
										SceneState_Level.instance.mainCameraController.SetView (GameOption.cameraMode);
										avatar.ShowPlayerMark (true);
				
										AudioManager.instance.targetObject = avatar.gameObject;
				
										setTargetOK = true;
								}
						}
				}

				slot = SceneState_Level.instance.playerPartyInfo.GetMonsterSlot (GameData_Party_Info.eMonsterSlot.Party_4);
				if (null != slot) {
						avatar = AvatarManager.instance.CreateArenaPlayer (slot.playHeroInfo, new AvatarController_ArenaUnit (), Level.instance.levelObjectRoot.transform, false);
						if (null != avatar) {
								avatar.transform.position = partySpawnPoint_Party_4.position;
								avatar.transform.rotation = partySpawnPoint_Party_4.rotation;
			
								partyHeroList.Add (avatar);
			
								if (!setTargetOK) {
										SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
										SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
										SceneState_Level.instance.mainCameraController.SetView (GameOption.cameraMode);
										avatar.ShowPlayerMark (true);
				
										AudioManager.instance.targetObject = avatar.gameObject;
				
										setTargetOK = true;
								}
						}
				}

				slot = SceneState_Level.instance.playerPartyInfo.GetMonsterSlot (GameData_Party_Info.eMonsterSlot.Party_5);
				if (null != slot) {
						avatar = AvatarManager.instance.CreateArenaPlayer (slot.playHeroInfo, new AvatarController_ArenaUnit (), Level.instance.levelObjectRoot.transform, false);
						if (null != avatar) {
								avatar.transform.position = partySpawnPoint_Party_5.position;
								avatar.transform.rotation = partySpawnPoint_Party_5.rotation;
			
								partyHeroList.Add (avatar);
			
								if (!setTargetOK) {
										SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
										SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
										SceneState_Level.instance.mainCameraController.SetView (GameOption.cameraMode);
										avatar.ShowPlayerMark (true);
				
										AudioManager.instance.targetObject = avatar.gameObject;
				
										setTargetOK = true;
								}
						}
				}

				// Passes the finished party list to the main camera for automatic distance
				// changes. This is the same list object the update loop later removes dead heroes
				// from.
				SceneState_Level.instance.mainCameraController.SetAutoDistanceChange (true, -2, 15, 1, 8, partyHeroList);
		
				// 적 파티 생성
				Avatar newAvatar = null;
	
				// Enemy blocks mirror the party blocks but use CreateArenaUnit with the Enemy
				// group. Only the Party_1 enemy becomes the enemy leader and the sub camera
				// target, so an empty first enemy slot leaves both unset here.
				Slot_Play_Hero_Info enemySlot = SceneState_Level.instance.enemyPartyInfo.GetMonsterSlot (GameData_Party_Info.eMonsterSlot.Party_1);
				if (null != enemySlot) {
						newAvatar = AvatarManager.instance.CreateArenaUnit (enemySlot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit (), Level.instance.levelObjectRoot.transform, false);
			
						if (null != newAvatar) {
								newAvatar.transform.position = enemySpawnPoint_Party_1.position;
								newAvatar.transform.rotation = enemySpawnPoint_Party_1.rotation;
				
								enemyHeroList.Add (newAvatar);
				
								AvatarManager.instance.avatarEnemyLeader = newAvatar;
				
								SceneState_Level.instance.subCameraController.targetAvatar = newAvatar;
								SceneState_Level.instance.subCameraController.SetView ((int)Avatar.eCameraMode.Monster);
						}
				}
	
				enemySlot = SceneState_Level.instance.enemyPartyInfo.GetMonsterSlot (GameData_Party_Info.eMonsterSlot.Party_2);
				if (null != enemySlot) {
						newAvatar = AvatarManager.instance.CreateArenaUnit (enemySlot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit (), Level.instance.levelObjectRoot.transform, false);
			
						if (null != newAvatar) {
								newAvatar.transform.position = enemySpawnPoint_Party_2.position;
								newAvatar.transform.rotation = enemySpawnPoint_Party_2.rotation;
				
								enemyHeroList.Add (newAvatar);
						}
				}
	
				enemySlot = SceneState_Level.instance.enemyPartyInfo.GetMonsterSlot (GameData_Party_Info.eMonsterSlot.Party_3);
				if (null != enemySlot) {
						newAvatar = AvatarManager.instance.CreateArenaUnit (enemySlot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit (), Level.instance.levelObjectRoot.transform, false);
			
						if (null != newAvatar) {
								newAvatar.transform.position = enemySpawnPoint_Party_3.position;
								newAvatar.transform.rotation = enemySpawnPoint_Party_3.rotation;
				
								enemyHeroList.Add (newAvatar);
						}
				}
	
				enemySlot = SceneState_Level.instance.enemyPartyInfo.GetMonsterSlot (GameData_Party_Info.eMonsterSlot.Party_4);
				if (null != enemySlot) {
						newAvatar = AvatarManager.instance.CreateArenaUnit (enemySlot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit (), Level.instance.levelObjectRoot.transform, false);
			
						if (null != newAvatar) {
								newAvatar.transform.position = enemySpawnPoint_Party_4.position;
								newAvatar.transform.rotation = enemySpawnPoint_Party_4.rotation;
				
								enemyHeroList.Add (newAvatar);
						}
				}
	
				enemySlot = SceneState_Level.instance.enemyPartyInfo.GetMonsterSlot (GameData_Party_Info.eMonsterSlot.Party_5);
				if (null != enemySlot) {
						newAvatar = AvatarManager.instance.CreateArenaUnit (enemySlot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit (), Level.instance.levelObjectRoot.transform, false);
			
						if (null != newAvatar) {
								newAvatar.transform.position = enemySpawnPoint_Party_5.position;
								newAvatar.transform.rotation = enemySpawnPoint_Party_5.rotation;
				
								enemyHeroList.Add (newAvatar);
						}
				}
	
				// 레벨 시작 기다림
				SceneState_Level.instance.mainPanel.SetAlpha_GameUI (0.0f);
	
				// The game UI is hidden first. The loop then waits a frame at a time until the
				// player panel has started and the scene flags the level start.
				while (!SceneState_Level.instance.mainPanel.playerPanel.isStarted || !SceneState_Level.instance.isLevelStart)
						yield return new WaitForEndOfFrame ();
		
				// The arena intro panel plays next, and setup resumes only after it reports done.
				PanelRoot.Show<UIPanel_Level_ArenaIntro> ();
		
				while (!PanelRoot.Get<UIPanel_Level_ArenaIntro>().isDone)
						yield return new WaitForEndOfFrame ();

				SceneState_Level.instance.mainPanel.levelNoticePanel.UseTimeOutAlert (0.99f, 10, Color.red, Color.white);
		
				// Started without waiting, but StartCoroutine runs it up to its first yield at
				// once. Its state is therefore already InLevel, or EndLevel if it broke out before
				// yielding, which is why the check below accepts both states.
				StartCoroutine (Coroutine_UpdateLevel ());
		
				// 게임 시작버튼 클릭 후 아레나 몬스터의 공격을 받아 게임이 끝나는 경우가 있어 아래의 코드가 필요함
				if (null != Level.instance) {
						if (Level.instance.state == Level.eState.InLevel || Level.instance.state == Level.eState.EndLevel) {
								if (null != AvatarManager.instance.avatarPlayer) {
										// For each hero status on the player avatar, stores the
										// current hp as RecordedMinHP on the end-level option
										// entry for that char_no. Heroes without an entry are
										// skipped.
										Dictionary<Play_Hero_Info, Formula_Status>.Enumerator statusEnumerator = AvatarManager.instance.avatarPlayer.formula.statusEnumerator;
										while (statusEnumerator.MoveNext ()) {
												Formula_Status status = statusEnumerator.Current.Value;
												EndLevel_Info.AdditionalHeroOptionValue hov = EndLevel_Info.GetAdditionalHeroOptionValue (status.playHeroInfo.char_no);
					
												if (null != hov) {
														hov.RecordedMinHP = status.hp;
												}
										}
								}
						}
				}
		
				// Started without waiting, with flags true and false. The end sequence repeats
				// this call with false and true.
				StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(ArenaManager.instance.Monster_Arena_no, "B", StartLevel_Info.game_start_time, true, false));
		}

		/// <summary>
		/// Runs one pass per frame until a break sets result, then chains into Coroutine_EndLevel.
		/// </summary>
		protected override IEnumerator Coroutine_UpdateLevel ()
		{
				// 레벨 시작
				state = eState.InLevel;
		
				// 플레이어들 전진
				foreach (Avatar avatarParty in partyHeroList) {
						// Each party avatar is set to idle and moved 5 units along its facing. For
						// example, at (0,0,0) facing +z the destination is (0,0,5).
						Vector3 vDestination = avatarParty.transform.position + avatarParty.transform.forward * 5.0f;
			
						avatarParty.avatarController.SetState ("acs_idle");
						avatarParty.avatarController.Move (vDestination);
				}
		
				// 유닛들 전진
				foreach (Avatar enemyAvatar in enemyHeroList) {
						Vector3 vDestination = enemyAvatar.transform.position + enemyAvatar.transform.forward * 5.0f;
						enemyAvatar.avatarController.SetState ("acs_idle");
						enemyAvatar.avatarController.Move (vDestination);
				}

				while (true) {
						// 제한 시간 감소
						playtime -= Time.deltaTime;
						// Both clocks use scaled delta time, so they slow down whenever
						// Time.timeScale is lowered.
						realPlayingTime += Time.deltaTime;
			
						// 적이 전부 죽으면 종료
						for (int i = enemyHeroList.Count - 1; 0 <= i; --i) {
								if (enemyHeroList [i].formula.isDead) {
										enemyHeroList.RemoveAt (i);
								}
						}
			
						// On Success, the party removal, camera handover and timeout check are all
						// skipped for this frame.
						if (0 == enemyHeroList.Count) {
								// 결과 판단
								result = eResult.Success;
				
								break;
						} else {
								for (int partyHeroIndex = partyHeroList.Count - 1; 0 <= partyHeroIndex; --partyHeroIndex) {
										if (partyHeroList [partyHeroIndex].formula.isDead) {
												// If the dead hero is the one the main camera
												// follows, the level player panel is asked to switch
												// heroes before the entry is removed. If no panel is
												// found, the camera target is left unchanged.
												if (partyHeroList [partyHeroIndex] == SceneState_Level.instance.mainCameraController.targetAvatar) {
														//아레나때 쓰이는 캐릭터 체인지 코드.
														UIPanel_Level_Player panelLevelPlayer = GameObject.FindObjectOfType<UIPanel_Level_Player> ();
					
														if (null != panelLevelPlayer) {
																panelLevelPlayer.AutoHeroChange ();
														}
												}
												partyHeroList.RemoveAt (partyHeroIndex);
										}
								}

								if (0 == partyHeroList.Count) {
										// 결과 판단
										result = eResult.Fail;
					
										break;
								}
				
								// Once the clock runs out it is held at zero instead of going
								// negative, and the match goes on until one side is wiped out.
								if (playtime <= 0.0f) {
										playtime = 0.0f;

										if (!isUseTimeOutBuff) {
												isUseTimeOutBuff = true;
						
												TimeOutFormulaEffects ();
										}
				
								}
						}

						// Yields at the end of each frame, so the loop runs once per rendered
						// frame.
						yield return new WaitForEndOfFrame ();
				}

				StartCoroutine (Coroutine_EndLevel ());
		}

		/// <summary>
		/// Plays the ending for the result set by the update loop. Only Success and Fail have
		/// branches, and both finish by fading out and loading Character_select; any other result
		/// just ends the coroutine.
		/// </summary>
		protected override IEnumerator Coroutine_EndLevel ()
		{
				state = eState.EndLevel;
				
				float finaleTime = 2.0f;
				float finaleTimeScale = 0.3f;
				
				if (result == eResult.Success) {
						VibrateFacade.VibrateNotify (2);
						AudioManager.instance.Stop ((int)AudioManager.eDummySource.BGM);
						
						SceneState_Level.instance.mainCameraController.InterpolationView ((int)Avatar.eCameraMode.Fixed);
						SceneState_Level.instance.mainPanel.SetAlpha_GameUI (0.0f);

						bool isPlaySound = false;
						
						// Slow-motion finale: the time scale starts at 0.3 and rises toward 1 as
						// the factor from Loops.LinearFactor grows. For example, a factor of 0.5
						// gives 0.3 + 0.7 * 0.5 = 0.65. The victory sound plays once, the first
						// time the factor passes 0.1.
						Time.timeScale = finaleTimeScale;
						
						foreach (var factor in Loops.LinearFactor (finaleTime, 1.0f)) {
								if (factor > 0.1f && isPlaySound == false) {
										isPlaySound = true;
										AudioManager.instance.PlayOneShot ((int)AudioManager.eDummySource.BGM, "victory", true);
								}
								Time.timeScale = finaleTimeScale + (1 - finaleTimeScale) * factor;
			
								yield return new WaitForEndOfFrame ();
						}
						// Reset explicitly so the time scale ends at exactly 1 whatever the last
						// factor was.
						Time.timeScale = 1.0f;
		
						foreach (Avatar avatar in partyHeroList) {
								avatar.LookAt (Camera.main.transform.position);
								avatar.Cheer ();
						}
		
						EndLevel_Info.Clear ();
		
						EndLevel_Info.takeGold = (int)(AvatarManager.instance.avatarPlayer.formula.gold);
						// upper is true only when the opponent's target rank point is above the
						// player's own. For example, 1200 against 1100 gives true, while equal
						// values give false. It is passed to GetTakeRankPoint along with the win
						// flag.
						bool upper = ArenaManager.instance.MonsterEnemyUserInfo.o_target_rank_point <= (int)Player_Info.instance.Monster_rank_point ? false : true;
						int takeRankingPoint = RankingManager.instance.GetTakeRankPoint (true, upper);

						int TakeHonorPoint = 0;
						int TakeAddHonorPoint = 0;
						// Returns the total honor and also outputs the base and additional parts,
						// which the win panel shows separately.
						int takeTotalHonorPoint = RankingManager.instance.GetTakeMonsterHonorPoint (1, out TakeHonorPoint, out TakeAddHonorPoint);
		
						// The quest update finishes before the quest-complete count is compared,
						// so the notice sees any completion it caused.
						yield return StartCoroutine (Coroutine_RoundEndClear_QuestUpdate ());
		
						if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount) {
								PanelRoot.Show<UIPanel_Message_Notice_Slide> ().ShowLocaleString ("Level.Window.QuestCompleteOK");
						}
		
						// The round end report is awaited before any result panel is shown. A win
						// sends the total honor, while a loss sends zero.
						yield return StartCoroutine (ArenaManager.instance.Coroutine_P_MINOR_ARENA_ROUND_END_U (true, takeRankingPoint, takeTotalHonorPoint, (int)realPlayingTime));
		
						if (PanelRoot.Contains<UIPanel_SelectChannel> ()) {
								PanelRoot.Hide<UIPanel_SelectChannel> ();
						}
		
						if (PanelRoot.Contains<UIPanel_Chatting> ()) {
								PanelRoot.Hide<UIPanel_Chatting> ();
						}
						//변경된 캐릭터의 랭킹정보 추가.
						StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(ArenaManager.instance.Monster_Arena_no, "B", StartLevel_Info.game_start_time, false, true));
						// Rank values are assigned before UpdateRankPoint is called, and the honor
						// values are assigned after it.
						PanelRoot.Show<UIPanel_Level_Win> ();
						PanelRoot.Get<UIPanel_Level_Win>().MonsterRank_point = (int)Player_Info.instance.Monster_rank_point;
						PanelRoot.Get<UIPanel_Level_Win>().TakeRankPt = takeRankingPoint;
						PanelRoot.Get<UIPanel_Level_Win>().UpdateRankPoint();
						PanelRoot.Get<UIPanel_Level_Win>().MonsterHonor_point = TakeHonorPoint;
						PanelRoot.Get<UIPanel_Level_Win>().SuccessiveBonus = TakeAddHonorPoint;

						// The level stays on the win panel until the panel reports done.
						while (!PanelRoot.Get<UIPanel_Level_Win>().isDone)
								yield return new WaitForEndOfFrame ();

				} else if (result == eResult.Fail) {
						SceneState_Level.instance.mainCameraController.InterpolationView ((int)Avatar.eCameraMode.Fixed);
						SceneState_Level.instance.mainPanel.SetAlpha_GameUI (0.0f);
		
						yield return StartCoroutine (Coroutine_RoundEndFail_QuestUpdate ());
		
						if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount) {
								PanelRoot.Show<UIPanel_Message_Notice_Slide> ().ShowLocaleString ("Level.Window.QuestCompleteOK");
						}
		
						EndLevel_Info.Clear ();
						EndLevel_Info.takeGold = (int)(AvatarManager.instance.avatarPlayer.formula.gold);
						bool upper = ArenaManager.instance.MonsterEnemyUserInfo.o_target_rank_point <= (int)Player_Info.instance.Monster_rank_point ? false : true;
						int takeRankingPoint = RankingManager.instance.GetTakeRankPoint (false, upper);

						// The lose panel shows the projected total: the current rank point plus
						// the change. For example, 1000 plus 20 gives 1020. It is computed from
						// the value held before the round end report.
						int rankingPoint = (int)Player_Info.instance.Monster_rank_point + takeRankingPoint;

						yield return StartCoroutine (ArenaManager.instance.Coroutine_P_MINOR_ARENA_ROUND_END_U (false, takeRankingPoint, 0, (int)realPlayingTime));
				
						if (PanelRoot.Contains<UIPanel_SelectChannel> ()) {
								PanelRoot.Hide<UIPanel_SelectChannel> ();
						}
		
						if (PanelRoot.Contains<UIPanel_Chatting> ()) {
								PanelRoot.Hide<UIPanel_Chatting> ();
						}
						//변경된 캐릭터의 랭킹정보 추가.
						StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(ArenaManager.instance.Monster_Arena_no, "B", StartLevel_Info.game_start_time, false, true));
						
						PanelRoot.Show<UIPanel_Level_Lose> ();
						PanelRoot.Get<UIPanel_Level_Lose>().RankPt = rankingPoint;
						PanelRoot.Get<UIPanel_Level_Lose>().TakeRankPt = takeRankingPoint;
						while (!PanelRoot.Get<UIPanel_Level_Lose>().isDone)
								yield return new WaitForEndOfFrame ();
				}
				// Both outcomes wait for a 0.2 fade out before the scene change.
				if (result == eResult.Success || result == eResult.Fail) {
						PanelRoot.Show<UIPanel_Fade> ();
						yield return StartCoroutine (PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut (0.2f));

						LevelFacade.LoadLevel ("Character_select");
				}

				yield return 0;
		}

		public IEnumerator Coroutine_RoundEndClear_QuestUpdate ()
		{
				yield break;
		}
	
		public IEnumerator Coroutine_RoundEndFail_QuestUpdate ()
		{
				yield break;
		}

		/// <summary>
		/// Looks up record 2001 in Table_Skill_Info and applies every effect of every action to
		/// each avatar still in either list, with that avatar as its own owner. If the record is
		/// missing, nothing is applied.
		/// </summary>
		protected void TimeOutFormulaEffects ()
		{
				GameKernel.IRecord skillRC = GameKernel.GameDatabase.FindRecord ("Table_Skill_Info", 2001);

				if (null == skillRC) {
						return;
				}

				Record_Skill_Info skillInfo = skillRC as Record_Skill_Info;

				foreach (Action_Info actionInfo in skillInfo.ActionList) {
						foreach (Effect_Info effectInfo in actionInfo.EffectList) {
								foreach (Avatar owner in partyHeroList) {
										owner.formula.CreateFormula_Effect (effectInfo, 0, owner);
								}

								foreach (Avatar owner in enemyHeroList) {
										owner.formula.CreateFormula_Effect (effectInfo, 0, owner);
								}
						}
				}
		}
}
