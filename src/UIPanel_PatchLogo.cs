/*
 * Plays an optional sound with the configured volume and pitch once the logo panel has finished
 * showing; with no clip assigned it stays silent.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Patch/Panel_PatchLogo", RootScript.Anchor_Center)]
class UIPanel_PatchLogo : MonoBehaviour
{
    public AudioClip audioClip;
    public float volume = 1.0f;
    public float pitch = 1.0f;    

    void Awake()
    {
        PanelRoot.Register<UIPanel_PatchLogo>(this);

        GetComponent<ShowHidePanel>().onShowFinished = startPatchLogo;
    }


    void OnDestroy()
    {
        audioClip = null;
    }


    void startPatchLogo()
    {
        if (null != audioClip)
            NGUITools.PlaySound(audioClip, volume, pitch);
    }
}
