using System.Collections;
using UnityEngine;

/// <summary>
/// In-battle quest message with the icon of its reward; the battle waits in
/// Coroutine_Waiting_Message until the player closes it.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_QuestAlarm", "Anchor_Center")]
public class UIPanel_Message_QuestAlarm : MonoBehaviour
{
	public UILabel Label_messageTxt;
	public GameObject Icon_Gold;
	public GameObject Icon_Gem;

	private bool m_IsClosed = false;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_Message_QuestAlarm>(this, null);
	}

	private void OnDestroy()
	{
		Label_messageTxt = null;
		Icon_Gold = null;
		Icon_Gem = null;
	}

	private void OnClick_OK()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		m_IsClosed = true;
	}

	/// <summary>
	/// Shows the message, waits for the OK tap, hides the box and then runs onFinishedCallBack.
	/// </summary>
	public IEnumerator Coroutine_Waiting_Message(string i_Msg, Quest_Reward.eType i_rewardType, ShowHidePanel.onEventHandler onFinishedCallBack)
	{
		Label_messageTxt.text = i_Msg;
		Icon_Gold.SetActive(i_rewardType == Quest_Reward.eType.gold);
		Icon_Gem.SetActive(i_rewardType == Quest_Reward.eType.gem);

		m_IsClosed = false;
		while (m_IsClosed == false)
			yield return null;

		PanelRoot.Hide<UIPanel_Message_QuestAlarm>(this, onFinishedCallBack);
	}
}
