/*
 * Drives one party-member slot in the boss raid screen: hero portrait, type and job icons, level
 * and upgrade text, nickname, rating, a loading marker and a chat bubble. After netAvatarSet
 * receives a non-null avatar, Update copies that avatar's HP rate into the bar each frame until it
 * reaches zero, then shows the death overlay, greys the name and stops polling. A stored NetID
 * lets callers find the slot that belongs to a network player through NetIdCheck. Clicking the
 * slot while the local player is dead points the raid camera at this member. ShowMessage shows
 * emoticons or text exactly as the raid chat button's ShowMessage does.
 */
using UnityEngine;

public class UIButton_Level_Raid_FriendHeroDeck : MonoBehaviour {
    #region member Variable

    public UIPanel_Level_Raid_FriendHeroDeck heroDeckPanel;
	public UITextureFromAssetBundle heroTexture;
	public UISprite heroTypeSprite;
    public UISprite heroJobSprite;
    public UILabel levelLabel;
	//단계[ 노말, 각성, 초월 ]] 에 따른 레벨
    public UILabel upgradeLevelLabel;
    public UILabel nicName;
    public UISlider hpDamageProgressBar;

	public UISprite alphaImage;
	public UISprite dieImage;

    private Avatar netAvatar;
    /// <summary>
    /// True while a non-null avatar is set and has not yet died; Update reads netAvatar only while
    /// this holds.
    /// </summary>
    private bool b_hpUpdate = false;

	// 동접
	public GameObject	isLodingObject;
	public UILabel		isLodingLabel;

	//랭킹
	public UITextureFromAssetBundle 	ratingTexture;
	public UILabel						ratingLabel;

	//채팅
	public GameObject	chattingObject;
	public UILabel		chattingLabel;
	
	public UISprite[] 	emoticon;

	
    protected Play_Hero_Info m_playHeroInfo;
	/// <summary>
	/// Starts as (0,0,0); NetIdSet only ever replaces it with an ID that passes IsValid.
	/// </summary>
	private NetInfo.NetID netId = new NetInfo.NetID(0,0,0);
	private bool isShowMessage = false;
    #endregion
    #region mono Function
    void Awake()
    {
		// Both overlays start hidden; only Update turns them on, when HP reaches zero.
		alphaImage.enabled = false;
		dieImage.enabled = false;
		
		// Uses chattingLabel and emoticon, so both must be assigned in the inspector before Awake
		// runs.
		ClearEmoticon();
    }

    void Update()
    {
        if (b_hpUpdate == true)
        {
            // At hpRate 0 or below, polling stops, but the bar below is still set once more, so it
            // ends at the final rate.
            if (0.0 >= netAvatar.formula.currentStatus.hpRate)
            {
                b_hpUpdate = false;
				alphaImage.enabled = true;
				dieImage.enabled = true;
				// Grey tint marks the member as dead.
				nicName.color = new Color( 0.74f, 0.74f, 0.74f );
            }
			
            hpDamageProgressBar.sliderValue = netAvatar.formula.currentStatus.hpRate;
        }
    }

	public void LodingUpdate( bool b_loding )
	{
		// SetActive is called only when the state actually changes.
		if( b_loding )
		{
			if( !isLodingObject.activeSelf )
				isLodingObject.SetActive( true );
		}
		else
		{
			if( isLodingObject.activeSelf )
				isLodingObject.SetActive( false );
		}
	}
	
	void OnClickSetCamera()
	{
		float hpRate = AvatarManager.instance.avatarPlayer.formula.currentStatus.hpRate;
		// The camera can only be switched to this member while the local player's own HP is zero.
		if( 0.0f >= hpRate ) 
		{
			NetBossRaidGameMode gameMode = NetGameMode.GetGameModet<NetBossRaidGameMode>();
			gameMode.SetTargetCamera( netAvatar );
		}
	}

    public void netAvatarSet(Avatar i_netAvatar)
    {
        netAvatar = i_netAvatar;

        if (null != netAvatar)
        {
            b_hpUpdate = true;
        }
        else
        {
            b_hpUpdate = false;
        }
    }

    public Avatar netAvatarGet()
    {
        // Uses as, so this returns null whenever the stored avatar is not an Avatar_NetRaid, even
        // if one is set.
        return netAvatar as Avatar_NetRaid;
    }

