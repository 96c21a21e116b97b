/*
 * Fills a scrolling mail list with unexpired mails whose attachment passes a gold/gem filter,
 * rebuilding it each time the component is enabled or ReFreshMailList is called. The refresh
 * coroutine sets the count label, empties the draggable panel, filters MailManager's mails into
 * expireTimeList, sorts them, and passes the count and UpdateItem to UIDraggablePanel2. The panel
 * then calls UpdateItem for each row by index, so expireTimeList must stay unchanged between
 * refreshes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGrid_Mail_GoldGem : MonoBehaviour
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
        // The label shows the manager's total and the player's current mail count, not the size of
        // the filtered list built below.
        LabelMailCount.text = string.Format(LocaleString.Find("Lobby.Community.ToTalMail"), MailManager.instance.MailCount,Player_Info.instance.Mail_Current_Count);

        // Removal finishes before rows are added, so rows from the previous refresh never mix with
        // the new ones.
        yield return StartCoroutine(Coroutine_DeleteAllMailList());
        yield return StartCoroutine(Coroutine_AddMailList());

    }
    IEnumerator Coroutine_AddMailList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        // Widgets are made non-static while rows are created and moved, and the saved flag is put
        // back once layout is done.
        bool check = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        expireTimeList.Clear();
        foreach (var mail in MailManager.instance.MailList.Values)
        {
            // A mail whose attachment JSON maps to null is logged and left out.
            AttachedItemJson attachItem = LitJson.JsonMapper.ToObject<AttachedItemJson>(mail.attach_item_string);
            if (attachItem == null)
            {
                Debug.LogWarning("unknow mail!!!!!!!  mail_no = " + mail.mail_no);
                continue;
            }
            // This is an exclusion list, so any type not named here, including unknown ones, goes
            // on to the later checks.
            if (attachItem.type == 3) continue;  // Hero
            if (attachItem.type == 4) continue;  // Rune
            if (attachItem.type == 13) continue; // Package
            if (attachItem.type == 6) continue;  // Equip
            if (attachItem.type == 7) continue;  // Material 
            if (attachItem.type == 8) continue;  // Garden
            if (attachItem.type == 14) continue;  // RuneCount

            if (attachItem.type == 15) continue;// Hero Count

            if (attachItem.type == 22) continue; // HeroStep
            if (attachItem.type == 23) continue; // HeroStep
            if (attachItem.type == 24) continue; // HeroStep

            if (attachItem.type == 27) continue; // Autobattle

            // Type 5 passes only for index 3 through 13; for example, type 5 with index 1 is
            // dropped here and is shown by the stamina list instead.
            if (attachItem.type == 5 && attachItem.index != 3
                && attachItem.index != 4
                && attachItem.index != 5
                && attachItem.index != 6
                && attachItem.index != 7
                && attachItem.index != 8
                && attachItem.index != 9
                && attachItem.index != 10
                && attachItem.index != 11
                && attachItem.index != 12
                && attachItem.index != 13) continue; // not Gold or Gem

            // A mail expiring exactly now is still kept; only times strictly before now are
            // dropped.
            if (mail.expire_time < System.DateTime.Now) continue;


            // リストに追加
            expireTimeList.Add(mail);

        }

        expireTimeList.Sort(new ExpireTimeComparer());

        yield return StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(expireTimeList.Count, UpdateItem, new WaitForEndOfFrame()));

        // Layout waits frame by frame until the panel reports its rows are built, because
        // Reposition needs them to exist.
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
        // Rows whose index is past the end of the list get no data and keep their old content.
        if (index >= expireTimeList.Count)
            return;

        // A recycled row is redrawn only when it now points at a different mail, so unchanged rows
        // skip UpdateInfo.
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
