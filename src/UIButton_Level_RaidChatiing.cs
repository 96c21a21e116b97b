/*
 * Shows the boss raid party's quick-chat controls and the chat bubble for messages aimed at this
 * slot. Start polls every fixed step until the level scene reports done and the player avatar
 * exists, then keeps the object active only in NetBossRaid levels. Clicking slides this panel and
 * the emoticon panel in or out together, and bChatTween only flips when an animation finishes.
 * Each of the eight phrase buttons sends "nickname : localized phrase" through the boss raid game
 * mode's room chat. ShowMessage turns an incoming string into an emoticon sprite or label text,
 * pops the bubble in, hides it as soon as the pop-in ends, then clears it and accepts the next
 * message.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 보스레이드 습격 인원 채팅 제어.
/// </summary>
public class UIButton_Level_RaidChatiing : MonoBehaviour {

	/// <summary>
	/// Panel holding the emoticon buttons; it is shown and hidden in step with this object's own
	/// panel.
	/// </summary>
	public GameObject emoticon_Object;
	
	public GameObject	chattingObject;
	public UILabel		chattingLabel;
	
	/// <summary>
	/// Sprites in the same order as the Emoticon1..Emoticon8 locale keys; ShowMessage enables
	/// indices 0 to 7, so at least eight entries are needed.
	/// </summary>
	public UISprite[] emoticon;
	
	/// <summary>
	/// True only after the show animation has finished and false after the hide has finished, so a
	/// click during an animation repeats that same direction.
	/// </summary>
	bool bChatTween = false;
	/// <summary>
	/// Set while the bubble is animating; ShowMessage returns without doing anything while it is
	/// true, so a message arriving then is not shown.
	/// </summary>
	bool isShowMessage = false;
	
	private IEnumerator Start()
	{
		while( true)
		{
			// All three must hold before Level.instance is read below.
			if( null != SceneState_Level.instance
			 && SceneState_Level.instance.isDone
			 && null != AvatarManager.instance.avatarPlayer
			 )
				break;
			
			yield return new WaitForFixedUpdate();
		}
		
		// Outside boss raid levels the controls stay hidden for the rest of the scene.
		if( Level.instance.type != Level.eType.NetBossRaid )
		{
			gameObject.SetActive( false );
			yield break;
		}
		else
			gameObject.SetActive( true );
	}
	
	void OnClickChatTween()
	{
		if( !bChatTween )
		{
			gameObject.GetComponent<UIShowHidePanelAlphaMove>().Show();
			emoticon_Object.GetComponent<UIShowHidePanelAlphaMove>().Show();
			// The finish callback is what sets bChatTween; without it every later click would keep
			// calling Show.
			gameObject.GetComponent<UIShowHidePanelAlphaMove>().onShowFinished = this.ShowFinished;
		}
		else if( bChatTween )
		{
			gameObject.GetComponent<UIShowHidePanelAlphaMove>().Hide();
			emoticon_Object.GetComponent<UIShowHidePanelAlphaMove>().Hide();
			gameObject.GetComponent<UIShowHidePanelAlphaMove>().onHideFinished = this.HideFinished;
		}
	}
	
	void ShowFinished()
	{
		bChatTween = true;
	}
	
	void HideFinished()
	{
		bChatTween = false;
	}
	
	void OnClickChat1_Like()
	{
		// For example, a player named Kim sends "Kim : " followed by the localized Emoticon1
		// phrase.
		string name = Player_Info.instance.NicName + " : " + LocaleString.Find("NetPlay.BossRaid.Emoticon1");
		RaidSendMessage( name );
	}
	
	void OnClickChat2_Thanks()
	{
		string name = Player_Info.instance.NicName + " : " + LocaleString.Find("NetPlay.BossRaid.Emoticon2");
		RaidSendMessage( name );
	}
	
	void OnClickChat3_Sorry()
	{
		string name = Player_Info.instance.NicName + " : " + LocaleString.Find("NetPlay.BossRaid.Emoticon3");
		RaidSendMessage( name );
	}
	
	void OnClickChat4_Bye()
	{
		string name = Player_Info.instance.NicName + " : " + LocaleString.Find("NetPlay.BossRaid.Emoticon4");
		RaidSendMessage( name );
	}
	
	void OnClickChat4_Careful()
	{
		string name = Player_Info.instance.NicName + " : " + LocaleString.Find("NetPlay.BossRaid.Emoticon5");
		RaidSendMessage( name );
	}
	
	void OnClickChat5_Heal()
	{
		string name = Player_Info.instance.NicName + " : " + LocaleString.Find("NetPlay.BossRaid.Emoticon6");
		RaidSendMessage( name );
	}
	
	void OnClickChat6_Attack()
	{
		string name = Player_Info.instance.NicName + " : " + LocaleString.Find("NetPlay.BossRaid.Emoticon7");
		RaidSendMessage( name );
	}
	
	void OnClickChat7_Run()
	{
		string name = Player_Info.instance.NicName + " : " + LocaleString.Find("NetPlay.BossRaid.Emoticon8");
		RaidSendMessage( name );
	}
	
	void RaidSendMessage( string i_message )
	{
		// The game mode is looked up again on every send rather than cached.
		NetBossRaidGameMode GM = NetGameMode.GetGameModet<NetBossRaidGameMode>();
		GM.Room_SendChat( i_message );
	}
	
	public void ShowMessage( string i_str )
	{
		if( isShowMessage ) return;
		
		// The phrases are fetched on each call so the comparison uses the current locale's text.
		string like 	= LocaleString.Find("NetPlay.BossRaid.Emoticon1");
		string thanks 	= LocaleString.Find("NetPlay.BossRaid.Emoticon2");
		string sorry 	= LocaleString.Find("NetPlay.BossRaid.Emoticon3");
		string bye 		= LocaleString.Find("NetPlay.BossRaid.Emoticon4");
		string careful	= LocaleString.Find("NetPlay.BossRaid.Emoticon5");
		string heal 	= LocaleString.Find("NetPlay.BossRaid.Emoticon6");
		string attack 	= LocaleString.Find("NetPlay.BossRaid.Emoticon7");
		string run 		= LocaleString.Find("NetPlay.BossRaid.Emoticon8");
		
		// Runs first so at most one emoticon is lit and stale label text never shows next to it.
		ClearEmoticon();
		
		// Only an exact, case-sensitive match with one of the phrases lights a sprite; any other
		// string goes to the label.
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
			// Long text is cut to 800 characters: a 1000-character string shows its first 800; a
			// string of exactly 800 passes through Substring unchanged.
			if( 800 <= i_str.Length )
			{
				string temp = i_str.Substring(0, 800);
				chattingLabel.text = temp;
			}
			else
				chattingLabel.text = i_str;
		}
		
		// Set before the animation starts so messages arriving mid-animation are dropped.
		isShowMessage = true;
		
		chattingObject.GetComponent<UIShowHidePanelAlphaScale>().Show();
		chattingObject.GetComponent<UIShowHidePanelAlphaScale>().onShowFinished = this.ShowFinishid;
	}
	
	/// <summary>
	/// The hide starts the moment the show finishes; any time the bubble stays readable comes from
	/// the animation component, not from this code.
	/// </summary>
	void ShowFinishid()
	{
		chattingObject.GetComponent<UIShowHidePanelAlphaScale>().Hide();
		chattingObject.GetComponent<UIShowHidePanelAlphaScale>().onHideFinished = this.HideFinishid;
	}
	
	void HideFinishid()
	{
		// Clearing after the hide means the bubble empties only once it is no longer visible.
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
}
