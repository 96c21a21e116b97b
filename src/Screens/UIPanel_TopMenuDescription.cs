using UnityEngine;

/// <summary>
/// Tutorial help text over the top menu. A tap closes it and moves the event queue to its next
/// step.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Tutorial/Panel_TopMenuDescription", "Anchor_Top")]
public class UIPanel_TopMenuDescription : MonoBehaviour
{
	public UILabel Label_Description;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_TopMenuDescription>(this, null);
	}

	private void OnDestroy()
	{
		Label_Description = null;
	}

	public void SetText(string i_TextKey)
	{
		Label_Description.text = LocaleString.Find(i_TextKey);
	}

	private void OnClick()
	{
		PanelRoot.Hide<UIPanel_TopMenuDescription>();
		GameKernel.Document.GetClass<EventManager>().NextStep();
	}
}
