/*
 * Fades in a background sprite and a localized label as an intro. Start sets the label from
 * textKey and runs two independent coroutines. Each coroutine takes its widget's current alpha as
 * the target, sets it to 0, waits durationWaitAll plus its own delay, then animates to the target.
 * The background fades linearly, while the label also slides from its position plus textOffsetFrom
 * back to its resting position on a sine-eased curve.
 */
using UnityEngine;
using System.Collections;

public class UIControl_SequenceAlphaText : MonoBehaviour
{
	void Start ()
	{		
		this.labelText.text = LocaleString.Find (this.textKey);
		
		this.StartCoroutine (Coroutine_ShowBack ());
		this.StartCoroutine (Coroutine_ShowText ());
	}

	void OnDestroy()
	{
		spriteBack = null;
		labelText = null;
	}

	[SerializeField] float durationWaitAll = 0.0f;
	[SerializeField] UISprite spriteBack = null;
	[SerializeField] UILabel labelText = null;
	[SerializeField] float durationWaitBack = 1.0f;
	[SerializeField] float durationShowBack = 0.3f;
	[SerializeField] float durationWaitText = 0.5f;
	[SerializeField] float durationShowText = 0.3f;
	/// <summary>
	/// Added to the label's resting position to get where its slide starts; zero means no movement.
	/// </summary>
	[SerializeField] Vector3 textOffsetFrom = new Vector3 (0.0f, 0.0f, 0.0f);
	[SerializeField] string textKey = string.Empty;

	IEnumerator Coroutine_ShowBack ()
	{
		if (this.spriteBack == null)
			yield break;

		// The inspector alpha is the fade target, so it must be read before being set to 0.
		float alphaTo = this.spriteBack.alpha;
		float alphaFrom = 0.0f;
		this.spriteBack.alpha = alphaFrom;

		yield return new WaitForSeconds (this.durationWaitAll);
		yield return new WaitForSeconds (this.durationWaitBack);
		foreach (float factor in Loops.LinearFactor(this.durationShowBack, 1.0f)) {
			this.spriteBack.alpha = Mathf.Lerp (alphaFrom, alphaTo, factor);
			yield return new WaitForEndOfFrame ();
		}
		
		// Final values are set explicitly so the end state is exact whatever the last factor was.
		this.spriteBack.alpha = alphaTo;
	}

	IEnumerator Coroutine_ShowText ()
	{
		if (this.labelText == null)
			yield break;

		float alphaTo = this.labelText.alpha;
		float alphaFrom = 0.0f;
		
		Vector3 positionTo = this.labelText.transform.localPosition;
		// E.g. resting y 0 with offset y -20 makes the label rise from -20 to 0 as it fades in.
		Vector3 positionFrom = positionTo + this.textOffsetFrom;

		this.labelText.alpha = alphaFrom;

		yield return new WaitForSeconds (this.durationWaitAll);
		yield return new WaitForSeconds (this.durationWaitText);
		foreach (float factor in Loops.SinFactor(this.durationShowText, 1.0f)) {
			this.labelText.transform.localPosition = Vector3.Lerp (positionFrom, positionTo, factor);
			this.labelText.alpha = Mathf.Lerp (alphaFrom, alphaTo, factor);
			yield return new WaitForEndOfFrame ();
		}
		
		this.labelText.transform.localPosition = positionTo;
		this.labelText.alpha = alphaTo;
	}
}
