/*
 * Shows a bottom-anchored message with animated dots and lets a release tap end automatic play.
 * Update adds a dot on each side of the label every 0.5 seconds of accumulated frame time, and
 * restores the plain message once more than three have been added. OnClick_Release hands the
 * release to whichever known panel is open, based on the scene name and GameOption.enableAutoGame.
 */
using UnityEngine;

[UIPanelPrefabAttribute("Prefabs/UI/MessageBox/Panel_Message_AutoBattle", "Anchor_Bottom")]
public class UIPanel_Message_AutoBattle : MonoBehaviour 
{
    #region Variable

    public UILabel Label_messageTxt;

    private float totalDelta  = 0.0f;
    private int   DotCount    = 0;
    private string msg        = string.Empty;

    #endregion
    #region UnityCallback

    void Awake()
    {
        PanelRoot.Register(this);
    }
    
	void Update () 
    {
        //베틀 로딩 중만 하지 말고 모두다 점3개만 1초 막 돌리자!
        if (!string.IsNullOrEmpty(msg))
        {
            // The reset check comes before the add. "Load" becomes ".Load.", then "..Load..", up
            // to "....Load...." when DotCount reaches 4, and the next frame puts back "Load", so
            // the four-dot text lasts one frame.
            if (3 < DotCount)
            {
                Label_messageTxt.text = msg;
                DotCount = 0;
            }
            if (0.5f < totalDelta)
            {
                Label_messageTxt.text = "." + Label_messageTxt.text + ".";
                totalDelta = 0.0f;
                DotCount++;
            }
        }

        // The timer keeps growing even while msg is empty; ShowMessage zeroes it so the first dot
        // waits a full 0.5 seconds.
        totalDelta += Time.deltaTime;
	}

    void OnDestroy()
    {
        Label_messageTxt = null;
    }

    #endregion

    public void ShowMessage(string i_Msg)
    {
        msg = i_Msg;
        Label_messageTxt.text = i_Msg;
        // DotCount is not reset here, so a new message keeps the dot count left over from the
        // previous one.
        totalDelta = 0.0f;
    }

    public void ShowLocaleString(string i_stringKey)
    {
        ShowMessage(LocaleString.Find(i_stringKey));
    }

    #region InputBlockerListener

    private void OnClick_Release()
    {
        // 중복 호출 방지 
        if (!UITouchBlocker.TryLock(0.4f))
            return;
        // In the Character_select scene, every open panel of the three types is released.
        // Elsewhere, only the first match in the order below is released, and if none is open,
        // auto play is turned off and a top notice is shown.
        if (Application.loadedLevelName == "Character_select")
        {
            if (PanelRoot.Contains<UIPanel_StageInfo>())
                PanelRoot.Get<UIPanel_StageInfo>().OnAutoRelese();

            if (PanelRoot.Contains<UIPanel_BuffShopNFriends>())
                PanelRoot.Get<UIPanel_BuffShopNFriends>().OnAutoRelese();

            if (PanelRoot.Contains<UIPanel_Message_SiegeBattle>())
                PanelRoot.Get<UIPanel_Message_SiegeBattle>().OnAutoRelese();
        }
        else
        {
            if (GameOption.enableAutoGame)
            {
                if (PanelRoot.Contains<UIPanel_Level_ClearResult>())
                    PanelRoot.Get<UIPanel_Level_ClearResult>().OnAutoRelese();
                else if (PanelRoot.Contains<UIPanel_Level_ClearResult_43>())
                    PanelRoot.Get<UIPanel_Level_ClearResult_43>().OnAutoRelese();
                else if (PanelRoot.Contains<UIPanel_Level_Reward>())
                    PanelRoot.Get<UIPanel_Level_Reward>().OnAutoRelese();
                else
                {
                    GameOption.enableAutoGame = false;
                    PanelRoot.Hide<UIPanel_Message_AutoBattle>();
                    PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");
                }
            }
        }
    }

    public void autoRelese()
    {
        PanelRoot.Hide(this);
    }

    #endregion
}
