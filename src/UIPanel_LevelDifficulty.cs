/*
 * Runs a scrolling difficulty picker on the character-select scene. It builds one list item per
 * row of Table_SelectLevelGroup, marks the player's current difficulty, and shows that difficulty
 * as a Roman numeral with localized world and difficulty names. OnButtonClick switches between the
 * collapsed and expanded roots. Expanding hides the menu popups that are in use, registers
 * LevelDifficulty_Hide as a generic click handler and springs the list so the current item is in
 * view, while Update keeps the arrow sprites in step with the scroll position.
 * SelectLevelDifficulty either runs the fade effect and changes Player_Info's difficulty, or lets
 * coroutine_ChangeLevelGroup show a locked notice. thisTouchLock counts the touch locks this panel
 * holds, so that Start and OnDestroy can release any that are still held.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_LevelDifficulty","Anchor_BottomRight")]
public class UIPanel_LevelDifficulty : MonoBehaviour
{
    /// <summary>
    /// Shown or hidden as a whole by ShowNodes.
    /// </summary>
    [SerializeField]
    private GameObject nodeSimpleHideRenewal = null;

    /// <summary>
    /// The expanded and collapsed roots; every toggle path sets one of them active and the other
    /// inactive.
    /// </summary>
    [SerializeField]
    private GameObject Root_LevelDifficulty_Active = null;
    [SerializeField]
    private GameObject Root_LevelDifficulty_UnActive = null;
    [SerializeField]
    private string sound_Active = null;
    [SerializeField]
    private string sound_UnActive = null;
    /// <summary>
    /// Channel index passed to AudioManager.PlayOneShot together with sound_Active or
    /// sound_UnActive.
    /// </summary>
    [SerializeField]
    private int sound_Channel = 2;

    [SerializeField]
    private UIDraggablePanel LevelDifficultyDragPanel = null;
    [SerializeField]
    private UIGrid LevelDifficultyDragPanel_Grid = null;
    [SerializeField]
    private GameObject LevelDifficultyItem_Prefab = null;

    [SerializeField]
    private UILabel label_CurrentLevelDifficultyTop = null;

    [SerializeField]
    private UILabel label_CurrentLevelDifficultyBottom = null;

    [SerializeField]
    private UISprite sprite_ButtonLeft = null;

    [SerializeField]
    private UISprite sprite_ButtonRight = null;

    /// <summary>
    /// Threshold in the drag panel's local x units, used two ways: as the margin for hiding an
    /// arrow near either scroll end in Update, and as the smallest move the arrow buttons will
    /// animate.
    /// </summary>
    [SerializeField]
    private float winceOffset = 20f;

    /// <summary>
    /// Drag panel's local position captured in Start; it is the leftmost scroll limit, and the
    /// right limit is measured from it.
    /// </summary>
    private Vector3 initLevelDifficultyListPosition = Vector3.zero;
    /// <summary>
    /// Forces the right arrow hidden while the spring to the list's end runs; OnFinishedScroll
    /// clears it.
    /// </summary>
    private bool unActive_RightButton;
    /// <summary>
    /// Gates the arrow-visibility work in Update; set when the list expands and cleared by
    /// LevelDifficulty_Hide.
    /// </summary>
    private bool isLoop;
    /// <summary>
    /// True while the expanded root is shown; OnButtonClick flips it and LevelDifficulty_Hide
    /// clears it.
    /// </summary>
    private bool isActiveEdge;

    /// <summary>
    /// Item components in creation order; the scrolling code indexes into it and uses its count as
    /// the number of grid cells.
    /// </summary>
    private List<UIItem_LevelDifficultyList> uiItem_LevelDifficultyList = new List<UIItem_LevelDifficultyList>();

    /// <summary>
    /// Twenty entries, so convertDigitToRoman accepts only 1 to 20; for example, 3 maps to index 2,
    /// "Ⅲ".
    /// </summary>
    string[] unitRomans = { "Ⅰ", "Ⅱ", "Ⅲ", "Ⅳ", "Ⅴ", "Ⅵ", "Ⅶ", "Ⅷ", "Ⅸ", "Ⅹ","XI","XII","XIII","XIV","XV","XVI","XVII","XVIII","XIX","XX" };

    /// <summary>
    /// Number of UITouchBlocker locks taken by this panel and not yet released; the fade coroutine
    /// raises and lowers it.
    /// </summary>
    int thisTouchLock = 0;

    /// <summary>
    /// Registers this instance with PanelRoot as soon as it is created, before Start runs.
    /// </summary>
    void Awake() { PanelRoot.Register<UIPanel_LevelDifficulty>(this); }

    /// <summary>
    /// A coroutine Start, so it can wait for the scene before touching its data.
    /// </summary>
    IEnumerator Start()
    {
        // Polls once per frame until the select-char scene reports it has started, because the
        // later steps read Player_Info and the game database.
        while (!SceneState_SelectChar.instance.isStarted)
            yield return new WaitForEndOfFrame();            

        // Releases any touch locks this panel already holds, so none stay stuck across the wait.
        for (int i = 0; i < thisTouchLock; i++)
            UITouchBlocker.ForcedUnlock();
        thisTouchLock = 0;

        // Must run before any scrolling, because the arrow limits in Update and the button
        // handlers are measured from this position.
        initLevelDifficultyListPosition = LevelDifficultyDragPanel.transform.localPosition;

        UpdateLevelDifficultyItemList();

        // Starts collapsed: the list is built but its expanded root stays hidden until
        // OnButtonClick.
        Root_LevelDifficulty_Active.SetActive(false);

        GetComponent<UIShowHidePanelAlphaMove>().BeginMove(true);
        GetComponent<UIShowHidePanelAlphaMove>().Show();

        // Fills the two labels for the difficulty the player already has.
        setDifficulty(Player_Info.instance.difficulty);
    }

    void OnDestroy()
    {
        // A fade coroutine stopped by destruction never reaches its unlock, so every lock it
        // counted is released here.
        for (int i = 0; i < thisTouchLock; i++)
            UITouchBlocker.ForcedUnlock();
        thisTouchLock = 0;

        Root_LevelDifficulty_Active = null;
        Root_LevelDifficulty_UnActive = null;
        LevelDifficultyDragPanel = null;
        LevelDifficultyDragPanel_Grid = null;
        LevelDifficultyItem_Prefab = null;
        label_CurrentLevelDifficultyTop = null;
        label_CurrentLevelDifficultyBottom = null;

        uiItem_LevelDifficultyList.Clear();
        uiItem_LevelDifficultyList = null;
    }

    public void ShowNodes(bool show)
    {
        nodeSimpleHideRenewal.SetActive(show);
    }

    /// <summary>
    /// Public entry that only forwards to setDifficulty.
    /// </summary>
    public void SetDifficulty(Player_Info.eDificulty i_difficulty)
    {
        setDifficulty(i_difficulty);
    }

    /// <summary>
    /// Updates the two labels for a difficulty; the top label is the Roman numeral of the enum's
    /// integer value, and the bottom label is a localized world name, a newline, then the
    /// difficulty name between dashes.
    /// </summary>
    private void setDifficulty(Player_Info.eDificulty i_difficulty)
    {
        int difficulty = (int)i_difficulty;
        // The record is read only as an existence check; without one the method logs and returns,
        // leaving the labels unchanged.
        Record_LevelDifficultyInfo rec_diffi = GameKernel.GameDatabase.FindRecord(
                                                                               "Table_LevelDifficulty",
                                                                               difficulty
                                                                               ) as Record_LevelDifficultyInfo;

        if (rec_diffi == null)
        {
            Debug.LogError("cannot find info " + i_difficulty + " " + difficulty);
            return;
        }

        if (i_difficulty == Player_Info.eDificulty.eEasy)
        {
            // convertDigitToRoman indexes by value minus one, so each enum value shown here must
            // be between 1 and 20.
            label_CurrentLevelDifficultyTop.text = convertDigitToRoman(System.Convert.ToInt32(Player_Info.eDificulty.eEasy));
            label_CurrentLevelDifficultyBottom.text = LocaleString.Find("Lobby.World.WorldName1.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_Easy.White")+ "-";
        }
        else if (i_difficulty == Player_Info.eDificulty.eNormal)
        {
            label_CurrentLevelDifficultyTop.text = convertDigitToRoman(System.Convert.ToInt32(Player_Info.eDificulty.eNormal));
            label_CurrentLevelDifficultyBottom.text = LocaleString.Find("Lobby.World.WorldName1.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_Normal.White") + "-";
        }
        else if (i_difficulty == Player_Info.eDificulty.eHard)
        {
            // For every branch from eHard on, coroutine_ChangeLevelGroup runs too: it ends at once
            // when the value equals the player's current difficulty, as in Start, and otherwise
            // shows that difficulty's cannot-open notice.
            StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eHard));

            label_CurrentLevelDifficultyTop.text = convertDigitToRoman(System.Convert.ToInt32(Player_Info.eDificulty.eHard));
            label_CurrentLevelDifficultyBottom.text = LocaleString.Find("Lobby.World.WorldName1.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_Hard.White") + "-";
        }
        else if (i_difficulty == Player_Info.eDificulty.eSnow)
        {
            StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eSnow));

            label_CurrentLevelDifficultyTop.text = convertDigitToRoman(System.Convert.ToInt32(Player_Info.eDificulty.eSnow));
            label_CurrentLevelDifficultyBottom.text = LocaleString.Find("Lobby.World.WorldName2.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_Winter.White") + "-";
        }
        else if (i_difficulty == Player_Info.eDificulty.eFire)
        {
            StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eFire));

            label_CurrentLevelDifficultyTop.text = convertDigitToRoman(System.Convert.ToInt32(Player_Info.eDificulty.eFire));
            label_CurrentLevelDifficultyBottom.text = LocaleString.Find("Lobby.World.WorldNameFire.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_Fire.White") + "-";
        }
        else if (i_difficulty == Player_Info.eDificulty.eCity)
        {
            StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eCity));

            label_CurrentLevelDifficultyTop.text = convertDigitToRoman(System.Convert.ToInt32(Player_Info.eDificulty.eCity));
            label_CurrentLevelDifficultyBottom.text = LocaleString.Find("Lobby.World.WorldNameCity.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_City.White") + "-";
        }
        else if (i_difficulty == Player_Info.eDificulty.eEast)
        {
            StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eEast));

            label_CurrentLevelDifficultyTop.text = convertDigitToRoman(System.Convert.ToInt32(Player_Info.eDificulty.eEast));
            label_CurrentLevelDifficultyBottom.text = LocaleString.Find("Lobby.World.WorldNameEast.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_East.White") + "-";
        }
        else if (i_difficulty == Player_Info.eDificulty.eEgypt)
        {
            StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eEgypt));

            label_CurrentLevelDifficultyTop.text = convertDigitToRoman(System.Convert.ToInt32(Player_Info.eDificulty.eEgypt));
            label_CurrentLevelDifficultyBottom.text = LocaleString.Find("Lobby.World.WorldNameEgypt.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_Egypt.White") + "-";
        }
    }

    /// <summary>
    /// Fade played while the difficulty changes: party avatars are hidden, the scene's black sprite
    /// fades in over the factors from Loops.LinearFactor(.2f, 1.0f), avatars are shown again, then
    /// the sprite fades out over .3f. Touch input stays locked for the whole run.
    /// </summary>
    public IEnumerator Coroutine_ChangeLevelDifiicultyEffect(bool i_bFade = true)
    {
        UITouchBlocker.ForcedtLock();
        // Counted so that OnDestroy can release the lock if the coroutine is stopped before the
        // end.
        thisTouchLock++;

        foreach (var item in Player_Info.instance.CurrentPartyList)
        {
            // Only slots up to and including eParty_2 are hidden, by the ordering of ePartySlot.
            if (item.Key <= Player_Info.ePartySlot.eParty_2)
                item.Value.heroAvatar.gameObject.SetActive(false);
        }

        if (i_bFade)
        {
            // Overwritten by the first factor in the loop below.
            SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
            foreach (float factor in Loops.LinearFactor(.2f, 1.0f))
            {
                SceneState_SelectChar.instance.blackSprite.alpha = factor;
                yield return new WaitForEndOfFrame();
            }
        }

        foreach (var item in Player_Info.instance.CurrentPartyList)
        {
            if (item.Key <= Player_Info.ePartySlot.eParty_2)
                item.Value.heroAvatar.gameObject.SetActive(true);
        }

        if (i_bFade)
        {
            foreach (float factor in Loops.LinearFactor(.3f, 1.0f))
            {
                // Inverts the factor so the sprite goes from opaque back to clear.
                SceneState_SelectChar.instance.blackSprite.alpha = 1.0f - factor;

                yield return new WaitForEndOfFrame();
            }
        }

        UITouchBlocker.ForcedUnlock();
        thisTouchLock--;
    }

    /// <summary>
    /// Toggles the expanded list. It is ignored until the scene's notice has ended, and while
    /// UITouchBlocker.TryLock(0.4f) fails, which stops repeated taps.
    /// </summary>
    void OnButtonClick()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded) return;
        if (!UITouchBlocker.TryLock(0.4f)) return;

        isActiveEdge = !isActiveEdge;

        if (isActiveEdge)
        {
            Root_LevelDifficulty_Active.SetActive(true);
            Root_LevelDifficulty_UnActive.SetActive(false);
            // The items are built only the first time; later calls only move the selection mark to
            // the current difficulty.
            UpdateLevelDifficultyItemList();

            // The popups are hidden only if at least one of them is in use and the world map is
            // closed; LevelDifficulty_Hide restores only the ones in use, under the same world-map
            // check.
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_SHOP].isUsed
                || RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_EVENT].isUsed
                || RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_EXCHANGE].isUsed
                || RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_TOWERCHALLENGE].isUsed
                || RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_COLLECTION].isUsed
                || RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_SUMMON].isUsed)
            {
                if (!RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen)
                {
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_SHOP].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_EVENT].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_EXCHANGE].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_TOWERCHALLENGE].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_COLLECTION].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_SUMMON].Set_SelfActiveOnOff(false);
                }
            }

            // After this, a generic click runs LevelDifficulty_Hide, so a click elsewhere
            // collapses the list.
            GenericEventHanlerOnOff(true);

            if (AudioManager.instance != null)
            {
                AudioManager.instance.PlayOneShot(sound_Channel, sound_Active);
            }

            isLoop = true;
            // Stops any leftover drag momentum so it does not fight the spring started below.
            LevelDifficultyDragPanel.currentMomentum = Vector3.zero;
            // The index is the difficulty value minus one, floored at 1: value 5 gives index 4,
            // and values 1 and 2 both give index 1. So the list needs at least two items.
            StartCoroutine(Coroutine_ShowCurrentLevelDifficultyItem(uiItem_LevelDifficultyList[Mathf.Max(1,(int)Player_Info.instance.difficulty-1)].gameObject));
        }
        else
        {
            // The collapse branch swaps the roots and plays a sound; unlike LevelDifficulty_Hide
            // it does not touch the popups or isLoop.
            Root_LevelDifficulty_Active.SetActive(false);
            Root_LevelDifficulty_UnActive.SetActive(true);

            if (AudioManager.instance != null)
            {
                AudioManager.instance.PlayOneShot(sound_Channel, sound_UnActive);
            }
        }
    }

    /// <summary>
    /// Collapses the list from outside, as the generic click handler: it restores used popups,
    /// swaps the roots, stops the Update arrow work and resets the toggle, so the next
    /// OnButtonClick expands again.
    /// </summary>
    public void LevelDifficulty_Hide()
    {
        // The popups are restored only when the world map is closed.
        if (!RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen)
        {
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_SHOP].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_SHOP].Set_SelfActiveOnOff(true);
            }

            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_EVENT].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_EVENT].Set_SelfActiveOnOff(true);
            }

            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_EXCHANGE].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_EXCHANGE].Set_SelfActiveOnOff(true);
            }

            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_TOWERCHALLENGE].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_TOWERCHALLENGE].Set_SelfActiveOnOff(true);
            }

            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_COLLECTION].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_COLLECTION].Set_SelfActiveOnOff(true);
            }

            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_SUMMON].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIEventReceiver_SelectCharState.eMenuPopup.BUTTON_LABEL_SUMMON].Set_SelfActiveOnOff(true);
            }
        }

        Root_LevelDifficulty_Active.SetActive(false);
        Root_LevelDifficulty_UnActive.SetActive(true);

        isLoop = false;

        if (AudioManager.instance != null)
        {
            AudioManager.instance.PlayOneShot(sound_Channel, sound_UnActive);
        }

        isActiveEdge = false;
    }

    /// <summary>
    /// Builds the items when the list is empty, then selects only the item whose difficultyType
    /// equals the player's current difficulty.
    /// </summary>
    void UpdateLevelDifficultyItemList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(LevelDifficultyDragPanel.gameObject);

        // NGUI skips updating widgets on a panel marked static, so the flag is turned off while
        // items change and then restored to its earlier value.
        bool bOriginalWidgetsState = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;  // turn off static flag
        {
            if (uiItem_LevelDifficultyList.Count <= 0)
                RefreshLevelDifficultyItemList();

            foreach (var item in uiItem_LevelDifficultyList)
            {
                item.SetSelect(false);

                // Every item is deselected first, so after a difficulty change only one item stays
                // selected.
                if (item.difficultyType == Player_Info.instance.difficulty) item.SetSelect(true);
            }
        }
        panel.widgetsAreStatic = bOriginalWidgetsState; // restore static flag

    }

    /// <summary>
    /// Rebuilds the grid: clears old children, then adds one item per Table_SelectLevelGroup
    /// record, in the order the table's Values yields them.
    /// </summary>
    void RefreshLevelDifficultyItemList()
    {
        DeleteAllLevelDifficultyItemList();
        UIPanel panel = NGUITools.FindInParents<UIPanel>(LevelDifficultyDragPanel.gameObject);

        var bOriginalWidgetsState = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;  // turn off static flag
        {
            // Insert items first
            GameObject LevelDifficultyItem = null;

            foreach (var data in GameKernel.GameDatabase.FindTable("Table_SelectLevelGroup").Values)
            {
                Record_SelectLevelGroup recordSelectLevelGroup = data as Record_SelectLevelGroup;
                // The group index doubles as the difficulty value for the item's label and unlock
                // check.
                int difficulty = (int)recordSelectLevelGroup.GroupIndex;

                LevelDifficultyItem = NGUITools.AddChild(LevelDifficultyDragPanel_Grid.gameObject, LevelDifficultyItem_Prefab);
                UIItem_LevelDifficultyList comp = LevelDifficultyItem.GetComponent<UIItem_LevelDifficultyList>();

                comp.SetRecord(recordSelectLevelGroup);
                // Hands the item this panel's GameObject and the name of the SelectLevelDifficulty
                // method, together with the item's difficulty.
                comp.setItemInfo(gameObject, "SelectLevelDifficulty", (Player_Info.eDificulty)difficulty);
                comp.UpdateItemInfo();

                // Items are unlocked only when isCanOpenDifficulty passes for their difficulty.
                if (isCanOpenDifficulty((Player_Info.eDificulty)difficulty))
                    LevelDifficultyItem.GetComponent<UIItem_LevelDifficultyList>().OpenDifficulty();

                uiItem_LevelDifficultyList.Add(comp);
            }

            // The drag panel is reset and the grid repositioned after every item is added, so the
            // layout covers the full set.
            LevelDifficultyDragPanel.ResetPosition();
            LevelDifficultyDragPanel_Grid.Reposition();
            panel.Refresh();
        }
        panel.widgetsAreStatic = bOriginalWidgetsState; // restore static flag
    }

    /// <summary>
    /// Destroys every child of the grid. It returns early when there are none, which also skips the
    /// panel lookup.
    /// </summary>
    void DeleteAllLevelDifficultyItemList()
    {
        int numOfObjs = LevelDifficultyDragPanel_Grid.transform.childCount;

        if (numOfObjs <= 0) return;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(LevelDifficultyDragPanel.gameObject);

        bool bOriginalWidgetsState = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;  // turn off static flag
        {
            // Destroy the existing game objects so we can re-post the items in the correct order
            for (int i = (numOfObjs - 1); 0 <= i; i--)
            {
                Transform child_Transform = LevelDifficultyDragPanel_Grid.transform.GetChild(i);
                if (child_Transform == null)
                    continue;

                GameObject child_Object = child_Transform.gameObject;
                if (child_Object == null)
                    continue;

                NGUITools.DestroyImmediate(child_Object);
            }

            LevelDifficultyDragPanel_Grid.transform.DetachChildren();       // Remove childerens.
        }
        panel.widgetsAreStatic = bOriginalWidgetsState; // restore static flag
    }

    /// <summary>
    /// Maps 1 to 20 onto unitRomans; 0, negatives or values over 20 fall outside the array and
    /// throw.
    /// </summary>
    public string convertDigitToRoman(int number)
    {
        string result = string.Empty;

        result = unitRomans[number - 1];

        return result;
    }

    /// <summary>
    /// Handles an item's selection. Re-selecting the current difficulty does nothing. An unlocked
    /// difficulty plays the fade, changes Player_Info, moves the selection mark and collapses the
    /// list through OnButtonClick.
    /// </summary>
    void SelectLevelDifficulty(Player_Info.eDificulty difficultyType)
    {
        if (difficultyType == Player_Info.instance.difficulty)
        {
            return;
        }

        if (isCanOpenDifficulty(difficultyType))
        {
            StartCoroutine(Coroutine_ChangeLevelDifiicultyEffect());
            Player_Info.instance.ChangeDifficulty(difficultyType);
            UpdateLevelDifficultyItemList();
			OnButtonClick();
        }
        // Runs in both cases. After a successful change the coroutine sees the new current
        // difficulty and ends at once, so its notice only appears for a difficulty that is still
        // locked.
        StartCoroutine(coroutine_ChangeLevelGroup(difficultyType));
    }

    /// <summary>
    /// Set only when coroutine_ChangeLevelGroup reaches its end, which happens for a difficulty
    /// other than the current one that has no notice branch, such as eEasy.
    /// </summary>
    bool working;
    /// <summary>
    /// Ends with no effect when the difficulty is already current; otherwise shows the difficulty's
    /// cannot-open notice and stops.
    /// </summary>
    IEnumerator coroutine_ChangeLevelGroup(Player_Info.eDificulty difficulty)
    {
        if (Player_Info.instance.difficulty == difficulty) yield break;

        if (difficulty == Player_Info.eDificulty.eNormal)
        {
            PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenNormal");
            yield break;
        }
        if (difficulty == Player_Info.eDificulty.eHard)
        {
            PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenHard");
            yield break;
        }
        if (difficulty == Player_Info.eDificulty.eSnow)
        {
            PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenSnow");
            yield break;
        }
        if (difficulty == Player_Info.eDificulty.eFire)
        {
            PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenFire");
            yield break;
        }
        if (difficulty == Player_Info.eDificulty.eCity)
        {
            PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenCity");
            yield break;
        }
        if (difficulty == Player_Info.eDificulty.eEast)
        {
            PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenEast");
            yield break;
        }
        if (difficulty == Player_Info.eDificulty.eEgypt)
        {
            PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenEgypt");
            yield break;
        }
        if (working) yield break;
        working = true;
    }

    /// <summary>
    /// eEasy is always open, each other listed difficulty depends on its own stage-clear check, and
    /// any other value returns false.
    /// </summary>
    public bool isCanOpenDifficulty(Player_Info.eDificulty difficulty)
    {
        bool result = false;
        switch (difficulty)
        {
            case Player_Info.eDificulty.eEasy:
                result = true;
                break;
            case Player_Info.eDificulty.eNormal:
                result = canOpenNormal();
                break;
            case Player_Info.eDificulty.eHard:
                result = canOpenHard();
                break;
            case Player_Info.eDificulty.eSnow:
                result = canOpenSnow();
                break;
            case Player_Info.eDificulty.eFire:
                result = canOpenFire();
                break;
            case Player_Info.eDificulty.eCity:
                result = canOpenCity();
                break;
            case Player_Info.eDificulty.eEast:
                result = canOpenEast();
                break;
            case Player_Info.eDificulty.eEgypt:
                result = canOpenEgypt();
                break;
        }

        return result;
    }

    /// <summary>
    /// Each canOpen check looks up one fixed stage and opens only if that stage exists and is
    /// cleared; a missing stage counts as locked.
    /// </summary>
    bool canOpenNormal()
    {
        var stage = StageManager.instance.FindStage(60);
        if (stage == null)
            return false;
        return stage.isClear;
    }

    bool canOpenHard()
    {
        var stage = StageManager.instance.FindStage(1060);
        if (stage == null)
            return false;
        return stage.isClear;
    }

    bool canOpenSnow()
    {
        var stage = StageManager.instance.FindStage(2060);
        if (stage == null)
            return false;
        return stage.isClear;
    }

    bool canOpenFire()
    {
        var stage = StageManager.instance.FindStage(3040);
        if (stage == null)
            return false;
        return stage.isClear;
    }

    bool canOpenCity()
    {
        var stage = StageManager.instance.FindStage(4040);
        if (stage == null)
            return false;
        return stage.isClear;
    }

    bool canOpenEast()
    {
        var stage = StageManager.instance.FindStage(5060);
        if (stage == null)
            return false;
        return stage.isClear;
    }

    bool canOpenEgypt()
    {
        var stage = StageManager.instance.FindStage(6100);
        if (stage == null)
            return false;
        return stage.isClear;
    }

    /// <summary>
    /// Unlocks a group through an encrypted web call, with a loading lock held for the request and
    /// the local updates. A nonzero result goes to the shared error handler and ends the coroutine
    /// before any local state changes.
    /// </summary>
    public IEnumerator Coroutine_OpenDifficultyUseGem(int groupIndex)
    {
        using (new UISyncLoadingLocker())
        {
            WebServiceFacade<Game> facade = new WebServiceFacade<Game>();
            facade.Service.EShdValue = CryptoFacade._header;

            CryptoFacade.serviceMethod<o_game_mission_skip, i_game_mission_skip> callMethod = facade.Service.P_GAME_MISSION_SKIP;
            CryptoFacade.encryptServiceMethod encryptCallMethod = facade.Service.BeginSP_CALL_RAW_GAME;
            CryptoFacade.encryptServiceMethodEnd encryptCallEndMethod = facade.Service.EndSP_CALL_RAW_GAME;

            var input = new i_game_mission_skip();
            input.i_user_no = Player_Info.instance.User_no;
            // Sent as a byte, so groupIndex must fit in 0 to 255.
            input.i_group_no = (byte)groupIndex;

            var async = CryptoFacade.EncryptCallServiceEx<o_game_mission_skip, i_game_mission_skip, Game>(facade, callMethod, encryptCallMethod, encryptCallEndMethod, input);

            yield return async.coroutine;

            var output = async.Value;

            if (output.o_result != 0)
            {
                yield return RootScript.HandleLogicErrorWebService(output);
                yield break;
            }

            // The player's gem total becomes the sum of the free and real counts that the server
            // returns.
            Player_Info.instance.Gem = (uint)(output.o_free_gemstone + output.o_real_gemstone);

            // Marks the whole group cleared on the client, so its stage-clear checks, and so the
            // isCanOpenDifficulty results, now reflect the unlock.
            StageManager.instance.StageClearGroup(groupIndex, int.MaxValue);
            StageManager.instance.SetFirstClear((Player_Info.eDificulty)groupIndex, false);

            // Read after the group is marked cleared, so the quest update below sees the new last
            // stage.
            var lastStage = WorldMapManager.instance.FindLastStageInfoFromAllGroup();
            
            UpdateLevelDifficultyItemList();

            if (lastStage != null)
            {
                QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.level_clear, new int[] { (int)lastStage.stageInfo.Index, 0 });
                yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
            }
        }

        // Runs after the loading lock is released. Each item is reset, and the item whose
        // GroupIndex is one higher is opened: unlocking group 2 opens the item for group 3.
        int nextGroupIndex = groupIndex + 1;
        foreach (var comp in uiItem_LevelDifficultyList)
        {
            comp.Initialize();

            if ((int)comp.Record.GroupIndex == nextGroupIndex)
                comp.OpenDifficulty();
        }
    }

    /// <summary>
    /// Springs the list so an item is in view; waits a frame first when the panel is active so the
    /// layout has settled.
    /// </summary>
    IEnumerator Coroutine_ShowCurrentLevelDifficultyItem(GameObject currentDifficulty, bool isPosCenter = true)
    {
        if (LevelDifficultyDragPanel.gameObject.activeSelf)
        {
            yield return new WaitForEndOfFrame();
        }

        LevelDifficultyDragPanel.ResetPosition();
        LevelDifficultyDragPanel_Grid.Reposition();

        var bound = NGUIMath.CalculateRelativeWidgetBounds(LevelDifficultyDragPanel.transform, currentDifficulty.transform);

        var scrollPanel = LevelDifficultyDragPanel.GetComponent<UIPanel>();
        Vector3 offset = CalculateOffset(currentDifficulty, bound, scrollPanel);
        // maxOffset is the offset that would bring the last item into view, and it limits how far
        // centering may scroll.
        Vector3 maxOffset = CalculateOffset(uiItem_LevelDifficultyList[uiItem_LevelDifficultyList.Count - 1].gameObject, bound, scrollPanel);
        // Half the clip width, used to center the target item in the visible area.
        Vector3 centerOffset = Vector3.right * (scrollPanel.clipRange.z / 2f);

        // No spring starts when the item is already in view, that is, when the offset is zero.
        if (Mathf.Abs(offset.x) > 0f)
            if (isPosCenter)
            {
                // When centering would scroll past the end, it springs to the last item's offset
                // instead and keeps the right arrow hidden until OnFinishedScroll.
                if (Mathf.Abs(maxOffset.x) - centerOffset.x < Mathf.Abs(offset.x))
                {
                    unActive_RightButton = true;
                    SpringPanel.Begin(LevelDifficultyDragPanel.gameObject, LevelDifficultyDragPanel.transform.localPosition + maxOffset, 30f, OnFinishedScroll);
                }
                else
                    SpringPanel.Begin(LevelDifficultyDragPanel.gameObject, LevelDifficultyDragPanel.transform.localPosition + offset - Vector3.right * (centerOffset.x - bound.extents.x), 35f, null);
            }
            else
                SpringPanel.Begin(LevelDifficultyDragPanel.gameObject, LevelDifficultyDragPanel.transform.localPosition + offset, 40f, null);

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// The incoming bound and scrollPanel are always recomputed here. The item's x bounds are
    /// widened to at least one clip width before NGUI's constrain offset is taken, and only the x
    /// part is kept. Example: an item from 100 to 200 with clip width 300 widens to -100 to 400.
    /// </summary>
    Vector3 CalculateOffset(GameObject selectObject, Bounds bound, UIPanel scrollPanel)
    {
        Vector3 finalOffset = Vector3.zero;

        bound = NGUIMath.CalculateRelativeWidgetBounds(LevelDifficultyDragPanel.transform, selectObject.transform);

        scrollPanel = LevelDifficultyDragPanel.GetComponent<UIPanel>();

        float max = Mathf.Max(bound.max.x, bound.min.x + scrollPanel.clipRange.z);
        float min = Mathf.Min(bound.min.x, bound.max.x - scrollPanel.clipRange.z);

        bound.min = new Vector3(min, bound.min.y, bound.min.z);
        bound.max = new Vector3(max, bound.max.y, bound.max.z);

        finalOffset = scrollPanel.CalculateConstrainOffset(bound.min, bound.max, LevelDifficultyDragPanel.allignFromBottom);
        finalOffset.y = 0f;
        finalOffset.z = 0f;

        return finalOffset;
    }

    void OnFinishedScroll()
    {
        unActive_RightButton = false;
    }

    /// <summary>
    /// Scrolls one cell width to the right, stopping at the captured start position. No spring
    /// starts for a move of winceOffset or less, and the tap still keeps the hide handler
    /// registered.
    /// </summary>
    void OnClick_LeftButton()
    {
        if (sprite_ButtonLeft.gameObject.activeSelf)
        {
            Vector3 currentPosition = LevelDifficultyDragPanel.transform.localPosition;
            currentPosition.x += LevelDifficultyDragPanel_Grid.cellWidth;

            if (currentPosition.x > initLevelDifficultyListPosition.x)
                currentPosition.x = initLevelDifficultyListPosition.x;

            if (Mathf.Abs(LevelDifficultyDragPanel.transform.localPosition.x - currentPosition.x) > winceOffset)
                SpringPanel.Begin(LevelDifficultyDragPanel.gameObject, currentPosition, 13f);
        }

        GenericEventHanlerOnOff(true);
    }

    void OnClick_RightButton()
    {
        if (sprite_ButtonRight.gameObject.activeSelf)
        {
            Vector3 currentPosition = LevelDifficultyDragPanel.transform.localPosition;
            currentPosition.x -= LevelDifficultyDragPanel_Grid.cellWidth;

            // Scroll distance available past the start: cellWidth 100 with 8 items and clip width
            // 400 gives 400, so the limit is the start x minus 400.
            float reviceValue = (LevelDifficultyDragPanel_Grid.cellWidth * uiItem_LevelDifficultyList.Count) - LevelDifficultyDragPanel.GetComponent<UIPanel>().clipRange.z;

            if (currentPosition.x < (initLevelDifficultyListPosition.x - reviceValue))
                currentPosition.x = initLevelDifficultyListPosition.x - reviceValue;

            if (Mathf.Abs(LevelDifficultyDragPanel.transform.localPosition.x - currentPosition.x) > winceOffset)
                SpringPanel.Begin(LevelDifficultyDragPanel.gameObject, currentPosition, 13f);
        }

        GenericEventHanlerOnOff(true);
    }

    /// <summary>
    /// Adds or removes LevelDifficulty_Hide as the handler for UIGenericEventHandler click events.
    /// </summary>
    public void GenericEventHanlerOnOff(bool isOn)
    {
        if (isOn)
        {
            UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, LevelDifficulty_Hide);
        }
        else
        {
            UIGenericEventHandler.RemoveHandler(UIGenericEventHandler.eEventType.Click, LevelDifficulty_Hide);
        }
    }

    /// <summary>
    /// While expanded, hides each arrow within winceOffset of its scroll end. With start x 0, a
    /// value of 400 from the same sum as the right button and winceOffset 20, the left arrow hides
    /// above x -20 and the right below -380.
    /// </summary>
    public void Update()
    {
        if (isLoop)
        {
            float reviceValue = (LevelDifficultyDragPanel_Grid.cellWidth * uiItem_LevelDifficultyList.Count) - LevelDifficultyDragPanel.GetComponent<UIPanel>().clipRange.z;

            if (LevelDifficultyDragPanel.transform.localPosition.x > (initLevelDifficultyListPosition.x - winceOffset))
                sprite_ButtonLeft.gameObject.SetActive(false);
            else
                sprite_ButtonLeft.gameObject.SetActive(true);

            if (LevelDifficultyDragPanel.transform.localPosition.x < (initLevelDifficultyListPosition.x - reviceValue) + winceOffset)
                sprite_ButtonRight.gameObject.SetActive(false);
            else
                sprite_ButtonRight.gameObject.SetActive(true);

            // Overrides the position check while the spring to the list's end is running.
            if (unActive_RightButton)
                sprite_ButtonRight.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An edge click registers the hide handler through a coroutine that waits one frame after
    /// registering.
    /// </summary>
    void OnClick_LevelDifficultyEdge()
    {
        StartCoroutine(IgnoreGenericEventHanderOnOff());
    }

    IEnumerator IgnoreGenericEventHanderOnOff()
    {
        GenericEventHanlerOnOff(true);
        yield return new WaitForEndOfFrame();
    }
}
