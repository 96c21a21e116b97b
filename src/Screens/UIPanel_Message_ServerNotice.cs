using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Notice from the server (an admin message in the chat channel) shown over any screen. Notices
/// that arrive while one is showing wait their turn; each stays duration seconds and the box hides
/// after the last one.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_ServerNotice", "Anchor_TopLeft")]
public class UIPanel_Message_ServerNotice : MonoBehaviour
{
	public UILabel Label_messageTxt;

	[SerializeField]
	private float duration = 5.0f;

	private Queue<string> m_MessageQueue = new Queue<string>();
	private bool m_IsShowing = false;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_Message_ServerNotice>(this, null);
	}

	private void OnDestroy()
	{
		Label_messageTxt = null;
		m_MessageQueue = null;
	}

	public void ShowMessage(string i_Msg)
	{
		m_MessageQueue.Enqueue(i_Msg);

		if (m_IsShowing == false)
			StartCoroutine(Coroutine_ShowMessages());
	}

	private IEnumerator Coroutine_ShowMessages()
	{
		m_IsShowing = true;
		while (m_MessageQueue.Count > 0)
		{
			Label_messageTxt.text = m_MessageQueue.Dequeue();
			yield return new WaitForSeconds(duration);
		}
		m_IsShowing = false;

		PanelRoot.Hide<UIPanel_Message_ServerNotice>();
	}
}
