/*
 * Loading overlay that registers with PanelRoot, shows or hides its background according to
 * HideBG, and spins its loading sprite every frame.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_SyncLoading", "Anchor_Center")]
public class UIPanel_SyncLoading : MonoBehaviour
{
    private bool hideBG;
    public GameObject BG;
    public UISprite loadingSprite;
    // ------------------------------------------------------------------------------
    #region - Hide BG -
    public bool HideBG
    {
        set
        {
            hideBG = value;
        }
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Unity Function -
    void Awake()
    {
        base.gameObject.name = "Panel_SyncLoading";
        PanelRoot.Register<UIPanel_SyncLoading>(this);
    }
    void Start()
    {
        // HideBG is read only here, so it must be set before Start; later changes have no effect.
        if (hideBG)
        {
            BG.SetActive(false);
        }
        else
        {
            BG.SetActive(true);
        }
    }
    void Update()
    {
        // Turns 120 degrees per second using unscaled time, so the spinner keeps moving even when
        // Time.timeScale is zero.
        loadingSprite.gameObject.transform.Rotate(Vector3.forward, -120 * Time.unscaledDeltaTime);
    }

    void OnDestroy()
    {
        BG = null;
        loadingSprite = null;
    }
    #endregion
}
