/*
 * Shows a hero, rune or equipment reward on a gacha card that flips over. Setting heroInfo,
 * runeInfo or EquipItemInfo stores the value and at once fills that group of widgets, showing it
 * and hiding the other two. OpenCard plays a Y-rotation tween from 0 to 179 degrees. Update shows
 * the front once the local Y angle reaches 90, and a finished forward tween spawns FxPrefab under
 * FxTrans. Refresh puts the rotation back to zero and shows the back.
 */
using UnityEngine;

public class UIItem_GachaCard : MonoBehaviour {
	public GameObject	Front;
	public GameObject	Back;
	public UILabel      label_Name;
	
	public GameObject	Item_Hero;
	public UITextureFromAssetBundle	sprite_Item;
	public GameObject	TypeIcon;
	public GameObject	ClassIcon;
	
	public GameObject Item_Rune;
	public UITextureFromAssetBundle sprite_RuneItem;
	public UITextureFromAssetBundle sprite_RuneBigItem;
	
	public GameObject rune;
	public GameObject rune_big;
	public UIClassIcon_Rune runeClass;
	public UIClassIcon_Rune runeClass_big;
	
	public GameObject Item_Equip;
	public UITextureFromAssetBundle sprite_EquipItem;
	public UITextureFromAssetBundle sprite_Grade;
	public UILabel      label_EquipItemName;
	public UILabel      label_EquipItemGrade;

	public GameObject FxTrans;
	public GameObject FxPrefab;
	
	/// <summary>
	/// Each reward setter redraws at once; setting null stores it but leaves the card's widgets as
	/// they were.
	/// </summary>
	private HeroInfo m_heroInfo = null;
	public HeroInfo heroInfo { 
		get { return m_heroInfo; }
		set 
		{
			m_heroInfo = value;
			UpdateHeroInfo();
		}
	}
	
	private RuneInfo m_runeInfo = null;
	public RuneInfo runeInfo { 
		get { return m_runeInfo; }
		set {
			m_runeInfo = value;
			UpdateRuneInfo();
		}
	}
	
	private EquipItemInfo m_EquipItemInfo = null;
	public EquipItemInfo EquipItemInfo { 
		get { return m_EquipItemInfo; }
		set { 
			m_EquipItemInfo = value;
			UpdateEquipItemInfo(); }	
	}
	
	/// <summary>
	/// Runs every frame: at Y 45 the back shows and at 120 the front. Unity reports eulerAngles as
	/// 0 to 360, so -30 reads as 330 and also shows the front.
	/// </summary>
	void Update()
	{
        if (gameObject.transform.localRotation.eulerAngles.y >= 90.0f)
        {
			Back.SetActive(false);
			Front.SetActive(true);
		}
		else
		{
			Front.SetActive(false);
			Back.SetActive(true);
		}
	}
	
	void OnDestroy()
	{
		Front = null;
		Back = null;
		label_Name = null;
		Item_Hero = null;
		sprite_Item = null;
		TypeIcon = null;
		ClassIcon = null;
		Item_Rune = null;
		sprite_RuneItem = null;
		sprite_RuneBigItem = null;
		rune = null;
		rune_big = null;
		runeClass = null;
		runeClass_big = null;
		Item_Equip = null;
		sprite_EquipItem = null;
		sprite_Grade = null;
		label_EquipItemName = null;
		label_EquipItemGrade = null;
		FxTrans = null;
		FxPrefab = null;
		m_heroInfo = null;
		m_runeInfo = null;
		m_EquipItemInfo = null;
	}
	
	void UpdateHeroInfo()
	{
		if(m_heroInfo != null)
		{
			Item_Rune.SetActive(false);
			Item_Hero.SetActive(true);
			Item_Equip.SetActive(false);
			
			label_Name.text = m_heroInfo.Name;
			sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
			// The class icon is set from the hero's record with 0 as the second argument.
			ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_heroInfo.recordHeroInfo, 0);
		}
	}
	
	void UpdateRuneInfo()
	{		
		if(m_runeInfo != null)
		{	
			Item_Hero.SetActive(false);
			Item_Rune.SetActive(true);
			Item_Equip.SetActive(false);
			
			label_Name.text = m_runeInfo.Name;

            // Gold runes use the large sprite and class widgets and other runes use the small
            // ones, with only the set in use active. The activeSelf checks skip SetActive calls
            // that would change nothing.
            if (m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
            {
                if (rune.activeSelf)
                    rune.SetActive(false);

                sprite_RuneBigItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

                runeClass_big.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
                runeClass_big.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;

                if (!rune_big.activeSelf)
                    rune_big.SetActive(true);
            }
            else
            {
                if (rune_big.activeSelf)
                    rune_big.SetActive(false);

                sprite_RuneItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

                runeClass.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
                runeClass.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;

                if (!rune.activeSelf)
                    rune.SetActive(true);
            }
		}
	}
	
	void UpdateEquipItemInfo()
	{		
		if(m_EquipItemInfo != null)
		{
			// Equipment shows its name and grade in its own labels, so the shared name label is
			// hidden here.
			label_Name.gameObject.SetActive(false);
			Item_Hero.SetActive(false);
			Item_Rune.SetActive(false);
			Item_Equip.SetActive(true);
			
			sprite_EquipItem.spriteName = m_EquipItemInfo.recordEquipItemInfo.SpriteName;
			sprite_Grade.spriteName = m_EquipItemInfo.GradeSpriteName;
			
			label_EquipItemName.text = m_EquipItemInfo.Name;
			label_EquipItemGrade.text = m_EquipItemInfo.Grade;
		}
	}
	
	/// <summary>
	/// true plays the tween forward with a sound and a finishing effect; false plays it backwards
	/// silently with no callback.
	/// </summary>
	public void OpenCard(bool i_flag)
	{
		if(i_flag)
		{
			TweenRotation(true);
		}
		else
		{
			TweenRotation(false);
		}
	}
	
	void TweenRotation(bool i_bActive)
	{
		if(i_bActive)
		{
			AudioManager.instance.PlayOneShot(AudioManager.eType.SFX, "enchant_success_normal", true);
		}
		
		TweenRotation tween1 = gameObject.GetComponent<TweenRotation>();
		// Reset runs before from and to are set, and the end angle of 179 is past the 90-degree
		// point where Update shows the front.
		tween1.Reset();	
		tween1.method = UITweener.Method.EaseInOut;
		tween1.from = new Vector3(0, 0, 0);
		tween1.to = new Vector3(0, 179, 0);
		tween1.Play(i_bActive);
		
		
		if(i_bActive == true)
		{	
			// onFinished is replaced rather than added, so only the latest forward play spawns an
			// effect.
			tween1.onFinished = OnFinished;
		}
		else
		{	
			tween1.onFinished = null;
		}
	}
	
	void OnFinished(UITweener tween)
	{
		// The effect spawns at FxTrans's position and is parented to it, so it moves with the
		// card.
		GameObject fxObj = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		fxObj.transform.parent = FxTrans.transform;
	}
	
	public void Refresh()
	{
		// Prepares the card for another reveal; Update keeps showing the back while the angle
		// stays below 90.
		gameObject.transform.localRotation = Quaternion.identity;
		Front.SetActive(false);
		Back.SetActive(true);
	}
}
