/*
 * Popup that shows one rune from a rune package and claims it. Assigning runeInfo chooses the big
 * or the normal rune display from the record type, then fills in the sprite, class, name and
 * description. OnClick_Get checks the touch lock and the current selection on
 * UIPanel_SelectPackage, runs the callback registered through OnGetItemInMailBoxCallback, and then
 * starts MailManager's rune claim coroutine with the mail index and the selected card's index.
 * ReleaseSlot and IsReleaseMode only store values and are not read in this class.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Mail/Panel_RunePackageInfo_Popup", "Anchor_Center")]
public class UIPanel_RunePackageInfo_Popup : MonoBehaviour
{
    /// <summary>
    /// OnGetItemInMailBoxCallback sets this. When it is null, Get claims without running a
    /// callback.
    /// </summary>
    private on_Callback _onGetInMailBoxCallBack;
	
	// -------------------------------------------------------------------------
	// Variables 
	// -------------------------------------------------------------------------		
	public	UILabel			Label_Name;
	public	UILabel			Label_Stat;	
	public	GameObject 		rune;
	public	GameObject 		rune_big;
	public	UITextureFromAssetBundle	sprite_Rune;
	public	UITextureFromAssetBundle	sprite_RuneBig;
	public 	UIClassIcon_Rune runeClass;
	public 	UIClassIcon_Rune runeClass_big;
	
	private	int				releaseSlot	= 0;
	private	bool			isReleaseMode	= false;	
	/// <summary>
	/// The setter refreshes the display on every assignment. Assigning null returns early and keeps
	/// the old display.
	/// </summary>
	private	RuneInfo		m_runeInfo;			public RuneInfo runeInfo { get{return m_runeInfo;} set{m_runeInfo = value; UpdateRuneInfo();} }
	public	int				ReleaseSlot		{ get{return releaseSlot;}	set{releaseSlot = value;}}	
	public	bool			IsReleaseMode	{ get{return isReleaseMode;}set{isReleaseMode = value;}}
	
	// -------------------------------------------------------------------------
	// Functions
	// -------------------------------------------------------------------------
	void Awake()
	{
		PanelRoot.Register<UIPanel_RunePackageInfo_Popup>(this);
		
		UndoRoot.StackPanel<UIPanel_RunePackageInfo_Popup>(this);
	}
	
	// ==================================================================
	void OnDestroy()
	{
	    _onGetInMailBoxCallBack = null;

		Label_Name = null;
		Label_Stat = null;
		rune = null;
		rune_big = null;
		sprite_Rune = null;
		sprite_RuneBig = null;
		runeClass = null;
		runeClass_big = null;
		m_runeInfo = null;
	}

	// ==================================================================
	void UpdateRuneInfo()
	{	
		if(m_runeInfo == null)
			return;
		
		// Gold runes use the big widget set and every other type uses the normal set. The unused
		// set is deactivated, so only one set is visible at a time.
		if(m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
		{
			// The activeSelf checks skip SetActive calls that would not change anything.
			if(rune.activeSelf)
				rune.SetActive(false);

			sprite_RuneBig.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

			// The big class icon gets the record's maximum and current class as ints. The normal
			// branch does the same for the small icon.
			runeClass_big.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass_big.RuneClass = (int)runeInfo.recordRuneInfo.Class;

			if(!rune_big.activeSelf)
				rune_big.SetActive(true);
		}
		else
		{
			if(rune_big.activeSelf)
				rune_big.SetActive(false);

			sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName ;

			runeClass.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass.RuneClass = (int)runeInfo.recordRuneInfo.Class;


			if(!rune.activeSelf)
				rune.SetActive(true);
		}		
					
		// Name and description come from the rune record in both branches, so they update the same
		// way whichever set is shown.
		Label_Name.text = m_runeInfo.recordRuneInfo.Name;	
		Label_Stat.text = m_runeInfo.recordRuneInfo.desc;
	}	
	
	// ==================================================================
	
	void OnClick_Exit()
	{ 
		PanelRoot.Hide(this); 
	}		

	// ==================================================================
	
	void OnClick_Get()
	{		
		// The tap is ignored when the touch lock can't be taken, which keeps a second tap from
		// sending another claim.
		if(UITouchBlocker.TryLock(1.5f) == false)
			return;
			
		if(null == PanelRoot.Get<UIPanel_SelectPackage>().CurrentSelect)
			return;

		// The callback runs only after the lock and selection checks have passed, and before the
		// claim coroutine starts.
		if (_onGetInMailBoxCallBack != null)
		    _onGetInMailBoxCallBack();
        

		long mail_Index = PanelRoot.Get<UIPanel_SelectPackage>().mail_Index;
		int	cardIndex = PanelRoot.Get<UIPanel_SelectPackage>().CurrentSelect.Card_Index;
	
		// The claim uses the selection panel's mail index and the 1-based index of the card chosen
		// there.
		RootScript.StartRootCoroutine( MailManager.instance.Coroutine_GetRunePackage(mail_Index, cardIndex) );		
	}

    public delegate void on_Callback();

    /// <summary>
    /// The parameter defaults to null, so calling this with no argument clears any callback
    /// registered earlier.
    /// </summary>
    public void OnGetItemInMailBoxCallback(on_Callback onGetInMailBoxCallBack = null)
    {
        _onGetInMailBoxCallBack = onGetInMailBoxCallBack;
    }
}
