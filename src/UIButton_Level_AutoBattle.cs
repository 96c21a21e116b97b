/*
 * Toggle button for automatic battle. Setting isChecked writes GameOption.autoBattle, swaps the
 * two sprites, shows or hides the two sub-checkboxes, and replaces the player avatar's controller
 * according to the kind of level. In monster arena, guild battle and arena levels the avatar gets
 * an AvatarController_ArenaUnit whatever the flag, and the effect marker is left alone. Start
 * applies the saved option twice: once at once, and again after the avatar exists and the level is
 * in play, so that an avatar created later still receives the right controller.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_AutoBattle : MonoBehaviour 
{
    public UISprite background;
    public UISprite foreground;
    [SerializeField]
    private GameObject autoMarkFx = null;
    [SerializeField]
    private UICheckBox_Level_AutoTag autoTagCheckBox = null;
    [SerializeField]
    private UICheckBox_Level_AutoSupportersSpawn autoSupportersSpawnCheckBox = null;

    private bool m_isChecked = false;
    /// <summary>
    /// The setter has side effects on every assignment, even when the value does not change: each
    /// call builds a new controller instance for the avatar.
    /// </summary>
    public bool isChecked 
    {
        get { return m_isChecked; }
        set 
        { 
            m_isChecked = value;
            
            GameOption.autoBattle = m_isChecked;
            background.enabled = !m_isChecked;
            foreground.enabled = m_isChecked;
            

            SetActiveCheckBoxButton(m_isChecked);

            // The three arena checks come first, so an arena level never reaches the auto or
            // manual controller choice below.
            if(null != Level.instance && Level.instance is Level_MonsterArena)
            {
                if(null != AvatarManager.instance.avatarPlayer)
                {
                    AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_ArenaUnit();
                }
            }
            else if(null != Level.instance && Level.instance is Level_GuildBattle)
            {
                if(null != AvatarManager.instance.avatarPlayer)
                {
                    AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_ArenaUnit();
                }
            }
            else if(null != Level.instance && Level.instance is Level_Arena)
            {
                if (null != AvatarManager.instance.avatarPlayer)
                {
                    AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_ArenaUnit();
                }
            }
            else
            {
                // Outside arenas, a GiantBoss level picks the giant-boss variant of the
                // controller; the flag picks auto-battle or manual control.
                if (m_isChecked)
                {
                    if (null != Level.instance && Level.instance.type == Level.eType.GiantBoss)
                    {
                        if (null != AvatarManager.instance.avatarPlayer)
                        {
                            AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_Player_AutoBattle_Versus_GiantBoss();
                        }
                    }
                    else
                    {
                        if (null != AvatarManager.instance.avatarPlayer)
                        {
                            AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_Player_AutoBattle();
                        }
                    }
                }
                else
                {
                    if (null != Level.instance && Level.instance.type == Level.eType.GiantBoss)
                    {
                        if (null != AvatarManager.instance.avatarPlayer)
                        {
                            AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_Player_Versus_GiantBoss();
                        }
                    }
                    else
                    {
                        if (null != AvatarManager.instance.avatarPlayer)
                        {
                            AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_Player();
                        }
                    }
                    
                }

                // The marker is only synced in this non-arena branch.
                if(null != autoMarkFx)
                {
                    autoMarkFx.SetActive(m_isChecked);
                }
            }
        }
    }

    private IEnumerator Start()
    {
        // At this point the avatar may not exist yet; the null checks in the setter then skip the
        // controller swap, but the sprites and checkboxes are still set.
        isChecked = GameOption.autoBattle;

        SetActiveCheckBoxButton(GameOption.autoBattle);

        while (null == AvatarManager.instance.avatarPlayer || Level.instance.state != Level.eState.InLevel)
        {
            yield return new WaitForEndOfFrame();
        }

        // Runs again once the avatar exists, so the controller swap now takes effect.
        isChecked = GameOption.autoBattle;
    }
	
	void OnDestroy()
	{
        background = null;
        foreground = null;
        autoMarkFx = null;
        autoTagCheckBox = null;
        autoSupportersSpawnCheckBox = null;
	}

    void OnClick()
    {
        // Clicks are ignored in any level state other than InLevel.
        if(Level.instance.state != Level.eState.InLevel)
        {
            return;
        }
        
        isChecked = (isChecked) ? false : true;
    }

    /// <summary>
    /// Shows or hides the auto-tag and supporter-spawn checkboxes with the flag and refreshes their
    /// images; in arena net mode the supporter checkbox stays hidden whatever the flag.
    /// </summary>
    public void SetActiveCheckBoxButton(bool flag)
    {
        if(null != autoTagCheckBox)
        {
            autoTagCheckBox.gameObject.SetActive(flag);
            autoTagCheckBox.SetImageState();
        }

        if (null != autoSupportersSpawnCheckBox)
        {
            if (StartLevel_Info.arenaNetMode)
            {
                autoSupportersSpawnCheckBox.gameObject.SetActive(false);    // 네트웍 게임 시에는 원 스스로 오토 기능을 지원하지 않는다.
            }
            else
            {
                autoSupportersSpawnCheckBox.gameObject.SetActive(flag);
                autoSupportersSpawnCheckBox.SetImageState();
            }
        }
    }

    public void OnDisableAutoSkillButton()
    {
    }

    /// <summary>
    /// Changes only the marker's visibility, not isChecked or GameOption.autoBattle.
    /// </summary>
    public void ShowMark(bool flag)
    {
        if (null == autoMarkFx)
        {
            return;
        }

        autoMarkFx.SetActive(flag);
    }
}
