/*
 * Shows an attendance event's title, body and reward slots. Start reads the DD event info from
 * AttendRewardManager, parses each attend entry's attached-item JSON with LitJson into the
 * matching slot, tags it with the attend number and type DD, and refreshes it; slots beyond the
 * entries are hidden.
 */
using UnityEngine;
using LitJson;

[UIPanelPrefab("Prefabs/UI/AttendReward/Panel_AttendEventReward", "Anchor_Center")]
public class UIPanel_AttendEventReward : MonoBehaviour {
	
	//--------------SERIALIZED VARIABLES------
	[SerializeField] UILabel 				m_label_Title;
	[SerializeField] UILabel				m_label_Description;
	[SerializeField] UIAttendEventRewardInfo[] m_rewardItems;
	
	// Mono
	void Awake(){
		PanelRoot.Register<UIPanel_AttendEventReward>(this);
		// The show-finished callback is hooked here; its handler does nothing.
		this.gameObject.GetComponent<ShowHidePanel>().onShowFinished = OnCallback_ShowFinished;
		UndoRoot.StackPanel<UIPanel_AttendEventReward>(this,false);
	}
	
	void Start()
	{
		AttendRewardManager.EventAttendInfo evnetInfo = AttendRewardManager.instance.GetEvnetAttendInfo(AttendRewardManager.eAttendEvent.eAttendEvent_DD);
		this.m_label_Title.text = evnetInfo.AttendElem.title;
		this.m_label_Description.text = evnetInfo.AttendElem.body;
		
		// Slots are matched to entries by index, so if there are more entries than slots the extra
		// entries are not shown.
		for(int i=0; i < this.m_rewardItems.Length; ++i)
		{
			if(i < evnetInfo.AttendElem.attend_infos.Length)
			{
				// Each entry's attach_item_string must be JSON that maps onto AttachedItemJson.
				AttachedItemJson item = JsonMapper.ToObject<AttachedItemJson>(evnetInfo.AttendElem.attend_infos[i].attach_item_string);
				
				this.m_rewardItems[i].ItemInfo = item;	
				this.m_rewardItems[i].attendNo = evnetInfo.AttendElem.attend_infos[i].attend_no;
				this.m_rewardItems[i].AttendType = "DD";
				this.m_rewardItems[i].Refresh();
			}
			else
			{
				this.m_rewardItems[i].gameObject.SetActive(false);
			}
		}
	}
	
	void OnDestroy()
	{
		m_label_Title = null;
		m_label_Description = null;
		m_rewardItems = null;
	}
	
	private void OnCallback_ShowFinished()
	{
	}
	
	private void OnBtnClick_Close()
	{
		// Closing only hides the panel through PanelRoot.
		PanelRoot.Hide(this);
	}
	
}
