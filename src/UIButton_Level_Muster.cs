/*
 * Toggle button whose checked state swaps two sprites and drives an optional mark effect. OnClick
 * flips isChecked only while the level is InLevel. ShowMark sets the mark effect by itself,
 * without touching the checked state or the sprites.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_Muster : MonoBehaviour
{
	//-------------------------------------------------------------------------
	// Private Variables
	//-------------------------------------------------------------------------

	private bool				m_isChecked;

	//-------------------------------------------------------------------------
	// Public Variables
	//-------------------------------------------------------------------------

	public UISprite				background;
	public UISprite				foreground;
	
	//-------------------------------------------------------------------------
	// Private Variables
	//-------------------------------------------------------------------------

	[SerializeField]
	private GameObject			autoMarkFx	= null;

	//-------------------------------------------------------------------------
	// Properties
	//-------------------------------------------------------------------------

	public bool isChecked
	{
		get { return m_isChecked; }
		set
		{
			m_isChecked		= value;
			// Checked shows the foreground and hides the background; unchecked does the reverse.
			if (true == m_isChecked)
			{
				background.enabled	= false;
				foreground.enabled	= true;
			}
			else
			{
				background.enabled	= true;
				foreground.enabled	= false;
			}

			// The mark effect is optional; when it is assigned, it follows the checked state.
			if( null != autoMarkFx )
				autoMarkFx.SetActive( m_isChecked );
		}
	}

	//-------------------------------------------------------------------------
	// Unity Events
	//-------------------------------------------------------------------------

	private IEnumerator Start()
	{
		// Waits until a player avatar exists and the level is InLevel; no step runs after the
		// wait.
		while (null == AvatarManager.instance.avatarPlayer || Level.instance.state != Level.eState.InLevel)
			yield return new WaitForEndOfFrame();
	}
	//-------------------------------------------------------------------------
	private void OnClick()
	{
		if (Level.instance.state != Level.eState.InLevel)
			return;

		isChecked					= !isChecked;
	}
	//-------------------------------------------------------------------------
	private void OnDestroy()
	{
		background					= null;
		foreground					= null;
		autoMarkFx					= null;
	}
	//-------------------------------------------------------------------------
	public void ShowMark( bool flag )
	{
		// With no effect assigned, this does nothing. The next isChecked write overrides whatever
		// this sets.
		if ( null == autoMarkFx )
			return;

		autoMarkFx.SetActive( flag );
	}
}
