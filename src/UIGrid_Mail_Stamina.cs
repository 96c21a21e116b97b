/*
 * Builds a draggable mail list of unexpired type 5, index 1 mails, rebuilding it on enable or when
 * ReFreshMailList is called. Each refresh clears the panel, filters and sorts expireTimeList, has
 * UIDraggablePanel2 create rows for its count, then lays the grid out and resets the scroll
 * position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGrid_Mail_Stamina : MonoBehaviour
{
    public GameObject Grid;
    public UILabel LabelMailCount;

    private List<mailinfo> expireTimeList = new List<mailinfo>();

    void OnDestroy()
    {
        Grid = null;
        LabelMailCount = null;
        expireTimeList = null;
    }

    void OnEnable()
    {
        StartCoroutine(Coroutine_ReFreshFriendsList());
    }

    public void ReFreshMailList()
    {
        StartCoroutine(Coroutine_ReFreshFriendsList());
    }

    IEnumerator Coroutine_ReFreshFriendsList()
    {
        // The label is set before the list is rebuilt and reflects manager totals, not this
        // filter.
        LabelMailCount.text = string.Format(LocaleString.Find("Lobby.Community.ToTalMail"), MailManager.instance.MailCount, Player_Info.instance.Mail_Current_Count);

        yield return StartCoroutine(Coroutine_DeleteAllMailList());
        yield return StartCoroutine(Coroutine_AddMailList());
    }
    IEnumerator Coroutine_AddMailList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        bool check = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        expireTimeList.Clear();
        foreach (var mail in MailManager.instance.MailList.Values)
        {
            AttachedItemJson attachItem = LitJson.JsonMapper.ToObject<AttachedItemJson>(mail.attach_item_string);
            if (attachItem == null)
            {
                Debug.LogWarning("unknow mail!!!!!!!  mail_no = " + mail.mail_no);
                continue;
            }
            // Both checks must pass: for example type 5 with index 3 is rejected here by the
            // second one and belongs to the gold/gem list.
            if (attachItem.type != 5) continue;   // not Gold or Gem
            if (attachItem.index != 1) continue;  // Stamina

            // A mail expiring exactly now is kept.
            if (mail.expire_time < System.DateTime.Now) continue;


            // リストに追加
            expireTimeList.Add(mail);
        }

        expireTimeList.Sort(new ExpireTimeComparer());

        // UpdateItem is handed to the panel as the row callback, and it reads expireTimeList by
        // index afterwards.
        yield return StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(expireTimeList.Count, UpdateItem, new WaitForEndOfFrame()));

        // Grid layout and the position reset wait until the panel flags its rows as complete.
        while (!panel.GetComponent<UIDraggablePanel2>().InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        Grid.GetComponent<UIGrid>().Reposition();

        panel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();

        panel.widgetsAreStatic = check;
    }
    private void UpdateItem(UIListItem item, int index)
    {
        // Indices past the filtered list are ignored, so extra rows keep their old content.
        if (index >= expireTimeList.Count)
            return;

        // Only a row bound to a different mail number is rebound and redrawn.
        if (!expireTimeList[index].mail_no.Equals(item.Target.GetComponent<UIMailInfo>().MailIndex))
        {

            item.Target.GetComponent<UIMailInfo>().MailIndex = expireTimeList[index].mail_no;
            item.Target.GetComponent<UIMailInfo>().UpdateInfo();
        }
    }

    IEnumerator Coroutine_DeleteAllMailList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        panel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;

    }
}
