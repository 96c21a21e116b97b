/*
 * Shows the reward list of the "RA" attendance event: on Start it takes the title, body and
 * per-day entries from AttendRewardManager and fills one reward slot per entry. Each entry's item
 * string is JSON parsed with LitJson into AttachedItemJson. The panel registers with PanelRoot and
 * the undo stack on Awake and hides itself from its close button.
 */
using UnityEngine;
using LitJson;

[UIPanelPrefab("Prefabs/UI/AttendReward/Panel_SpecialAttendEventReward", "Anchor_Center")]
public class UIPanel_SpecialAttendEventReward : MonoBehaviour
{
    [SerializeField]
    private UILabel m_label_Title = null;
    [SerializeField]
    private UILabel m_label_Description = null;
    [SerializeField]
    private UIAttendEventRewardInfo[] m_rewardItems = null;

    private void Awake()
    {
        PanelRoot.Register<UIPanel_SpecialAttendEventReward>(this);

        GetComponent<ShowHidePanel>().onShowFinished = OnCallback_ShowFinished;
        UndoRoot.StackPanel<UIPanel_SpecialAttendEventReward>(this, false);
    }

    private void Start()
    {
        AttendRewardManager.EventAttendInfo eventInfo = AttendRewardManager.instance.GetEvnetAttendInfo(AttendRewardManager.eAttendEvent.eAttendEvent_RA);

        m_label_Title.text = eventInfo.AttendElem.title;
        m_label_Description.text = eventInfo.AttendElem.body;

        // Slots beyond the number of attendance entries are hidden, for example 7 slots with 5
        // entries leave slots 5 and 6 off.
        for (int i = 0; i < m_rewardItems.Length; i++)
        {
            if (i < eventInfo.AttendElem.attend_infos.Length)
            {
                AttachedItemJson itemInfo = JsonMapper.ToObject<AttachedItemJson>(eventInfo.AttendElem.attend_infos[i].attach_item_string);
                m_rewardItems[i].ItemInfo = itemInfo;
                m_rewardItems[i].attendNo = eventInfo.AttendElem.attend_infos[i].attend_no;
                // Every slot is tagged with the "RA" event type, which matches the event requested
                // above.
                m_rewardItems[i].AttendType = "RA";
                m_rewardItems[i].Refresh();
            }
            else
                m_rewardItems[i].gameObject.SetActive(false);
        }
    }

    private void OnDestroy()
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
        PanelRoot.Hide(this);
    }
}
