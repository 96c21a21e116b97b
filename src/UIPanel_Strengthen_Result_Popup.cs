/*
 * Shows a hero's stats before and after strengthening, with a render-target view of the hero and a
 * random comment bubble. The caller fills the beforeInfo_ fields first and then sets heroInfo. Its
 * setter calls UpdateHeroInfo, which writes both stat columns, swaps the render-target avatar and
 * starts the comment fade-out. Setting heroInfo before the before values would show stale numbers.
 * Start turns on the preview lights and spawns the effect prefab under FxTrans. Closing, from the
 * button or from undo, turns the lights off and destroys the avatar. It then hides this panel and
 * any open UIPanel_StrengthenEvent, fires the CloseStrengthenResult event and finally calls
 * OnClickCallBack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefabAttribute("Prefabs/UI/TeamSetting/Panel_Strengthen_Result_Popup", "Anchor_Center")]
public class UIPanel_Strengthen_Result_Popup : MonoBehaviour
{
    public UILabel label_LvnName;
    public UILabel label_HeroViewStrengthen_;
    public UILabel label_Success;

    /// <summary>
    /// UpdateHeroInfo copies these stats into the Before labels; the after column reads heroInfo
    /// itself, so these must be assigned before heroInfo is set.
    /// </summary>
    public int beforeInfo_Strengthen;
    public int beforeInfo_Hp;
    public int beforeInfo_Strength;
    public int beforeInfo_Defense;
    public int beforeInfo_MagicStrength;
    public int beforeInfo_MagicDefense;

    public UILabel label_Before_Strengthen_Value;
    public UILabel label_Before_Hp_Value;
    public UILabel label_Before_Strength_Value;
    public UILabel label_Before_Defense_Value;
    public UILabel label_Before_MagicStrength_Value;
    public UILabel label_Before_MagicDefense_Value;

    public UILabel label_Strengthen_Value;
    public UILabel label_Hp_Value;
    public UILabel label_Strength_Value;
    public UILabel label_Defense_Value;
    public UILabel label_MagicStrength_Value;
    public UILabel label_MagicDefense_Value;

    public UIClassIcon classIcon;

    public GameObject FxTrans;
    public GameObject FxPrefab;

    public GameObject targetTexture;

    public UIPanel panel_comment;
    public UISprite sprite_comment;
    public UILabel label_comment;

    public GameObject UIFx;

    // 창이 닫힐때 호출되는 CallBack. 주로 강화리스트를 갱신하기 위함.
    public System.Action OnClickCallBack;

    // ------------------------------------------------------------------------------
    #region - property -
    HeroInfo m_heroInfo;
    public HeroInfo heroInfo
    {
        get
        {
            return m_heroInfo;
        }
        set
        {
            // Assigning null stores null but redraws nothing, because UpdateHeroInfo returns
            // early.
            m_heroInfo = value;
            UpdateHeroInfo();
        }
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Unity Function -
    void Awake()
    {
        PanelRoot.Register<UIPanel_Strengthen_Result_Popup>(this);
        UndoRoot.StackCommand(this, delegate()
        {
            OnClick_Button_Close();
        }, false);
    }
    void Start()
    {
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);

        UIFx.SetActive(true);

        // The spawned effect is parented to FxTrans so it follows that transform; this panel keeps
        // no reference to the instance.
        GameObject obj = (GameObject)Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity);
        obj.transform.parent = FxTrans.transform;
    }

    void OnDestroy()
    {
        label_LvnName = null;
        label_HeroViewStrengthen_ = null;
        label_Success = null;

        label_Before_Strengthen_Value = null;
        label_Before_Hp_Value = null;
        label_Before_Strength_Value = null;
        label_Before_Defense_Value = null;
        label_Before_MagicStrength_Value = null;
        label_Before_MagicDefense_Value = null;

        label_Strengthen_Value = null;
        label_Hp_Value = null;
        label_Strength_Value = null;
        label_Defense_Value = null;
        label_MagicStrength_Value = null;
        label_MagicDefense_Value = null;

        classIcon = null;

        FxTrans = null;
        FxPrefab = null;

        targetTexture = null;

        panel_comment = null;
        sprite_comment = null;
        label_comment = null;

        UIFx = null;

        OnClickCallBack = null;

        m_heroInfo = null;
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - HeroInfo -
    void UpdateHeroInfo()
    {
        if (m_heroInfo == null)
            return;


        // update comment
        UpdateComment();

        SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
        targetTexture.SetActive(true);

        classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
        // The level is wrapped in NGUI color tags, so only the "Lv.12" part of, for example,
        // "[ffff00]Lv.12[-] Name" shows yellow.
        label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;

        label_Before_Strengthen_Value.text = "+" + beforeInfo_Strengthen;
        label_Before_Hp_Value.text = beforeInfo_Hp.ToString();
        label_Before_Strength_Value.text = beforeInfo_Strength.ToString();
        label_Before_Defense_Value.text = beforeInfo_Defense.ToString();
        label_Before_MagicStrength_Value.text = beforeInfo_MagicStrength.ToString();
        label_Before_MagicDefense_Value.text = beforeInfo_MagicDefense.ToString();

        // The hero view label and the after column both show the current enchant level with a plus
        // sign, for example "+3".
        label_HeroViewStrengthen_.text = "+" + m_heroInfo.enchant_lv;
        label_Strengthen_Value.text = "+" + m_heroInfo.enchant_lv;
        label_Hp_Value.text = m_heroInfo.HpMax.ToString();
        label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
        label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
        label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
        label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();
        StartCoroutine(Coroutine_CommentFadeOut());
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Conment -
    void UpdateComment()
    {
        string strKey = "Lobby.MixMsg." + Random.Range(1, 8).ToString(); // 1 ~ 7

        label_comment.text = LocaleString.Find(strKey);

        // The bubble width is 32 units of padding plus the label's relative width scaled by font
        // size. For example, relativeSize.x 5 with font size 20 gives 132.
        float totalWidth = 32.0f + label_comment.relativeSize.x * label_comment.font.size;

        sprite_comment.transform.localScale = new Vector3(totalWidth, sprite_comment.transform.localScale.y, sprite_comment.transform.localScale.z);

        panel_comment.gameObject.SetActive(true);
    }

    public IEnumerator Coroutine_CommentFadeOut()
    {
        // The comment stays fully visible for two seconds. Its alpha is then set to 1 minus each
        // SinFactor value, stepping on fixed updates, and the comment panel is deactivated at the
        // end.
        yield return new WaitForSeconds(2.0f);
        panel_comment.alpha = 1.0f;
        foreach (float factor in FixedLoops.SinFactor(0.5f, 1f))
        {
            panel_comment.alpha = 1.0f - factor;
            yield return new WaitForFixedUpdate();
        }
        panel_comment.gameObject.SetActive(false);
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Push Button -
    // 창닫기.
    void OnClick_Button_Close()
    {
        // Undoes what Start and UpdateHeroInfo set up: preview lights off, render-target avatar
        // destroyed, target texture hidden.
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
        SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
        targetTexture.SetActive(false);


        PanelRoot.Hide(this);

        // 강화 이벤트 창 강제로 닫기.
        if (PanelRoot.Contains<UIPanel_StrengthenEvent>())
        {
            PanelRoot.Hide<UIPanel_StrengthenEvent>();
        }

        panel_comment.alpha = 0.0f;
        // The close is reported to EventManager under CloseStrengthenResult before the caller's
        // callback runs.
        GameKernel.Document.GetClass<EventManager>().TryExecute("CloseStrengthenResult", false);

        if (OnClickCallBack != null)
            OnClickCallBack();
    }
    #endregion
}
