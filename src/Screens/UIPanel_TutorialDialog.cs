using System.Collections;
using UnityEngine;

/// <summary>
/// Tutorial talk box of the lobby events. SetText shows the localized dialog after a delay; a tap
/// on the shown dialog closes it and moves the event queue to its next step. The back key's exit
/// question hides nothing here: continueTutorial brings the dialog back after that question.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Tutorial/Panel_TutorialDialog", "Anchor_Center")]
public class UIPanel_TutorialDialog : MonoBehaviour
{
	public GameObject Dialog;
	public UILabel Label_Dialog;

	private string m_DialogKey = string.Empty;
	private float m_Delay = 0f;
	private bool m_IsShown = false;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_TutorialDialog>(this, null);
		Dialog.SetActive(false);
	}

	private void OnDestroy()
	{
		Dialog = null;
		Label_Dialog = null;
	}

	public void SetText(string i_DialogKey, float i_Delay)
	{
		m_DialogKey = i_DialogKey;
		m_Delay = i_Delay;

		StopCoroutine("Coroutine_ShowDialog");
		StartCoroutine("Coroutine_ShowDialog");
	}

	private IEnumerator Coroutine_ShowDialog()
	{
		m_IsShown = false;
		Dialog.SetActive(false);

		if (m_Delay > 0f)
			yield return new WaitForSeconds(m_Delay);

		Label_Dialog.text = LocaleString.Find(m_DialogKey);
		Dialog.SetActive(true);
		m_IsShown = true;
	}

	/// <summary>
	/// Shows the current dialog again, at once, after the tutorial was interrupted.
	/// </summary>
	public void continueTutorial()
	{
		StopCoroutine("Coroutine_ShowDialog");
		m_Delay = 0f;
		StartCoroutine("Coroutine_ShowDialog");
	}

	private void OnClick()
	{
		// A tap before the dialog appears is ignored, so the delay cannot be skipped.
		if (m_IsShown == false)
			return;

		PanelRoot.Hide<UIPanel_TutorialDialog>();
		GameKernel.Document.GetClass<EventManager>().NextStep();
	}
}
