/*
 * Asks the player to confirm a large patch download, showing the size inside a localized format
 * string. The click handler acts on the name of the touched object: Button_Begin sets BeginPatch
 * and hides the panel, Button_Quit calls LevelFacade.Quit, and any other name does nothing.
 */
using UnityEngine;

[UIPanelPrefabAttribute("Prefabs/UI/Panel_BigDownload", "Anchor_Center")]
public class UIPanel_Message_BigDownload : MonoBehaviour
{
    #region Variable
    
    /// <summary>
    /// 다운로드 크기 라벨
    /// </summary>
    [SerializeField]
    private UILabel labelDownloadSize;

    /// <summary>
    /// 패치 실행 여부
    /// </summary>
    public bool BeginPatch { get; private set; }
    #endregion
    #region UnityCallback

    void Awake()
    {
        PanelRoot.Register(this);
    }

    void OnDestroy()
    {
        labelDownloadSize = null;
    }
	
    #endregion
    #region Methods
    public void SetDownloadSize(string stringDownloadSize)
    {
        labelDownloadSize.text = string.Format(LocaleString.Find("System.Patch.BigDownload"), stringDownloadSize);
    }
    #endregion
    #region InputBlockerListener

    void OnButtonClick()
    {
        // Returns early when there is no current touch or no touched object, so a click without
        // one changes nothing.
        if (null == UICamera.currentTouch)
            return;

        if (null == UICamera.currentTouch.current)
            return;

        GameObject CurrentTouchObj = UICamera.currentTouch.current;

        switch (CurrentTouchObj.name)
        {
            case "Button_Begin":
                BeginPatch = true;
                PanelRoot.Hide<UIPanel_Message_BigDownload>();
                break;
            case "Button_Quit":
                LevelFacade.Quit();
                break;
            default:
                break;
        }
    }
    #endregion
}