    #endregion
    #region Property
    public Play_Hero_Info playHeroInfo
    {
        get { return m_playHeroInfo; }
        set
        {
            // A null value logs an error and leaves the previous hero and its sprites on screen.
            if (null == value)
            {
                Debug.LogError("null hero info");
                return;
            }
            m_playHeroInfo = value;
            
            heroTexture.spriteName = m_playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
            heroTypeSprite.spriteName = m_playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
            heroJobSprite.spriteName = m_playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;
			
            // Maximum level is the base cap plus the transcend cap; for example 60 + 10 = 70, so a
            // level 70 hero shows "Lv.MAX".
            int maxLv = (int)m_playHeroInfo.recordHeroInfo.LvMax + (int)m_playHeroInfo.transcendLevelMax; //최대레벨

            // Purple level text marks a hero with any transcend step; otherwise it is yellow.
            if(m_playHeroInfo.transcendStep > 0)
            {
                levelLabel.color = Player_Info.color_pupple;
            }
            else
            {
                levelLabel.color = Player_Info.color_yellow;
            }

            if (maxLv != m_playHeroInfo.level)
            {
                levelLabel.text = "Lv." + m_playHeroInfo.level.ToString();
            }
            else
            {
                levelLabel.text = "Lv.MAX";    
            }

            if ((int)m_playHeroInfo.upgradeLevel != 0)
            {
                // The [RRGGBB]...[-] pair is NGUI color markup; an upgradeLevel of 3 shows "+3" in
                // that color, and 0 shows nothing.
                upgradeLevelLabel.text = "[00FF95]+" + m_playHeroInfo.upgradeLevel.ToString() + "[-]";
            }
            else
            {
                upgradeLevelLabel.text = string.Empty;
            }
        }
    }
    public void NicNameSet(string i_nicName = "")
    {
        if (null != nicName)
        {
            int count = i_nicName.Length;

			// Names longer than eight characters keep their first seven plus "...": a
			// ten-character name shows seven characters and "...", while an eight-character name
			// is shown in full.
			if( 8 < count )
			{
				nicName.text = string.Format("{0}...", i_nicName.Substring(0, 7));
			}
			else
			{
				nicName.text = i_nicName;
			}
        }
    }

	public void RatingTextureSet( string i_textureName = "" )
	{
		ratingTexture.spriteName = i_textureName;
	}

	public void RatingLabelSet( int i_rattingPoint )
	{
		// The n0 format adds group separators and no decimals, so 12345 shows as "12,345" in
		// cultures that group with commas.
		ratingLabel.text = string.Format( "{0:n0}", i_rattingPoint );
	}
	
	public void NetIdSet( NetInfo.NetID i_netId )
	{
		// An invalid ID is ignored and the previous ID stays.
		if( !i_netId.IsValid() ) return;
		
		netId = i_netId;
	}
	
	public NetInfo.NetID NetIdGet()
	{
		return netId;
	}
	
	public bool NetIdCheck( NetInfo.NetID i_netId )
	{
		// An invalid argument never matches, even if it equals the stored ID.
		if( !i_netId.IsValid() ) return false;
		if( netId == i_netId ) return true;
		
		return false;
	}
	
	public void ShowMessage( string i_str )
	{
		// Drops the message while the previous bubble is still animating.
		if( isShowMessage ) return;
		
		string like 	= LocaleString.Find("NetPlay.BossRaid.Emoticon1");
		string thanks 	= LocaleString.Find("NetPlay.BossRaid.Emoticon2");
		string sorry 	= LocaleString.Find("NetPlay.BossRaid.Emoticon3");
		string bye 		= LocaleString.Find("NetPlay.BossRaid.Emoticon4");
		string careful	= LocaleString.Find("NetPlay.BossRaid.Emoticon5");
		string heal 	= LocaleString.Find("NetPlay.BossRaid.Emoticon6");
		string attack 	= LocaleString.Find("NetPlay.BossRaid.Emoticon7");
		string run 		= LocaleString.Find("NetPlay.BossRaid.Emoticon8");
		
		ClearEmoticon();
		
		if( i_str.Equals( like ) )
		{
			emoticon[ 0 ].enabled = true;
		}
		else if( i_str.Equals( thanks ) )
		{
			emoticon[ 1 ].enabled = true;
		}
		else if( i_str.Equals( sorry ) )
		{
			emoticon[ 2 ].enabled = true;
		}
		else if( i_str.Equals( bye ) )
		{
			emoticon[ 3 ].enabled = true;
		}
		else if( i_str.Equals( careful ) )
		{
			emoticon[ 4 ].enabled = true;
		}
		else if( i_str.Equals( heal ) )
		{
			emoticon[ 5 ].enabled = true;
		} 
		else if( i_str.Equals( attack ) )
		{
			emoticon[ 6 ].enabled = true;
		}
		else if( i_str.Equals( run ) )
		{
			emoticon[ 7 ].enabled = true;
		}
		else
		{
			// Text over 800 characters is cut to its first 800.
			if( 800 <= i_str.Length )
			{
				string temp = i_str.Substring(0, 800);
				chattingLabel.text = temp;
			}
			else
				chattingLabel.text = i_str;
		}
		
		isShowMessage = true;
		
		chattingObject.GetComponent<UIShowHidePanelAlphaScale>().Show();
		chattingObject.GetComponent<UIShowHidePanelAlphaScale>().onShowFinished = this.ShowFinishid;
	}
	
	void ShowFinishid()
	{
		// The hide starts as soon as the pop-in finishes; the finish callback then clears and
		// re-opens the slot for messages.
		chattingObject.GetComponent<UIShowHidePanelAlphaScale>().Hide();
		chattingObject.GetComponent<UIShowHidePanelAlphaScale>().onHideFinished = this.HideFinishid;
	}
	
	void HideFinishid()
	{
		ClearEmoticon();
		isShowMessage = false;
	}
	
	void ClearEmoticon()
	{
		for( int i = 0; i < emoticon.Length ; i++ )
		{
			emoticon[ i ].enabled = false;
		}
		
		chattingLabel.text = string.Empty;
	}
    #endregion
}
