/*
 * Shows the new-user attendance event. The title and body come from the eAttendEvent_RN entry, and
 * each reward slot is filled in order from one attend_infos element.
 */
using UnityEngine;
using LitJson;

[UIPanelPrefab("Prefabs/UI/AttendReward/Panel_NewUserAttendEventReward", RootScript.Anchor_Center)]
public class UIPanel_NewUserAttendEventReward : MonoBehaviour
{	    
	[SerializeField] private UILabel m_label_Title;
	[SerializeField] private UILabel m_label_Description;
	[SerializeField] private UIAttendEventRewardInfo[] m_rewardItems;

    void Awake()
    {
        PanelRoot.Register<UIPanel_NewUserAttendEventReward>(this);
        GetComponent<ShowHidePanel>().onShowFinished = OnCallback_ShowFinished;

		UndoRoot.StackPanel<UIPanel_NewUserAttendEventReward>(this, false);
    }

    void Start()
    {
		AttendRewardManager.EventAttendInfo attendInfo = AttendRewardManager.instance.GetEvnetAttendInfo(AttendRewardManager.eAttendEvent.eAttendEvent_RN);

		m_label_Title.text = attendInfo.AttendElem.title;
		m_label_Description.text = attendInfo.AttendElem.body;

		// Slots and attend_infos are paired by index: 7 slots and 5 infos fill slots 0 to 4 and
		// hide 5 and 6, and infos beyond the slot count are not shown. Each reward is parsed from
		// its JSON string into AttachedItemJson before Refresh.
		for(int i = 0; i < m_rewardItems.Length; ++i)
		{
			if(i < attendInfo.AttendElem.attend_infos.Length)
			{
				AttachedItemJson itemInfo = JsonMapper.ToObject<AttachedItemJson>( attendInfo.AttendElem.attend_infos[i].attach_item_string );

				m_rewardItems[i].ItemInfo = itemInfo;
				m_rewardItems[i].attendNo = attendInfo.AttendElem.attend_infos[i].attend_no;
				m_rewardItems[i].AttendType = "RN";

				m_rewardItems[i].Refresh();
			}
			else
			{
				m_rewardItems[i].gameObject.SetActive(false);
			}
		}
    }

	void OnDestroy()
	{
		m_label_Title = null;
		m_label_Description = null;
		m_rewardItems = null;
	}

    void OnCallback_ShowFinished()
    {
    }

    void OnBtnClick_Close()
    {
		PanelRoot.Hide(this);
    }
}
