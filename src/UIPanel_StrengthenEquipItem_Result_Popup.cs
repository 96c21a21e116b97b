/*
 * Shows the result popup after an equipment strengthening attempt. ShowStrengthenEquipItem fills
 * the item icons and description labels. It then starts a success or fail coroutine that fades the
 * item panel in, plays an effect and a sound, and fades in the matching result panel. The public
 * eventEnd flag is false while that sequence runs. It turns true when the sequence finishes, or at
 * once when the call is refused for a null item or icon. Awake registers the panel with PanelRoot
 * and stacks a close command on UndoRoot, so an undo step hides it.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefabAttribute("Prefabs/UI/EquipItemSetting/Panel_StrengthenEquipItem_Result_Popup", "Anchor_Center")]
public class UIPanel_StrengthenEquipItem_Result_Popup : MonoBehaviour
{
    public string sound_SuccessEvent;
    public string sound_FailEvent;
    public string sound_Success;
    public string sound_Fail;

    public GameObject FxTrans;
    public GameObject Success_FxPrefab;
    public GameObject Fail_FxPrefab;

    public UIPanel panel_equip;
    public UIItem_EquipItem item_EquipItem;
    public UIItem_EquipItem Item_EquipItem_after;

	public UIPanel panel_Success;
	public UIPanel panel_Fail;
	
	public UILabel label_preDesc;
	public UILabel label_preAbilityDesc;
	public UILabel label_curDesc;
	public UILabel label_curAbilityDesc;
	public UILabel label_arrow;

    /// <summary>
    /// Readable from outside to learn when the popup is done. ShowStrengthenEquipItem clears it
    /// when a sequence starts, and each coroutine sets it back to true only after its final fade.
    /// </summary>
    public bool eventEnd = false;

    // ------------------------------------------------------------------------------
    #region - Unity Function -
    void Awake()
    {
		PanelRoot.Register<UIPanel_StrengthenEquipItem_Result_Popup>(this);
		// An undo step runs OnClick_Button_Close, which hides this popup.
		UndoRoot.StackCommand(this, delegate()
		{
		    OnClick_Button_Close();
		}, false);
	  }

    void OnDestroy()
    {
        FxTrans = null;
        Success_FxPrefab = null;
        Fail_FxPrefab = null;

		panel_equip = null;
		item_EquipItem = null;
		Item_EquipItem_after = null;
		panel_Success = null;
		panel_Fail = null;
		label_preDesc = null;
		label_preAbilityDesc = null;
		label_curDesc = null;
		label_curAbilityDesc = null;
		label_arrow = null;
	}
	#endregion
	// ------------------------------------------------------------------------------
	#region - Push Button -
	// 창닫기.
	void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
	#endregion	
	// ------------------------------------------------------------------------------
	#region - Show & Hide & Update EquimentList -
	// 강화보고 정보 확인후에 강화결과 팝업 그리기.
	public void ShowStrengthenEquipItem( EquipItemInfo i_equipItem, bool i_bSuccess,
										string i_preDesc ="", string i_preAbilityDesc ="", string i_curDesc ="", string i_curAbilityDesc ="", string i_allow = "")
	{
		// With no item to show or no icon to show it in, the popup hides itself and marks the
		// event as ended, so anything waiting on eventEnd still sees it finish.
		if (i_equipItem == null || null == item_EquipItem)
		{
            eventEnd = true;
			PanelRoot.Hide(this);
			return;
		}
        eventEnd = false;

        item_EquipItem.equipItemInfo = i_equipItem;
		item_EquipItem.ViewOnly = true;
		if (i_bSuccess)
		{
			// On success the before icon shows one level below the current enchant level, clamped
			// at zero. For example, enchant_lv 5 shows 4 before and 5 after, and enchant_lv 0
			// shows 0 on both.
			int enchant_lv = (int)(item_EquipItem.equipItemInfo.enchant_lv) - 1;
			if (0 > enchant_lv)
				enchant_lv = 0;

            label_preDesc.text = i_preDesc;
			label_preAbilityDesc.text = i_preAbilityDesc;
			label_curDesc.text = i_curDesc;
			label_curAbilityDesc.text = i_curAbilityDesc;
			label_arrow.text = i_allow;

			item_EquipItem.ViewOnly_enchant_lv = enchant_lv;
			item_EquipItem.UpdateInfo();

            Item_EquipItem_after.equipItemInfo = i_equipItem;
			Item_EquipItem_after.ViewOnly = true;
			// The after icon shares the same item info but is drawn at the item's current enchant
			// level.
			Item_EquipItem_after.ViewOnly_enchant_lv = (int)(item_EquipItem.equipItemInfo.enchant_lv);
			Item_EquipItem_after.UpdateInfo();

			StartCoroutine(Coroutine_Strengthen_SuccessEvent());
		}
		else
		{
			// On failure only the single icon is redrawn, at the current enchant level; the
			// description labels are not written.
			item_EquipItem.ViewOnly_enchant_lv = (int)(item_EquipItem.equipItemInfo.enchant_lv);
			item_EquipItem.UpdateInfo();
			StartCoroutine(Coroutine_Strengthen_FailEvent());
		}

	}

	// 강화 성공시 연출.
	System.Collections.IEnumerator Coroutine_Strengthen_SuccessEvent()
	{
		// Steps panel_equip's alpha through the values Loops.LinearFactor yields, one value per
		// end of frame.
		foreach (float factor in Loops.LinearFactor(0.5f, 1f))
		{
			panel_equip.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForSeconds(0.5f);
		Success_FxPrefab.SetActive(true);
		AudioManager.instance.PlayOneShot(2, sound_SuccessEvent);
		// The effect plays for 1.7 seconds. Then the item panel is hidden and the white fade on
		// SceneState_SelectChar runs to completion before the success sound and panel appear.
		yield return new WaitForSeconds(1.7f);
		panel_equip.gameObject.SetActive(false);
		yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_WhiteFadeInOut());
		AudioManager.instance.PlayOneShot(2, sound_Success);

		panel_Success.gameObject.SetActive(true);
		foreach (float factor in Loops.LinearFactor(0.3f, 1f))
		{
			panel_Success.alpha = factor;
			yield return new WaitForEndOfFrame();
		}
        // Set only after the success panel's fade-in loop has ended.
        eventEnd = true;
    }
	// 강화 실패시 연출.
	System.Collections.IEnumerator Coroutine_Strengthen_FailEvent()
	{
		foreach (float factor in Loops.LinearFactor(0.5f, 1f))
		{
			panel_equip.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForSeconds(0.5f);
		// Unlike the success path, the item panel stays visible and no white fade runs; the fail
		// panel appears right after the 1.7-second wait.
		Fail_FxPrefab.SetActive(true);
		AudioManager.instance.PlayOneShot(2, sound_FailEvent);
		yield return new WaitForSeconds(1.7f);

		panel_Fail.gameObject.SetActive(true);
		AudioManager.instance.PlayOneShot(2, sound_Fail);
		foreach (float factor in Loops.LinearFactor(0.3f, 1f))
		{
			panel_Fail.alpha = factor;
			yield return new WaitForEndOfFrame();
		}
        eventEnd = true;
    }
    #endregion
}
