/*
 * Builds the same kind of draggable mail list as the gold/gem view, but keeps only mails whose
 * attachment type is in a fixed set. Refreshing on enable or on request clears the panel, then
 * filters, sorts and binds expireTimeList to the panel through UpdateItem, which reads the list by
 * row index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGrid_Mail_HeroRune : MonoBehaviour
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
        // Counts come from the managers, so the label does not change with this list's filter.
        LabelMailCount.text = string.Format(LocaleString.Find("Lobby.Community.ToTalMail"), MailManager.instance.MailCount, Player_Info.instance.Mail_Current_Count);

        // The removal coroutine ends at once, so the panel is empty before the add step starts.
        yield return StartCoroutine(Coroutine_DeleteAllMailList());
        yield return StartCoroutine(Coroutine_AddMailList());

    }
    IEnumerator Coroutine_AddMailList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        // The panel's static flag is saved so that it can be restored after rows are built and
        // positioned.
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
            // Unlike the gold/gem list, this is an inclusion list, so a type missing from it, for
            // example 5, never appears here.
            if (attachItem.type != 3
                && attachItem.type != 4
                && attachItem.type != 6
                && attachItem.type != 7
                && attachItem.type != 8
                && attachItem.type != 14
                && attachItem.type != 13
                && attachItem.type != 15
                && attachItem.type != 22
                && attachItem.type != 23
                && attachItem.type != 24
                && attachItem.type != 27
            ) continue;  // not Hero, Rune or Item

            // Mails whose expiry is strictly before local now are skipped.
            if (mail.expire_time < System.DateTime.Now) continue;


            // リストに追加
            expireTimeList.Add(mail);

        }

        expireTimeList.Sort(new ExpireTimeComparer());

        // The panel creates rows for expireTimeList.Count entries and fills them through
        // UpdateItem, so the list is sorted first.
        yield return StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(expireTimeList.Count, UpdateItem, new WaitForEndOfFrame()));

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
        if (index >= expireTimeList.Count)
            return;

        // A row's UIMailInfo is updated only when its mail number differs from the one it already
        // shows.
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
