/*
 * Shows a level-loading panel with a tip label and a write-only progress bar. While this panel
 * exists, it also keeps the shared UIPanel_Loading panel shown, placed 10 units further along z
 * than itself.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Level/LevelLodingPanel", "Anchor_Center")]
public class UIPanel_Level_Loding : MonoBehaviour
{
    public UILabel tipLabel = null;
    public UISlider lodingProgressBar = null;

    public float loadingValue
    {
        set { lodingProgressBar.sliderValue = value; }
    }

    private void Awake()
    {
        PanelRoot.Register<UIPanel_Level_Loding>(this);

        UIPanel_Loading loadingPanel = PanelRoot.Show<UIPanel_Loading>();
        Vector3 vPosition = loadingPanel.transform.localPosition;
        vPosition.z = transform.localPosition.z + 10f;
        loadingPanel.transform.localPosition = vPosition;
        loadingPanel.Show();
    }

    private void OnDestroy()
    {
        // Hides the loading panel that Awake showed.
        PanelRoot.Hide<UIPanel_Loading>();
        tipLabel = null;
        lodingProgressBar = null;
    }
}
