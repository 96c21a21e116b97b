using UnityEngine;

/// <summary>
/// 버튼을 누르면 해당 버튼에 맞는 도움을 가져와서 UIPanel_About패널에 보여줍니다.
/// </summary>
public class UIButton_About : MonoBehaviour
{
    /// <summary>
    /// An index of 0 means no help entry, so the tap is ignored.
    /// </summary>
    public int aboutIndex;

    void OnClick_About()
    {
        if (aboutIndex == 0)
        {
            return;
        }

        if (!UITouchBlocker.TryLock(0.4f))
            return;

        Record_AboutInfo _recoed = GameKernel.GameDatabase.FindRecord("Table_About_Info", aboutIndex) as Record_AboutInfo;

        // A missing table row leaves the help panel closed.
        if (_recoed != null)
            PanelRoot.Show<UIPanel_About>().ShowLocaleString(_recoed.NameKey, _recoed.DescKey, null);
    }
}
