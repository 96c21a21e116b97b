/*
 * Plays a typewriter-style text reveal. After durationWaitBegin the background is shown and faded
 * in; after durationWaitText the label reveals textBody one more character every 1/textPerSeconds
 * seconds. The text comes from textKey at Start, unless SetText was called first to replace it.
 * Unrevealed characters become spaces, so the label keeps roughly the full text's layout while
 * revealing.
 */
using System.Text;
using System.Collections;
using System.Globalization;
using System;
using UnityEngine;

public class UIControl_SequenceText : MonoBehaviour
{
	
	void OnDestroy()
	{
		spriteBack = null;
		labelText = null;
	}

	[SerializeField] UISprite spriteBack = null;
	[SerializeField] UILabel labelText = null;

	private bool ignoreTextKey = false;

	[SerializeField] float durationWaitBegin = 1.0f;
	[SerializeField] float durationShowBack = 0.3f;
	[SerializeField] float durationWaitText = 0.5f;
	[SerializeField] float textPerSeconds = 10.0f;
	[SerializeField] string textKey = string.Empty;
	private string textBody = string.Empty;

	void Start ()
	{	
		if (!this.ignoreTextKey) {
			this.textBody = LocaleString.Find (this.textKey);
		}
		
		this.StartCoroutine (this.Coroutine_Sequence ());
	}

	/// <summary>
	/// Must be called before Start runs to take the place of textKey.
	/// </summary>
	public void SetText (string textKey)
	{
		this.textBody = LocaleString.Find (textKey);
		this.ignoreTextKey = true;
	}

	/// <summary>
	/// Returns the first showCount characters, then blank padding: spaces and newlines are kept,
	/// '|' is dropped, OtherLetter characters become two spaces and all others one. E.g. "ab cd"
	/// with 2 gives "ab" plus three spaces. Any '|' in the shown part is also removed and still
	/// counts toward showCount.
	/// </summary>
	string generatePartialText (string textOrigin, int showCount)
	{
		if (showCount <= 0)
			return string.Empty;

		// When all the text fits, only '|' marks are removed.
		if (textOrigin.Length <= showCount)
			return textOrigin.Replace ("|", string.Empty);

		StringBuilder sb = new StringBuilder ();
		sb.Append (textOrigin.Substring (0, showCount));

		for (int index = showCount; index < textOrigin.Length; ++index) {
			char ch = textOrigin [index];

			UnicodeCategory category = char.GetUnicodeCategory (ch);

			if (ch == '|')
				continue;

			if (ch == ' ' || ch == '\n') {
				sb.Append (ch);
				continue;
			}
			
			if (category == UnicodeCategory.OtherLetter) {
				sb.Append ("  ");
			} else {
				sb.Append (" ");
			}
		}

		string totalText = sb.ToString ();

		return totalText.Replace ("|", string.Empty);
	}

	IEnumerator Coroutine_Sequence ()
	{
		float alphaFrom = 0.0f;
		// The background's inspector alpha is the fade target.
		float alphaTo = this.spriteBack.alpha;

		NGUITools.SetActive (this.spriteBack.gameObject, false);
		NGUITools.SetActive (this.labelText.gameObject, false);

		yield return new WaitForSeconds (this.durationWaitBegin); 
		NGUITools.SetActive (this.spriteBack.gameObject, true);
		
		foreach (float factor in Loops.LinearFactor(this.durationShowBack, 1.0f)) {
			this.spriteBack.alpha = Mathf.Lerp (alphaFrom, alphaTo, factor);
			yield return new WaitForEndOfFrame ();
		}

		yield return new WaitForSeconds (this.durationWaitText);
		NGUITools.SetActive (this.labelText.gameObject, true);

		// E.g. 10 per second gives 0.1 s per step.
		float textDuration = 1.0f / this.textPerSeconds;

		// The last frame shows the complete text.
		for (int index = 0; index <= this.textBody.Length; ++index) {
			this.labelText.text = this.generatePartialText (this.textBody, index);

			yield return new WaitForSeconds (textDuration);
		}
	}
}
