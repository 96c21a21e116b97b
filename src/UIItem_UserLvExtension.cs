/*
 * Shows one stat row in the user-level extension screen, where points of a given colour are spent
 * on a stat. Assigning UserLvExtensionInfo redraws the row. UpdateInfo writes the description,
 * cost and colour icon, then calls UpdateStatusInfo for the buttons and values. The Add and Minus
 * clicks pass the row's info to UIPanel_UserLvExtension.OnStatusUpdate. When that returns true,
 * they ask the panel to refresh its status rows.
 */
using UnityEngine;

public class UIItem_UserLvExtension : MonoBehaviour {

    public UILabel label_StatName;
    public UILabel label_StatName_Value;
    public UILabel label_Current_Value;
    public UILabel label_NeedPt_Value;

    public UISprite sprite_icon;

    public UIButton button_Add;
    public UIButton button_Minus;

    private UserLvExtension_Info userLvExtensionInfo;
    public UserLvExtension_Info UserLvExtensionInfo
    {
        get { return userLvExtensionInfo; }
        set
        {
            userLvExtensionInfo = value;
            UpdateInfo();
        }
    }

    void OnDestroy()
    {
        label_StatName = null;
        label_StatName_Value = null;
        label_Current_Value = null;
        label_NeedPt_Value = null;

        sprite_icon = null;

        button_Add = null;
        button_Minus = null;
        userLvExtensionInfo = null;
    }
    /// <summary>
    /// A null info returns without touching any widget. A type outside the three colours leaves the
    /// icon sprite unchanged.
    /// </summary>
    public void UpdateInfo()
    {
        if (userLvExtensionInfo == null)
            return;

        label_StatName.text = UserLvExtensionInfo.recordUserLvExtensionInfo.Desc;
        label_NeedPt_Value.text = UserLvExtensionInfo.recordUserLvExtensionInfo.Cost.ToString();

        UpdateStatusInfo();

        switch (UserLvExtensionInfo.recordUserLvExtensionInfo.Type)
        {
            case Record_UserLv_Extension_Info.eType.Red:
                sprite_icon.spriteName = "icon_userpoint_red";
                break;

            case Record_UserLv_Extension_Info.eType.Blue:
                sprite_icon.spriteName = "icon_userpoint_blue";
                break;

            case Record_UserLv_Extension_Info.eType.Green:
                sprite_icon.spriteName = "icon_userpoint_green";
                break;
        }
    }

    /// <summary>
    /// This method does not check for null, so callers must have set the info first. Minus is
    /// enabled only while some points have been added. Add is enabled when the points the panel
    /// holds in the matching colour reach the cost; for example, 3 owned against a cost of 5
    /// disables it.
    /// </summary>
    public void UpdateStatusInfo()
    {
        if (UserLvExtensionInfo.currentAddStatusCount == 0)
        {
            button_Minus.isEnabled = false;
        }
        else
        {
            button_Minus.isEnabled = true;
        }

        switch (UserLvExtensionInfo.recordUserLvExtensionInfo.Type)
        {
            case Record_UserLv_Extension_Info.eType.Red:
                if (PanelRoot.Get<UIPanel_UserLvExtension>().Own_RedPoint < UserLvExtensionInfo.recordUserLvExtensionInfo.Cost)
                {
                    button_Add.isEnabled = false;
                }
                else
                {
                    button_Add.isEnabled = true;
                }
                break;

            case Record_UserLv_Extension_Info.eType.Blue:
                if (PanelRoot.Get<UIPanel_UserLvExtension>().Own_BluePoint < UserLvExtensionInfo.recordUserLvExtensionInfo.Cost)
                {
                    button_Add.isEnabled = false;
                }
                else
                {
                    button_Add.isEnabled = true;
                }
                break;

            case Record_UserLv_Extension_Info.eType.Green:
                if (PanelRoot.Get<UIPanel_UserLvExtension>().Own_GreenPoint < UserLvExtensionInfo.recordUserLvExtensionInfo.Cost)
                {
                    button_Add.isEnabled = false;
                }
                else
                {
                    button_Add.isEnabled = true;
                }

                break;
        }

        // A nonzero flat Value shows flat totals. Otherwise the row shows rates: TotalStatusRate
        // is printed as it is, while ValueRate is multiplied by 100, so 0.05 becomes "+ 5%".
        if (UserLvExtensionInfo.recordUserLvExtensionInfo.Value != 0)
        {
            label_Current_Value.text = "+ " + UserLvExtensionInfo.TotalStatus.ToString();
            label_StatName_Value.text = "+ "+UserLvExtensionInfo.recordUserLvExtensionInfo.Value.ToString();
        }
        else
        {
            float value = UserLvExtensionInfo.TotalStatusRate;
            label_Current_Value.text = "+ " + value.ToString() + "%";

            value = UserLvExtensionInfo.recordUserLvExtensionInfo.ValueRate * 100f;
            label_StatName_Value.text = "+ " + value.ToString() + "%";
        }
    }

    void OnClick_Add()
    {
        // The 0.4-second touch lock drops repeated clicks. A false result from OnStatusUpdate
        // skips the refresh.
        if (!UITouchBlocker.TryLock(0.4f)) return;

        if (PanelRoot.Get<UIPanel_UserLvExtension>().OnStatusUpdate( userLvExtensionInfo , true))
            PanelRoot.Get<UIPanel_UserLvExtension>().RefreshStatusInfo();
    }

    void OnClick_Minus()
    {
        if (!UITouchBlocker.TryLock(0.4f)) return;

        if (PanelRoot.Get<UIPanel_UserLvExtension>().OnStatusUpdate(userLvExtensionInfo, false))
            PanelRoot.Get<UIPanel_UserLvExtension>().RefreshStatusInfo();
    }
}
