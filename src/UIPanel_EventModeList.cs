/*
 * Event-dungeon selection panel with weapon, armor and hero cards. On Start it first decides
 * whether to re-read event dungeon info from Player_Info: either the stored info is from a
 * previous day by server time, or any mode's remaining seconds have reached zero. After that,
 * setStart styles each card as open or locked. Clicks are ignored until the weapon button's show
 * tween reports finished. Each click passes through CheckAll, which checks in order that the mode
 * is in EventDungeonMap, open on the current weekday and within its time window; otherwise it
 * shows a message. A passing click records the mode and back state, opens the event dungeon and
 * hides the panel. Close and undo both reset the mode and return to the competition mode popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/EventDungeon/Panel_EventModeList", "Anchor_Center")]
public class UIPanel_EventModeList : MonoBehaviour 
{
    public GameObject Button_WeaponDungeon;
    public UITextureFromAssetBundle TextureWeapon;                  //맵 사진
    public UITextureFromAssetBundle TextureIconWeapon;              // 던전 아이콘
    public GameObject LockWeapon;
    public GameObject Weaponfx;
    /// <summary>
    /// Set by setStart when the weapon dungeon passes every open check. AllOnOffFx reads it to
    /// decide whether the weapon effect may show.
    /// </summary>
    private bool openWeapon = false;

    public GameObject Button_ArmorDungeon;
    public UITextureFromAssetBundle TextureArmor;
    public UITextureFromAssetBundle TextureIconArmor;
    public GameObject LockArmor;
    public GameObject Armorfx;
    private bool openArmor = false;

    public GameObject Button_HeroDungeon;
    public UITextureFromAssetBundle TextureHero;
    public UITextureFromAssetBundle TextureIconHero;
    public GameObject LockHero;
    public GameObject Herofx;
    private bool openHero = false;

    /// <summary>
    /// Stays false until the weapon button's show tween finishes. All three dungeon click handlers
    /// return early while it is false.
    /// </summary>
    private bool isTweenFinish = false;

    readonly private Color32 OnColor = new Color32(255, 196, 93, 255);                     // 열렸을때
    readonly private Color32 OffColor = new Color32(88, 88, 88, 255);                      // 닫혔을때

    /// <summary>
    /// Registers the panel and pushes Undo_Close onto the undo stack. Only the weapon button's
    /// show-finished callback is hooked, so that tween alone decides when clicks are accepted.
    /// </summary>
    void Awake()
    {
        PanelRoot.Register<UIPanel_EventModeList>(this);
        UndoRoot.StackCommand(this, Undo_Close);
        Button_WeaponDungeon.GetComponent<UIShowHidePanelAlphaMove>().onShowFinished = OnButtonSet;
    }

    /// <summary>
    /// Enables clicks and shows the effects, but only on cards marked open.
    /// </summary>
    public void OnButtonSet()
    {
        isTweenFinish = true;
        AllOnOffFx(true);
    }

    void OnDestroy()
    {
        Button_WeaponDungeon = null;
        TextureWeapon = null;
        TextureIconWeapon = null;
        LockWeapon = null;
        Weaponfx = null;

        Button_ArmorDungeon = null;
        TextureArmor = null;
        TextureIconArmor = null;
        LockArmor = null;
        Armorfx = null;

        Button_HeroDungeon = null;
        TextureHero = null;
        TextureIconHero = null;
        LockHero = null;
        Herofx = null;
    }

    /// <summary>
    /// Hides all effects and sets sprites, then plays the three buttons' show tweens and evaluates
    /// each mode. An open mode gets OnColor on its card texture, has its lock hidden and its open
    /// flag set. A missing or closed mode only gets OffColor on its icon.
    /// </summary>
    private void setStart()
    {
        AllOnOffFx(false);
        SetTexture();
        Button_WeaponDungeon.GetComponent<UIShowHidePanelAlphaMove>().Show();
        Button_ArmorDungeon.GetComponent<UIShowHidePanelAlphaMove>().Show();
        Button_HeroDungeon.GetComponent<UIShowHidePanelAlphaMove>().Show();
        if (Player_Info.instance.EventDungeonMap.ContainsKey(Player_Info.eEventDungeonMode.eWeapon))
        {
            if (CheckOpenDungeon(Player_Info.eEventDungeonMode.eWeapon) && Check_DayOfWeekOpen(Player_Info.eEventDungeonMode.eWeapon) // 열려있는 시간인지 검사
                && Check_TimeOpen(Player_Info.eEventDungeonMode.eWeapon))
            {
                TextureWeapon.color = OnColor;
                LockWeapon.SetActive(false);
                openWeapon = true;
            }
            else
            {
                TextureIconWeapon.color = OffColor;
            }
        }
        else
        {
            TextureIconWeapon.color = OffColor;
        }
        if (Player_Info.instance.EventDungeonMap.ContainsKey(Player_Info.eEventDungeonMode.eArmor))
        {
            if (CheckOpenDungeon(Player_Info.eEventDungeonMode.eArmor) && Check_DayOfWeekOpen(Player_Info.eEventDungeonMode.eArmor) // 열려있는 시간인지 검사
                && Check_TimeOpen(Player_Info.eEventDungeonMode.eArmor))
            {
                TextureArmor.color = OnColor;
                LockArmor.SetActive(false);
                openArmor = true;
            }
            else
            {
                TextureIconArmor.color = OffColor;
            }
        }
        else
        {
            TextureIconArmor.color = OffColor;
        }
        if (Player_Info.instance.EventDungeonMap.ContainsKey(Player_Info.eEventDungeonMode.eHero))
        {
            if (CheckOpenDungeon(Player_Info.eEventDungeonMode.eHero) && Check_DayOfWeekOpen(Player_Info.eEventDungeonMode.eHero) // 열려있는 시간인지 검사
                && Check_TimeOpen(Player_Info.eEventDungeonMode.eHero))
            {
                TextureHero.color = OnColor;
                LockHero.SetActive(false);
                openHero = true;
            }
            else
            {
                TextureIconHero.color = OffColor;
            }
        }
        else
        {
            TextureIconHero.color = OffColor;
        }
    }

    void Start()
    {
        StartCoroutine(Coroutine_ReadEventDungeon());
    }

    /// <summary>
    /// EventDungeonTime plus one day, truncated to midnight, gives the moment the stored info goes
    /// stale. Info stamped at any time on a given day becomes stale at 00:00 of the next day. Once
    /// server time reaches that point, the info is requested again.
    /// </summary>
    IEnumerator Coroutine_ReadEventDungeon()
    {
        // 오늘 Event던전 정보를 받아왔는지 확인, 자정에 갱신하기 때문에 내일 날짜로 확인함
        bool readInfo = false;
        var coroutine2 = Player_Info.instance.Coroutine_ReadEventDungeonInfo(); // 서버에 요청(획득,응답,정보갱신)
        System.DateTime currentTime = Player_Info.instance.EventDungeonTime;
        System.DateTime temp = currentTime.AddDays(1f);
        System.DateTime nextTime = new System.DateTime(temp.Year, Player_Info.instance.EventDungeonTime.AddDays(1f).Month, Player_Info.instance.EventDungeonTime.AddDays(1f).Day, 0, 0, 0);

        if (Player_Info.instance._serverDateTime.GetServerDateTime() >= nextTime)
        {
            yield return StartCoroutine(coroutine2);
            readInfo = true;
        }

        // Even when the date is current, a single expired mode (remainSec 0 or less) triggers one
        // re-read. The loop then stops, because the map has been refreshed.
        if (readInfo == false)
        {
            foreach (KeyValuePair<Player_Info.eEventDungeonMode, Player_Info.EventDungeonModeInfo> pair in Player_Info.instance.EventDungeonMap)
            {
                if (pair.Value.remainSec <= 0) //오픈 남은시간 체크
                {
                    yield return StartCoroutine(Player_Info.instance.Coroutine_ReadEventDungeonInfo());
                    break;
                }
            }
        }
        // Runs only after any re-read has finished, so the cards reflect the latest map.
        setStart();
    }

    /// <summary>
    /// An effect turns on only when its card is open and active is true. Calling with no argument
    /// turns all three effects off.
    /// </summary>
    private void AllOnOffFx(bool active = false)
    {
        Herofx.SetActive(openHero ? active : false);
        Armorfx.SetActive(openArmor ? active : false);
        Weaponfx.SetActive(openWeapon ? active : false);
    }

    private void SetTexture()
    {
        // 무기
        TextureWeapon.spriteName = "img_eventcard";
        TextureIconWeapon.spriteName = "img_eventcard_weapon";
        LockWeapon.GetComponent<UITextureFromAssetBundle>().spriteName = "img_lock";

        // 방어구
        TextureArmor.spriteName = "img_eventcard";
        TextureIconArmor.spriteName = "img_eventcard_armor";
        LockArmor.GetComponent<UITextureFromAssetBundle>().spriteName = "img_lock";

        // 영웅
        TextureHero.spriteName = "img_eventcard";
        TextureIconHero.spriteName = "img_eventcard_hero";
        LockHero.GetComponent<UITextureFromAssetBundle>().spriteName = "img_lock";
    }

    void OnClick_Button_WeaponDungeon()
    {
        // TryLock rejects taps that come within 0.4 seconds of the previous locked tap. The tween
        // check then blocks clicks that arrive before the cards finish appearing.
        if (!UITouchBlocker.TryLock(0.4f)) return;               // 버튼 연타 방지(0.4초)
        if (isTweenFinish == false) return;

        Player_Info.eEventDungeonMode eventMode = Player_Info.eEventDungeonMode.eWeapon;
        // CheckAll returns true when entry is refused, after it has shown the reason, so true here
        // means stop.
        if (CheckAll(eventMode))
        {
            return;
        }
        // Effects are turned off before the panel is hidden and the event dungeon is opened.
        AllOnOffFx();
        Player_Info.instance.CurrentEventDungeonMode = Player_Info.eEventDungeonMode.eWeapon;
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_EventWeaponDungeon;
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenEventDungeon();
        PanelRoot.Hide(this);
    }

    void OnClick_Button_ArmorDungeon()
    {
        if (!UITouchBlocker.TryLock(0.4f)) return;               // 버튼 연타 방지(0.4초)
        if (isTweenFinish == false) return;

        Player_Info.eEventDungeonMode eventMode = Player_Info.eEventDungeonMode.eArmor;
        if (CheckAll(eventMode))
        {
            return;
        }
        AllOnOffFx();
        Player_Info.instance.CurrentEventDungeonMode = Player_Info.eEventDungeonMode.eArmor;
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_EventArmorDungeon;
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenEventDungeon();
        PanelRoot.Hide(this);
    }

    void OnClick_Button_AccDungeon()
    {
    }

    void OnClick_Button_HeroDungeon()
    {
        if (!UITouchBlocker.TryLock(0.4f)) return;               // 버튼 연타 방지(0.4초)
        if (isTweenFinish == false) return;

        Player_Info.eEventDungeonMode eventMode = Player_Info.eEventDungeonMode.eHero;
        if (CheckAll(eventMode))
        {
            return;
        }
        AllOnOffFx();
        Player_Info.instance.CurrentEventDungeonMode = Player_Info.eEventDungeonMode.eHero;
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_EventHeroDungeon;
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenEventDungeon();
        PanelRoot.Hide(this);
    }

    void OnClick_Button_ElectroDungeon()
    {
    }

    // 요일, 오픈시간 체크
    private bool CheckAll(Player_Info.eEventDungeonMode Mode)
    {
        if (CheckOpenDungeon(Mode) == false)
        {
            // 메시지 출력.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EventDungeon.NotEnter"));
            return true;
        }

        if (Check_DayOfWeekOpen(Mode) == false)
        {
            // 메시지 출력.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EventDungeon.NotTodayOpen"));
            return true;
        }

        if (Check_TimeOpen(Mode) == false)
        {
            // A start time of DateTime.MinValue is treated as having no opening hour and gets the
            // generic no-entry message. Any other start time is shown as hour and minute in the
            // open time message.
            if (Player_Info.instance.EventDungeonMap[Mode].startTime == System.DateTime.MinValue)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EventDungeon.NotEnter"));
            }
            else
            { 
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.EventDungeon.OpenTime"),
                                                    Player_Info.instance.EventDungeonMap[Mode].startTime.Hour,
                                                    Player_Info.instance.EventDungeonMap[Mode].startTime.Minute));
            }
            return true;
        }
        // All three checks passed, so entry is allowed.
        return false;

    }
    // 던전 열려있는지 검사
    private bool CheckOpenDungeon(Player_Info.eEventDungeonMode Mode)
    {
        if (Player_Info.instance.EventDungeonMap.ContainsKey(Mode))  // 해당던전 던전모드가 있는지 확인
        {
            return true;
        }
        return false;
    }
    // 오픈 시간 체크
    private bool Check_TimeOpen(Player_Info.eEventDungeonMode Mode)
    {
        // Open only when the start time has already passed by server time and some remaining
        // seconds are left. A start time in the future, or remainSec of 0, counts as closed.
        if (Player_Info.instance.EventDungeonMap[Mode].startTime <= Player_Info.instance._serverDateTime.GetServerDateTime() &&
            Player_Info.instance.EventDungeonMap[Mode].remainSec > 0)
        {
            return true;
        }
        return false;
    }
    // 오픈 요일 체크
    private bool Check_DayOfWeekOpen(Player_Info.eEventDungeonMode Mode)
    {
        // Compares the weekday of EventDungeonTime, as .NET's DayOfWeek number with Sunday as 0,
        // against each configured day. An empty day list means the mode is never open.
        for (int i = 0; i < Player_Info.instance.EventDungeonMap[Mode].dayOfWeek.Count; i++)
        {
            if ((int)(Player_Info.instance.EventDungeonTime.DayOfWeek) == (Player_Info.instance.EventDungeonMap[Mode].dayOfWeek[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same steps as Undo_Close, with a 0.4 second tap guard added.
    /// </summary>
    void OnClick_Button_Close()
    {
        if (!UITouchBlocker.TryLock(0.4f)) return;               // 버튼 연타 방지(0.4초)
        AllOnOffFx();
        Player_Info.instance.CurrentEventDungeonMode = Player_Info.eEventDungeonMode.eNone;
        PanelRoot.Hide<UIPanel_EventModeList>();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

    /// <summary>
    /// Called from the undo stack registered in Awake. It clears the current event mode so nothing
    /// selected here carries over after leaving.
    /// </summary>
    private void Undo_Close()
    {
        AllOnOffFx();
        Player_Info.instance.CurrentEventDungeonMode = Player_Info.eEventDungeonMode.eNone;
        PanelRoot.Hide<UIPanel_EventModeList>();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }
}
