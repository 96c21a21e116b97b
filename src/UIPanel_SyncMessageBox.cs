/*
 * Modal message box with either a single Confirm button or a Retry/Exit pair. Each button runs its
 * stored callback and then hides the panel. In Retry/Exit mode, Update counts down 60 seconds on
 * the retry label and presses Retry itself when time runs out. Confirm quits the application
 * afterward when confirmExit is set, and Exit always quits. Each Show call sets the button layout,
 * so the last call decides what is shown.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_SyncMessageBox", "Anchor_Center")]
public class UIPanel_SyncMessageBox : MonoBehaviour
{
    public UILabel label_Message;
    public GameObject Button_Confirm;
    public GameObject Button_ReTry;
    public GameObject Button_Exit;

    public UILabel label_Message_ReTry;

    public delegate void on_Callback();
    on_Callback _onConfirmCallBack;
    on_Callback _onReTrycallBack;
    on_Callback _onExitcallBack;

    float deltaTime;
    /// <summary>
    /// When true, Confirm quits the application after its callback. It is true from Awake until a
    /// Show call sets it.
    /// </summary>
    bool confirmExit = true;
    // ------------------------------------------------------------------------------
    #region - Unity Function -
    void Awake()
    {
        base.gameObject.name = "Panel_SyncMessageBox";
        PanelRoot.Register<UIPanel_SyncMessageBox>(this);

        confirmExit = true;
    }
    void Update()
    {
        // Runs only while the retry label is active. deltaTime keeps accumulating across frames
        // and no Show call resets it. For example, after 45.3 seconds the label shows 14.
        if (label_Message_ReTry.gameObject.activeSelf)
        {
            deltaTime = deltaTime + Time.deltaTime;
            int time = (int)(60.0f - deltaTime);

            if (time < 0)
            {
                time = 0;
            }
            label_Message_ReTry.text = string.Format(LocaleString.Find("System.Patch.Common_NetworkDelayReTry"), time);

            // Past 60 seconds the timer restarts from zero and Retry is pressed, which runs the
            // retry callback and hides the panel.
            if (deltaTime > 60.0f)
            {
                deltaTime = 0.0f;
                OnClick_Button_ReTry();
            }
        }
    }

    void OnDestroy()
    {
        label_Message = null;
        Button_Confirm = null;
        Button_ReTry = null;
        Button_Exit = null;

        label_Message_ReTry = null;

        _onConfirmCallBack = null;
        _onReTrycallBack = null;
        _onExitcallBack = null;
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Show & Hide -
    public void ShowMessage(string text)
    {
        // Plain message: Confirm only, with no callback, and confirming does not quit.
        Player_Info.instance.useTouch(true);
		Button_Confirm.SetActive(true);
		Button_ReTry.SetActive(false);
		Button_Exit.SetActive(false);
		label_Message_ReTry.gameObject.SetActive(false);

        label_Message.text = text;

        _onConfirmCallBack = null;
        confirmExit = false;
    }

    public void ShowMessage(string text, on_Callback onConfirmCallBack, on_Callback onReTrycallBack, on_Callback onExitcallBack, bool i_isYesNo = true, bool i_ConfirmExit = true)
    {
        Player_Info.instance.useTouch(true);

        _onConfirmCallBack = onConfirmCallBack;
        _onReTrycallBack = onReTrycallBack;
        _onExitcallBack = onExitcallBack;

        // i_isYesNo shows the Retry/Exit pair with an empty countdown label; otherwise Confirm is
        // shown alone and the countdown label is hidden.
        if (i_isYesNo)
        {
            Button_Confirm.SetActive(false);
            Button_ReTry.SetActive(true);
            Button_Exit.SetActive(true);

            label_Message_ReTry.gameObject.SetActive(true);
            label_Message_ReTry.text = string.Empty;
        }
        else
        {
            Button_Confirm.SetActive(true);
            Button_ReTry.SetActive(false);
            Button_Exit.SetActive(false);

            label_Message_ReTry.gameObject.SetActive(false);
        }
        label_Message.text = text;

        confirmExit = i_ConfirmExit;
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Push Button -
    void OnClick_Button_Confirm()
    {
        // The callback runs first, then the panel hides, then the optional quit.
        if (_onConfirmCallBack != null)
            _onConfirmCallBack();

        PanelRoot.Hide<UIPanel_SyncMessageBox>();

        if (confirmExit)
        {
            LevelFacade.Quit();
        }
    }

    void OnClick_Button_ReTry()
    {
        if (_onReTrycallBack != null)
            _onReTrycallBack();

        PanelRoot.Hide<UIPanel_SyncMessageBox>();
    }

    /// <summary>
    /// Exit quits whatever confirmExit holds.
    /// </summary>
    void OnClick_Button_Exit()
    {
        if (_onExitcallBack != null)
            _onExitcallBack();

        PanelRoot.Hide<UIPanel_SyncMessageBox>();
        LevelFacade.Quit();
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - CallBacks -
    //------------------------
    // 수행한 후 콜백 처리.
    //------------------------
    // 강제 종료됨을 알리는 용도. 
    public void ShowMessageCallBacks(string i_Msg, on_Callback onConfirmCallBack = null)
    {
        // Same Confirm-only layout as ShowMessage(text), but it keeps the given callback. Unlike
        // the ShowMessage overloads, it does not call useTouch.
        _onConfirmCallBack = onConfirmCallBack;

        label_Message_ReTry.gameObject.SetActive(false);
        Button_Confirm.SetActive(true);
        Button_ReTry.SetActive(false);
        Button_Exit.SetActive(false);

        label_Message.text = i_Msg;

        confirmExit = false;
    }

    // 스트링 키
    public void ShowLocaleStringCallBacks(string i_stringKey, on_Callback onConfirmCallBack = null)
    {
        // Looks the text up with LocaleString.Find and passes it on with the same callback.
        ShowMessageCallBacks(LocaleString.Find(i_stringKey), onConfirmCallBack);

    }
    #endregion
}
