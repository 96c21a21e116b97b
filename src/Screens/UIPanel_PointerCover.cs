using UnityEngine;

/// <summary>
/// Tutorial cover that points at one widget of another screen and waits for the player's tap.
/// SetParameter names the screen object (e.g. "Panel_StageInfo"), the widget path below it with
/// dots between children (e.g. "Right.Button_Start"), the help text key and the arrow to show
/// (the child of Arrows with that name). The cover takes every touch; a tap passes the click on to
/// the pointed widget, closes the cover and moves the event queue to its next step.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Tutorial/Panel_PointerCover", "Anchor_Center")]
public class UIPanel_PointerCover : MonoBehaviour
{
	public GameObject Pointer;
	public GameObject Arrows;
	public UILabel Label_Text;

	private GameObject m_Target;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_PointerCover>(this, null);
	}

	private void OnDestroy()
	{
		Pointer = null;
		Arrows = null;
		Label_Text = null;
		m_Target = null;
	}

	public void SetParameter(string i_Panel, string i_Widget, string i_TextKey, string i_Arrow)
	{
		m_Target = FindWidget(i_Panel, i_Widget);
		if (m_Target == null)
			Debug.LogError("PointerCover: no widget " + i_Panel + "." + i_Widget);
		else
			Pointer.transform.position = m_Target.transform.position;

		Label_Text.text = string.IsNullOrEmpty(i_TextKey) ? string.Empty : LocaleString.Find(i_TextKey);

		foreach (Transform arrow in Arrows.transform)
			arrow.gameObject.SetActive(arrow.name == i_Arrow);
	}

	private static GameObject FindWidget(string i_Panel, string i_Widget)
	{
		GameObject panel = GameObject.Find(i_Panel);
		if (panel == null)
			return null;
		if (string.IsNullOrEmpty(i_Widget))
			return panel;

		Transform widget = panel.transform.Find(i_Widget.Replace('.', '/'));
		return widget != null ? widget.gameObject : null;
	}

	private void OnClick()
	{
		GameObject target = m_Target;
		PanelRoot.Hide<UIPanel_PointerCover>();

		if (target != null)
			target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);

		GameKernel.Document.GetClass<EventManager>().NextStep();
	}
}
