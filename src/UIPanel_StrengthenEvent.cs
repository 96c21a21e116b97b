/*
 * Shows one of three strengthening-result objects (success, great success or ultra great success)
 * and plays its sound. Result must be set before Start, which reads it once to choose which object
 * to activate. Awake registers the panel with PanelRoot.
 */
using UnityEngine;


[UIPanelPrefabAttribute("Prefabs/UI/TeamSetting/Panel_StrengthenEvent", "Anchor_Center")]
public class UIPanel_StrengthenEvent : MonoBehaviour
{
    /// <summary>
    /// Defaults to the top result, so the ultra great success object shows if Result is never set
    /// before Start.
    /// </summary>
    UIPanel_Strengthen.eResult result = UIPanel_Strengthen.eResult.eUltraGreatSuccess;

    public GameObject Success;
    public GameObject GreatSuccess;
    public GameObject UltraGreatSuccess;

    // Sound
    public string sound_Success_PopUp;
    public string sound_GreatSuccess_PopUp;
    public string sound_UltraGreatSuccess_PopUp;

    // ------------------------------------------------------------------------------
    #region - property -
    public UIPanel_Strengthen.eResult Result
    {
        get
        {
            return result;
        }
        set
        {
            result = value;
        }
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Unity Function -
    void Awake()
    {
        PanelRoot.Register<UIPanel_StrengthenEvent>(this);

    }
    void Start()
    {
        // Each case activates exactly one of the three objects and deactivates the other two. A
        // value outside these three cases plays no sound and leaves all three objects as they are.
        switch (result)
        {
            case UIPanel_Strengthen.eResult.eSuccess:
                AudioManager.instance.PlayOneShot(2, sound_Success_PopUp);
                Success.SetActive(true);
                GreatSuccess.SetActive(false);
                UltraGreatSuccess.SetActive(false);
                break;
            case UIPanel_Strengthen.eResult.eGreatSuccess:
                AudioManager.instance.PlayOneShot(2, sound_GreatSuccess_PopUp);
                Success.SetActive(false);
                GreatSuccess.SetActive(true);
                UltraGreatSuccess.SetActive(false);
                break;
            case UIPanel_Strengthen.eResult.eUltraGreatSuccess:
                AudioManager.instance.PlayOneShot(2, sound_UltraGreatSuccess_PopUp);
                Success.SetActive(false);
                GreatSuccess.SetActive(false);
                UltraGreatSuccess.SetActive(true);
                break;
        }
    }

    void OnDestroy()
    {
        Success = null;
        GreatSuccess = null;
        UltraGreatSuccess = null;
    }
    #endregion
}
