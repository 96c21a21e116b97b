/*
 * Shows a slide-in message for an earned material, then hides itself after a delay. ShowMessage
 * picks the icon, localized name, name colour, coloured count text and icon size for the material
 * type. It also sets the collider and the finish callback. Start begins a coroutine that waits
 * duration seconds and then hides the panel through PanelRoot, passing that callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Material_Slide", "Anchor_BottomLeft")]
public class UIPanel_Message_Material_Slide : MonoBehaviour
{
	public UILabel Label_messageTxt;
	public UILabel Label_messageNameTxt;
	public UISprite sprite_icon;
	private ShowHidePanel.onEventHandler _onFinishedCallBack;
	
	[SerializeField]
	private float duration = 1.0f;

	//=-------------------------------------------------------------------------
	protected void Awake()
	{
		PanelRoot.Register<UIPanel_Message_Material_Slide>(this);
		UndoRoot.StackPanel<UIPanel_Message_Material_Slide>(this);
	}
	//=-------------------------------------------------------------------------
	protected void Start()
	{
		StartCoroutine(Coroutine_PopupEvent());
	}
	
	protected void OnDestroy()
	{
		sprite_icon = null;
		Label_messageNameTxt = null;
		Label_messageTxt = null;
		_onFinishedCallBack = null;
	}
	//=-------------------------------------------------------------------------
	private IEnumerator Coroutine_PopupEvent()
	{
		yield return new WaitForSeconds(duration);
		PanelRoot.Hide<UIPanel_Message_Material_Slide>(null, _onFinishedCallBack);
	}

	//=-------------------------------------------------------------------------
	public void ShowMessage(Player_Info.eMaterial i_eType, int i_Count, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		// Each of the four essences and karma has its own sprite, name key, colour and icon width.
		// Any other value leaves the icon and labels as they were.
		switch (i_eType)
		{
			case Player_Info.eMaterial.eEssence_Fire:
				sprite_icon.spriteName = "essence_f";
				Label_messageNameTxt.text = LocaleString.Find("Common.FireEssence");
				Label_messageNameTxt.color = Color.red;
				// The count sits inside an NGUI colour tag, [rrggbb] then [-], so only the number
				// is coloured. For example, 5 fire essence gives "[ff0000]5[-]" followed by the
				// localized suffix.
				Label_messageTxt.text = "[ff0000]" + i_Count.ToString() + "[-]" + LocaleString.Find("Common.Extension.Msg.GetGoods");
				// All icons share a height of 48, and each sprite gets its own width, 45.6 here.
				sprite_icon.transform.localScale = new Vector3(45.6f, 48.0f, 1.0f);
				break;
			case Player_Info.eMaterial.eEssence_Ice:
				sprite_icon.spriteName = "essence_i";
				Label_messageNameTxt.text = LocaleString.Find("Common.IceEssence");
				// For ice and karma the name colour comes from Player_Info, while the count colour
				// is the hex value written in the tag.
				Label_messageNameTxt.color = Player_Info.color_blue;
				Label_messageTxt.text = "[4994FF]" + i_Count.ToString() + "[-]" + LocaleString.Find("Common.Extension.Msg.GetGoods");
				sprite_icon.transform.localScale = new Vector3(43.8f, 48.0f, 1.0f);
				break;
			case Player_Info.eMaterial.eEssence_Electric:
				sprite_icon.spriteName = "essence_e";
				Label_messageNameTxt.text = LocaleString.Find("Common.ElectricEssence");
				Label_messageNameTxt.color = Color.yellow;
				Label_messageTxt.text = "[ffff00]" + i_Count.ToString() + "[-]" + LocaleString.Find("Common.Extension.Msg.GetGoods");
				sprite_icon.transform.localScale = new Vector3(45.0f, 48.0f, 1.0f);
				break;
			case Player_Info.eMaterial.eEssence_Earth:
				sprite_icon.spriteName = "essence_n";
				Label_messageNameTxt.text = LocaleString.Find("Common.EarthEssence");
				Label_messageNameTxt.color = Color.green;
				Label_messageTxt.text = "[00ff00]" + i_Count.ToString() + "[-]" + LocaleString.Find("Common.Extension.Msg.GetGoods");
				sprite_icon.transform.localScale = new Vector3(47.4f, 48.0f, 1.0f);
				break;
			case Player_Info.eMaterial.eKarma:
				sprite_icon.spriteName = "karma";
				Label_messageNameTxt.text = LocaleString.Find("Common.Karma");
				Label_messageNameTxt.color = Player_Info.color_pupple;
				Label_messageTxt.text = "[B470FF]" + i_Count.ToString() + "[-]" + LocaleString.Find("Common.Extension.Msg.GetGoods");
				sprite_icon.transform.localScale = new Vector3(42.6f, 48.0f, 1.0f);
				break;
		}

		gameObject.SetActive(true);
		// When i_collider is false the BoxCollider is disabled, so the panel does not catch
		// touches.
		gameObject.GetComponent<BoxCollider>().enabled = i_collider;
		
		// Stored here and passed to Hide when Coroutine_PopupEvent finishes its wait.
		_onFinishedCallBack = onFinishedCallBack;
	}
}
