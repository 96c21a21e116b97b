/*
 * Keeps a network match clock for a Level. Once started, Update counts NetPlayTime down, clamps it
 * at zero and copies it into playtime, and IsEndNetPlay reports when it has run out. Helpers also
 * play background music, cast the opening skills and check the leader slot.
 */
using UnityEngine;
using System.Collections;

public class Level_NetworkPlay : Level
{
		float NetPlayTime = 0.0f;

		bool NetGameStart = false;
	
		protected void SetPlaytime(float playTime)
		{
				NetPlayTime = playTime;
		
				playtime = NetPlayTime;
		}

		protected bool IsEndNetPlay()
		{
				if (NetPlayTime <= 0.0f)
						return true;

				return false;
		}

		void Update()
		{
				if (NetGameStart)
				{
						// Unscaled time keeps this countdown independent of Time.timeScale.
						NetPlayTime -= Time.unscaledDeltaTime;

						if (NetPlayTime < 0)
								NetPlayTime = 0;                    

						playtime = NetPlayTime;
				}
		}
	
		protected void SetNetGameStart(bool flag)
		{
				NetGameStart = flag;
		}

		protected void PlayBGM()
		{
				if (!string.IsNullOrEmpty(bgmAudioInfoName))
						AudioManager.instance.Play((int)AudioManager.eDummySource.BGM, bgmAudioInfoName);
		}

		protected IEnumerator CastStartSkill()
		{
				// 스킬 시전
				AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);

				while (AvatarManager.instance.avatarPlayer.stateCurrent != null && AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
						yield return new WaitForEndOfFrame();

				yield return StartCoroutine(CastTeamDeckSkills());

				AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(null);
		}

		protected bool IsValidLevelInfo()
		{
				// Valid only when the leader slot exists and is not empty.
				Slot_Play_Hero_Info leaderSlot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);

				if (leaderSlot == null)
						return false;

				if (leaderSlot.isEmpty)
						return false;

				return true;
		}
}
