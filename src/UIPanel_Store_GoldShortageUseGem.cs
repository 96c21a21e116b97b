/*
 * Panel that offers to cover a gold shortage with gems, shown either with a gem price alone or
 * with a gem price plus an essence cost. Callers fill it through one of the two UpdateInfo
 * overloads. Each overload switches between the two price layouts and stores optional yes and no
 * callbacks. The accept and close handlers run the matching callback, if one was given, and then
 * hide the panel.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Store/Panel_Store_GoldShortageUseGem", "Anchor_Center")]
public class UIPanel_Store_GoldShortageUseGem : MonoBehaviour {
	public delegate void on_Callback();

	on_Callback _onYesCallBack	= null;
	on_Callback _onNoCallBack	= null;

	public GameObject		gem_obj;
	public GameObject       gemWithEssence_obj;
	public UILabel label_message;
	public UILabel Label_Price;
    public UILabel Label_AddEssence_GemPrice;
    public UILabel Label_AddEssence_EssencePrice;

    /// <summary>
    /// One icon object per essence type, indexed directly by i_essenceType; an index outside the
    /// array throws.
    /// </summary>
    public GameObject[] sprite_Essence = new GameObject[4];
 
	
	void Awake()
	{
        PanelRoot.Register<UIPanel_Store_GoldShortageUseGem>(this);
        UndoRoot.StackPanel<UIPanel_Store_GoldShortageUseGem>(this, false);
	}
	
	void OnDestroy()
	{
		_onYesCallBack		= null;
		_onNoCallBack		= null;
		gem_obj				= null;
        gemWithEssence_obj  = null;
        sprite_Essence      = null;
		label_message		= null;
		Label_Price			= null;
        Label_AddEssence_GemPrice   = null;
        Label_AddEssence_EssencePrice = null;
		
	}

	public void UpdateInfo(int i_cost , on_Callback onYesCallBack=null, on_Callback onNoCallBack=null)
	{
        gemWithEssence_obj.SetActive(false);
        gem_obj.SetActive(true);
		label_message.text			= string.Format(LocaleString.Find("Shop.GoldShortageUseGem"),i_cost);
		// "#,0" groups digits and drops decimals, e.g. 12500 shows as 12,500.
		Label_Price.text			= i_cost.ToString("#,0");
		_onYesCallBack				= onYesCallBack;
		_onNoCallBack				= onNoCallBack;
	}

    public void UpdateInfo(int i_cost, string i_essenceCost, int i_essenceType, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null)
    {
        gem_obj.SetActive(false);
        gemWithEssence_obj.SetActive(true);
        // This only switches the chosen icon on; icons switched on by an earlier call stay on.
        sprite_Essence[i_essenceType].SetActive(true);
        label_message.text = string.Format(LocaleString.Find("Shop.GoldShortageUseGem"), i_cost);
        Label_AddEssence_GemPrice.text   = i_cost.ToString("#,0");
        Label_AddEssence_EssencePrice.text = i_essenceCost;
        _onYesCallBack = onYesCallBack;
        _onNoCallBack = onNoCallBack;
    }
	void OnClick_Accept()
	{
		if(!UITouchBlocker.TryLock())
			return;

		// The callback runs before the panel hides, so it can still read or show panels while this
		// one is open.
		if(_onYesCallBack!=null)
			_onYesCallBack();

		PanelRoot.Hide(this);
	}
	void OnClick_Close()
	{
		if(!UITouchBlocker.TryLock())
			return;

		// Closing counts as "no": the no callback runs, if one was given, before hiding.
		if(_onNoCallBack!=null)
			_onNoCallBack();

		PanelRoot.Hide(this);
	}
    
}
