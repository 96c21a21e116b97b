/*
 * Polls each frame until the level scene exists and is done and the player avatar is present,
 * applies the auto-skill restriction, and only then sets isStarted for code that waits on it.
 */
using System.Collections;
using GameKernel;
using UnityEngine;

public class UIPanel_Level_Battle : MonoBehaviour
{
    public UIButton_Level_AutoBattle autoBattleButton;
    public UIButton_Level_AutoSkill autoSkillButton;
    public UIButton_Level_AIAutoBattle aiAutoBattleButton;
    public UIButton_Level_Muster musterButton;

    public bool isStarted
    { get; private set; }

    IEnumerator Start()
    {
        isStarted = false;

        while (true)
        {
            if (null != SceneState_Level.instance && SceneState_Level.instance.isDone && null != AvatarManager.instance.avatarPlayer)
                break;

            yield return new WaitForEndOfFrame();
        }

		// Tutorial levels, and any level started with enableAutoSkill false, lose the auto-skill
		// button.
		if (Level.instance is Level_Tutorial)
		{
			DisableAutoSkill();
		}
		else if(StartLevel_Info.enableAutoSkill == false)
		{
			DisableAutoSkill();
		}
        
        // Raised only after the restriction is applied, so anything waiting on it sees the final
        // button state.
        isStarted = true;
    }

    void OnDestroy()
    {
        autoBattleButton = null;
        autoSkillButton = null;
        aiAutoBattleButton = null;
        musterButton = null;
    }

    /// <summary>
    /// Hides the auto-skill button and tells the auto-battle button through
    /// OnDisableAutoSkillButton.
    /// </summary>
    protected void DisableAutoSkill()
    {
        autoSkillButton.gameObject.SetActive(false);
        autoBattleButton.OnDisableAutoSkillButton();
    }
}
