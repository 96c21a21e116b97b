/*
 * Potion button that stays active only in giant boss and infinite wave levels. OnClick opens the
 * potion panel unless the player is dead, the level has ended, or a cooldown is running.
 * StartCoolTime runs the cooldown: it sets m_isCoolTime for its length, drains the overlay and
 * counts down a label.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_HpPotion : MonoBehaviour
{
	//-------------------------------------------------------------------------
	// Private Variables
	//-------------------------------------------------------------------------

	private bool			m_isCoolTime;

	//-------------------------------------------------------------------------
	// Public Variables
	//-------------------------------------------------------------------------

	public UISprite			coolTimeSprite;
	public UILabel			coolTimeLabel;

	/// <summary>
	/// Cooldown length passed to Loops.LinearFactor and used to scale the countdown label; the
	/// default is 30.
	/// </summary>
	public float			coolTime = 30f;

	//-------------------------------------------------------------------------
	// Unity Events
	//-------------------------------------------------------------------------

	private IEnumerator Start()
	{
		coolTimeLabel.enabled	= false;
		// Polls each frame until a level exists, then decides whether the button stays visible.
		while (null == Level.instance)
			yield return new WaitForEndOfFrame();

		// only use giant boss and infinite wave
		if (Level.instance is Level_GiantBoss || Level.instance is Level_InfiniteWave)
			gameObject.SetActive(true);
		else
			gameObject.SetActive(false);
	}
	//-------------------------------------------------------------------------
	private void OnClick()
	{
		if (AvatarManager.instance.avatarPlayer.formula.isDead)
			return;
		
		// check level end
		if (Level.instance.state == Level.eState.EndLevel)
			return;

		// check cooltime
		if (m_isCoolTime)
			return;

		// Opening the panel does not start the cooldown; StartCoolTime must be called for that.
		PanelRoot.Show<UIPanel_Level_HpPotion>();
	}
	//-------------------------------------------------------------------------
	private void OnDestroy()
	{
		coolTimeSprite		= null;
		coolTimeLabel		= null;
	}
	//-------------------------------------------------------------------------
	// Coroutine Methods
	//-------------------------------------------------------------------------

	private IEnumerator Coroutine_CoolTime()
	{
		m_isCoolTime					= true;
		coolTimeSprite.fillAmount		= 1.0f;
		coolTimeLabel.enabled			= true;
		foreach (var factor in Loops.LinearFactor(coolTime, 1.0f))
		{
			coolTimeSprite.fillAmount	= 1.0f - factor;

			// Remaining value: with coolTime 30 and a factor of 0.5 this is 15, shown as "15". A
			// value of 0.5 shows "0.5". At 0.099 or below, the label keeps its previous text.
			var fCoolTime				= coolTime * (1.0f - factor);
			if( fCoolTime >= 1f )
				coolTimeLabel.text		= ( (int)fCoolTime ).ToString();
			else if(fCoolTime > 0.099f )
				coolTimeLabel.text		= fCoolTime.ToString( "0.#" );

			yield return new WaitForEndOfFrame();
		}
		// Hiding the label and clearing the flag lets OnClick open the panel again.
		coolTimeLabel.enabled			= false;
		m_isCoolTime					= false;
	}

	//-------------------------------------------------------------------------
	// Public Methods
	//-------------------------------------------------------------------------

	public void StartCoolTime()
	{
		StartCoroutine(Coroutine_CoolTime());
	}
}
