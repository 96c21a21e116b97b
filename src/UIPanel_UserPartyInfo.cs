/*
 * Popup that shows another user's level, name, picture and team. UpdateInfo fills the header and
 * shifts the name right by the vote icon's width when SetHeroVoteRanking returns true. It then
 * copies that user's party and supporter slots from HallOfHeroesManager into the panel's slot
 * lists, marking missing slots empty. Awake registers the panel and pushes a close command on
 * UndoRoot. It also hooks ShowHidePanel callbacks so the effect object appears only after the open
 * animation and turns off as closing begins.
 */
using UnityEngine;
using System.Collections.Generic;


[UIPanelPrefab("Prefabs/UI/HallofHeroes/Panel_UserPartyInfo", "Anchor_Center")]
public class UIPanel_UserPartyInfo : MonoBehaviour
{
    public UILabel label_LV;
    public UILabel label_Name;
    public GameObject sprite_User_Image;
    public UIVoteRankingIcon voteRewardIcon;
    public GameObject Fx_Object;

    /// <summary>
    /// The name label's original local position, captured on the first UpdateInfo, so later calls
    /// offset from it instead of adding the icon width again each time.
    /// </summary>
    private Vector3 prevPos = Vector3.zero;
    private bool bIsFirstSet = true;

    public List<PartySlotInfo> m_PartySlotInfoList = new List<PartySlotInfo>();
    public List<SupporterSlotInfo> m_SupportersSlotInfoList = new List<SupporterSlotInfo>();
    private UserTeamInfo userTeamInfo = new UserTeamInfo();

    void Awake()
    {
        PanelRoot.Register<UIPanel_UserPartyInfo>(this);

        UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(OnClick_Button_Close));

        // 대결관람 팝업 창 열기/닫기시 이펙트 처리를 위한 델리게이트 등록
        GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
        GetComponent<ShowHidePanel>().onHideBegin = onHideBegin;
    }

    /// 창이 열렸을 때 이펙트 활성화
    private void onShowFinished()
    {
        Fx_Object.SetActive(true);
    }
    /// 창이 닫히기 시작할 때 이펙트 비활성화
    private void onHideBegin()
    {
        Fx_Object.SetActive(false);
    }

    void OnDestroy()
    {
        label_LV = null;
        label_Name = null;
        sprite_User_Image = null;

        voteRewardIcon = null;
        m_PartySlotInfoList = null;
        m_SupportersSlotInfoList = null;
        userTeamInfo = null;

        Fx_Object = null;
    }

    void OnClick_Button_Close()
    {
        PanelRoot.Hide(this);
    }

    public void UpdateInfo(long user_no, int user_lv, string user_name, string user_Kakao_Url)
    {
        // 점령전 NPC인 경우
        if (user_no == 0)
        {
            // With user_no 0 nothing is updated, so the panel keeps whatever an earlier call set.
            return; // 필요한 정보가 없기 때문에 빠져나간다. 
        }

        // 대결UI로부터 받아온 정보를 적용 시킨다. 
        label_LV.text = "Lv." + user_lv;
        label_Name.text = user_name;
        sprite_User_Image.GetComponent<ImageDownLoader>().URL = user_Kakao_Url;

        if (bIsFirstSet)
        {
            prevPos = label_Name.transform.localPosition;
            bIsFirstSet = false;
        }

        if (voteRewardIcon.SetHeroVoteRanking(user_no) == true)
        {
            // For example, a name originally at x 100 with an icon width of 30 moves to x 130, and
            // goes back to x 100 for a user without a ranking.
            label_Name.transform.localPosition = prevPos + (Vector3.right * voteRewardIcon.IconWith);
        }
        else
        {
            label_Name.transform.localPosition = prevPos;
        }

        if (HallOfHeroesManager.instance.UserTeamInfo.ContainsKey(user_no) == true)
        {
           userTeamInfo = HallOfHeroesManager.instance.UserTeamInfo[user_no];
        }
        else
        {
            // When the manager holds no team for this user, the slots keep the contents from the
            // previous call.
            return; // 팀 정보가 없는 것이다 빠져 나간다. 
        }
           
             

            // 파티슬롯에 대한 초기화
            for (int i = 0; i < m_PartySlotInfoList.Count; i++)
            {
                // 이 유저에게 팀 정보가 있는 상태
                if (userTeamInfo.partySlotInfoList.Count - 1 >= i && userTeamInfo.partySlotInfoList[i] != null)
                {
                    // Reached when index i exists in the user's list and is not null. With 3
                    // stored slots and 5 panel slots, slots 3 and 4 take the else branch and are
                    // shown empty.
                    m_PartySlotInfoList[i].partySlot.heroInfo = userTeamInfo.partySlotInfoList[i].heroInfo;
                    m_PartySlotInfoList[i].partySlot.IsEmpty = userTeamInfo.partySlotInfoList[i].IsEmpty;
                    m_PartySlotInfoList[i].partySlot.UpdateInfo();
                }
                // 이 유저에게 팀 정보가 없는 상태
                else
                {
                    // Only IsEmpty is set here, and heroInfo is left as it was.
                    m_PartySlotInfoList[i].partySlot.IsEmpty = true;
                    m_PartySlotInfoList[i].partySlot.UpdateInfo();
                }
            }

            // 서포터슬롯에 대한 초기화
            for (int i = 0; i < m_SupportersSlotInfoList.Count; i++)
            {
                // 이 유저에게 서포터 정보가 있는 상태
                if (userTeamInfo.supportersSlotInfoList.Count - 1 >= i && userTeamInfo.supportersSlotInfoList[i] != null)
                {
                    // Supporter slots follow the same index rule as party slots.
                    m_SupportersSlotInfoList[i].supporterSlot.heroInfo = userTeamInfo.supportersSlotInfoList[i].heroInfo;
                    m_SupportersSlotInfoList[i].supporterSlot.IsEmpty = userTeamInfo.supportersSlotInfoList[i].IsEmpty;
                    m_SupportersSlotInfoList[i].supporterSlot.UpdateInfo();
                }
                // 이 유저에게 서포터 정보가 없는 상태
                else
                {
                    m_SupportersSlotInfoList[i].supporterSlot.IsEmpty = true;
                    m_SupportersSlotInfoList[i].supporterSlot.UpdateInfo();
                }
            }
        

    }
}
