/*
 * Toggle button for automatic skill use. Setting isChecked writes GameOption.autoSkill, shows the
 * foreground sprite and hides the background when on (the reverse when off), and matches the
 * effect marker to the value. Start applies the saved option at once. Clicks toggle the value only
 * while the level is InLevel.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_AutoSkill : MonoBehaviour 
{
    public UISprite background;
    public UISprite foreground;
    [SerializeField]
    private GameObject autoMarkFx = null;

    private bool m_isChecked = false;
    public bool isChecked 
    {
        get { return m_isChecked; }
        set 
        { 
            m_isChecked = value;
            GameOption.autoSkill = m_isChecked;
            if(m_isChecked)
            {
                background.enabled = false;
                foreground.enabled = true;
            }
            else
            {
                background.enabled = true;
                foreground.enabled = false;
            }

            if(null != autoMarkFx)
            {
                autoMarkFx.SetActive(m_isChecked);
            }
        }
    }

    private IEnumerator Start()
    {
        isChecked = GameOption.autoSkill;

        // The wait loop has no work after it, so nothing more is applied once the avatar and level
        // are ready.
        while (null == AvatarManager.instance.avatarPlayer || Level.instance.state != Level.eState.InLevel)
        {
            yield return new WaitForEndOfFrame();
        }

    }
	
	void OnDestroy()
	{
        background = null;
        foreground = null;
        autoMarkFx = null;
	}

    void OnClick()
    {
        if(Level.instance.state != Level.eState.InLevel)
        {
            return;
        }
        
        isChecked = (isChecked) ? false : true;
    }

    /// <summary>
    /// Changes only the marker's visibility, not isChecked or GameOption.autoSkill.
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
