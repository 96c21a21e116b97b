using System.Collections;
using UnityEngine;

/// <summary>
/// Label for a short notice in battle (gold, honor, a critical hit, a hero's comment).
/// StartTextEffect shows it and plays a pop: the text starts at effectScale and shrinks back to
/// its own size over effectTime seconds.
/// </summary>
public class UINoticeText : MonoBehaviour
{
	public UILabel label;
	public float effectScale = 1.5f;
	public float effectTime = 0.3f;

	Vector3 labelScale;

	void Awake()
	{
		labelScale = label.transform.localScale;
	}

	public string text
	{
		get { return label.text; }
		set { label.text = value; }
	}

	public Color color
	{
		get { return label.color; }
		set { label.color = value; }
	}

	public void StartTextEffect()
	{
		gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(Coroutine_TextEffect());
	}

	IEnumerator Coroutine_TextEffect()
	{
		Transform target = label.transform;
		for (float time = 0f; time < effectTime; time += Time.deltaTime)
		{
			target.localScale = labelScale * Mathf.Lerp(effectScale, 1f, time / effectTime);
			yield return null;
		}
		target.localScale = labelScale;
	}
}
