/*
 * Plays the arena victory result window. Start launches Coroutine_Result, which scales the window
 * up, updates the win and prize labels with a sound per step, and then hands off to
 * Coroutine_WaitExit, which counts down and finally sets isDone and deactivates the window. The
 * exit button starts Coroutine_SkipExit instead, which drops the step delay, waits for the tally
 * to finish and closes after two seconds. Deactivation calls OnDisable, which stops any coroutine
 * still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIWindow_ArenaWinResult : UIWindow_LevelResult
{
	public UIButton exitButton;
	public UILabel messageLabel;

	public UILabel winCountLabel;
	public UINoticeText prizeGoldNoticeText;

	public PlaySoundOneShot goldSound;

	// Constant
	public float waitTime = 10.0f;
	// Variable
	private bool m_isDoneTakeSequence = false;
	/// <summary>
	/// Pause between tally steps; Coroutine_SkipExit sets it to zero so the remaining steps run
	/// without waiting.
	/// </summary>
	private float m_fPrizeGoldDelay = 0.5f;
	private bool m_isSkipSequence = false;



	public int winCount
	{
		get;
		private set;
	}

	public int prizeGold
	{
		get;
		private set;
	}
	void OnDisable()
	{
		StopAllCoroutines();
	}

	void Start()
	{
		isDone = false;

		StartCoroutine(Coroutine_Result());
	}

	IEnumerator Coroutine_Result()
	{
		messageLabel.gameObject.SetActive(false);

		winCount = 0;
		prizeGold = 0;

		winCountLabel.text = winCount.ToString();
		prizeGoldNoticeText.text = prizeGold.ToString();
		
		// Effect
		gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		// Grows the window from half size to full over 0.2 s before the tally starts.
		iTween.ScaleTo(gameObject, new Vector3(1.0f, 1.0f, 1.0f), 0.2f);
		
		yield return new WaitForSeconds(1.0f);
		

		if (true == StartLevel_Info.arenaMode)
		{
			// Arena mode steps up to the stored win count plus one; for example arenaWinCount 2
			// gives three steps showing 1, 2 and 3.
			while (winCount != StartLevel_Info.arenaWinCount + 1)
			{
				winCount++;
				prizeGold += prizeGold;
				winCountLabel.text = winCount.ToString();
				prizeGoldNoticeText.text = prizeGold.ToString();
				
				goldSound.Play();
				// With the delay at zero no yield happens, so all remaining steps finish in the
				// same frame.
				if (m_fPrizeGoldDelay != 0.0f) 
					yield return new WaitForSeconds(m_fPrizeGoldDelay);
			}
		}
		else if (true == StartLevel_Info.monsterArenaMode)
		{
			// The other result modes each show a single win step.
			winCount++;
			prizeGold += prizeGold;
			winCountLabel.text = winCount.ToString();
			prizeGoldNoticeText.text = prizeGold.ToString();
			
			goldSound.Play();
			if (m_fPrizeGoldDelay != 0.0f) 
				yield return new WaitForSeconds(m_fPrizeGoldDelay);
		}
		else if (true == StartLevel_Info.arenaNetMode)
		{
			winCount++;
			prizeGold += prizeGold;
			winCountLabel.text = winCount.ToString();
			prizeGoldNoticeText.text = prizeGold.ToString();
			
			goldSound.Play();
			if (m_fPrizeGoldDelay != 0.0f) 
				yield return new WaitForSeconds(m_fPrizeGoldDelay);
		}
		else if (true == StartLevel_Info.guildBattleMode)
		{
			winCount++;
			prizeGold += prizeGold;
			winCountLabel.text = winCount.ToString();
			prizeGoldNoticeText.text = prizeGold.ToString();
			
			goldSound.Play();
			if (m_fPrizeGoldDelay != 0.0f) 
				yield return new WaitForSeconds(m_fPrizeGoldDelay);
		}
		
		// Coroutine_SkipExit polls this flag before starting its two-second close.
		m_isDoneTakeSequence = true;

		StartCoroutine(Coroutine_WaitExit());
	}

	IEnumerator Coroutine_WaitExit()
	{
		exitButton.gameObject.SetActive(true);
		messageLabel.gameObject.SetActive(true);

		// The locale string is a format whose single argument is the remaining seconds.
		messageLabel.text = string.Format(LocaleString.Find(messageLabel.GetComponent<LocaleStringToUILabel>().localeStringIndex), (int)waitTime);
		yield return new WaitForEndOfFrame();

		// Counts down whole seconds: with waitTime 10 the label shows 10, 9 and so on down to 1,
		// and the window closes about 10 s after the countdown starts.
		for (float fExitTime = waitTime; fExitTime > 0.0f; fExitTime--)
		{
			messageLabel.text = string.Format(LocaleString.Find(messageLabel.GetComponent<LocaleStringToUILabel>().localeStringIndex), (int)fExitTime);
			yield return new WaitForSeconds(1.0f);
		}

		isDone = true;

		gameObject.SetActive(false);
	}

	IEnumerator Coroutine_SkipExit()
	{
		m_isSkipSequence = true;
		m_fPrizeGoldDelay = 0.0f;

		while (!m_isDoneTakeSequence)
			yield return new WaitForEndOfFrame();

		yield return new WaitForSeconds(2.0f);

		isDone = true;
		
		// Deactivating triggers OnDisable, which also stops a countdown still running in
		// Coroutine_WaitExit.
		gameObject.SetActive(false);
	}

	/// <summary>
	/// m_isSkipSequence keeps repeated clicks from starting more than one skip coroutine.
	/// </summary>
	private void OnClick_Button_Exit()
	{
		// Sequence가 완료가 되지 않았다면 하던일을 확인후에 스킵해버린다.
		if (!m_isSkipSequence)
			StartCoroutine(Coroutine_SkipExit());
	}
}
