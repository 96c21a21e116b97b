/*
 * Displays one reward card whose face shows gold, a hero or a rune taken from a
 * Candidate_RewardItem, and whose back shows a question mark. Assigning RewardItemInfo fills the
 * face through UpdateInfo, which turns on only the node for the reward type and then fills its
 * labels and icons. OpenCard plays a rotation tween about the Y axis, and each frame Update swaps
 * face and back at the 90-degree point of that turn. A click is passed to UIPanel_Level_Reward
 * with Index only while the card is face down and SetClick has allowed it.
 */
using UnityEngine;

class UINode_TowerRewardCard : MonoBehaviour
{
    public int Index;
    public UIButton button;
    public GameObject Item;
    public GameObject Item_QuestionMark;
	public GameObject Item_Gold;
	public UILabel label_ItemGoldAmount;
	public GameObject Item_Gem;
    public UILabel label_ItemGemAmount;
    public GameObject Item_HonorPoint;
    public UILabel label_ItemHonorPoint;
	public GameObject Item_Hero;
	public UITextureFromAssetBundle sprite_Item;
	public GameObject TypeIcon;
	public GameObject ClassIcon;
	public UILabel label_Name;
    public GameObject sprite_Select;
    public GameObject sprite_gray;

	public GameObject Item_Rune;
	public UITextureFromAssetBundle sprite_RuneItem;
	public UITextureFromAssetBundle sprite_RuneBigItem;
	public UILabel label_RuneName;
    public GameObject rune;
    public GameObject rune_big;
    public UIClassIcon_Rune runeClass;
    public UIClassIcon_Rune runeClass_big;
    /// <summary>
    /// Gate set by SetClick; it starts false, so clicks are ignored until SetClick(true) is called.
    /// </summary>
    private bool isClickAvailable;

    /// <summary>
    /// True while the card rests face up, turned back toward 0 degrees; OnClick ignores clicks in
    /// that state.
    /// </summary>
    private bool isOpen = true;
	
	Candidate_RewardItem m_rewardItemInfo;
	public Candidate_RewardItem RewardItemInfo
	{
		get		{ return m_rewardItemInfo;	}
		// Setting the reward redraws the card at once; null is stored but leaves the current
		// display as it is.
		set		{ 
			m_rewardItemInfo = value ; 
			UpdateInfo();
		}
	}
	void Start()
	{
		isOpen = true;
	}
	
	void Update()
	{
		// The tween turns between 0 and 179 degrees, so at 90 or more the face is edge-on or
		// turned away and the question mark shows instead; e.g. 45 shows the item and 120 shows
		// the question mark.
		if(gameObject.transform.localRotation.eulerAngles.y >= 90f)
		{
			Item.SetActive(false);
			Item_QuestionMark.SetActive(true);
		}
		else
		{
			Item_QuestionMark.SetActive(false);
			Item.SetActive(true);
		}
	}

	void OnDestroy()
	{
		// Drops every reference this card holds, including the hero and rune info it created.
		button = null;
		Item = null;
		Item_QuestionMark = null;
        Item_Gold = null;
        label_ItemGoldAmount = null;
        Item_Gem = null;
        label_ItemGemAmount = null;
        Item_HonorPoint = null;
        label_ItemHonorPoint = null;
		Item_Hero = null;
		sprite_Item = null;
		TypeIcon = null;
		ClassIcon = null;
		label_Name = null;
		sprite_Select = null;
        sprite_gray = null;
		Item_Rune = null;
		sprite_RuneItem = null;
		sprite_RuneBigItem = null;
		label_RuneName = null;
        rune = null;
        rune_big = null;
        runeClass = null;
        runeClass_big = null;
		m_rewardItemInfo = null;
		m_heroInfo = null;
		m_runeInfo = null;
	}

    /// <summary>
    /// 타워 보상 정보를 갱신한다.
    /// </summary>
    void UpdateInfo()
    {
        if (m_rewardItemInfo == null) {
            return;
        }

        switch(m_rewardItemInfo.type) {
            case Candidate_RewardItem.eRewardType.Gold : UpdateGoldInfo(); break;
            case Candidate_RewardItem.eRewardType.Hero : UpdateHeroInfo(); break;
            case Candidate_RewardItem.eRewardType.Rune : UpdateRuneInfo(); break;
            case Candidate_RewardItem.eRewardType.Gem: break;
            case Candidate_RewardItem.eRewardType.HonorPoint: break;
        }
    }

    /// <summary>
    /// 보상 타입만 남기고 일단 모두 deactive 시킨다.
    /// </summary>
    void activateNode(Candidate_RewardItem.eRewardType eType)
    {
        // Each node's active state comes from a comparison with eType, so exactly one of these
        // five nodes is left on when eType is one of the five types.
        Item_Rune.SetActive(eType == Candidate_RewardItem.eRewardType.Rune);
        Item_Hero.SetActive(eType == Candidate_RewardItem.eRewardType.Hero);
        Item_Gold.SetActive(eType == Candidate_RewardItem.eRewardType.Gold);
        Item_Gem.SetActive(eType == Candidate_RewardItem.eRewardType.Gem);
        Item_HonorPoint.SetActive(eType == Candidate_RewardItem.eRewardType.HonorPoint);
    }

    void UpdateGoldInfo()
    { 
        activateNode(Candidate_RewardItem.eRewardType.Gold);

        // Shows the amount, a space and the localized gold word, e.g. a value of 500 becomes "500
        // " followed by that word.
        label_ItemGoldAmount.text = m_rewardItemInfo.value.ToString() + " " + LocaleString.Find(("Level.Window.LevelRewardPanel.Gold"));
    }

	HeroInfo m_heroInfo;
	void UpdateHeroInfo()
	{
        activateNode(Candidate_RewardItem.eRewardType.Hero);

        // The reward value is used as the hero index; if no hero comes back, the name and icons
        // keep whatever they showed before.
        m_heroInfo = Player_Info.instance.CreateHero_ByIndex(m_rewardItemInfo.value, 1, 0, 0, 0, 0, 0);
		if( m_heroInfo != null )
		{
			label_Name.text						= m_heroInfo.Name;
			sprite_Item.spriteName				= m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			TypeIcon.GetComponent<UITypeIcon>().HeroType =   m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
			ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_heroInfo.recordHeroInfo, ( byte )m_heroInfo.EssenceStemp_Step);
        }
	}
	RuneInfo m_runeInfo;
	void UpdateRuneInfo()
    {
        activateNode(Candidate_RewardItem.eRewardType.Rune);

        m_runeInfo = Player_Info.instance.CreateRune(m_rewardItemInfo.value, 1);
        if (m_runeInfo != null)
        {
            label_RuneName.text = m_runeInfo.Name;

            // Gold-type runes use the large sprite and class icon, all others the small ones; only
            // one of the two layouts is left active, and SetActive is called only when the state
            // must change.
            if (m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
			{
				if(rune.activeSelf)
				{
					rune.SetActive(false);
				}
				sprite_RuneBigItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
				runeClass_big.RuneClassMax		= (int)m_runeInfo.recordRuneInfo.ClassMax;
				runeClass_big.RuneClass			= (int)m_runeInfo.recordRuneInfo.Class;

				if(!rune_big.activeSelf)
				{
					rune_big.SetActive(true);
				}
			}
			else
			{
				if(rune_big.activeSelf)
				{
					rune_big.SetActive(false);
				}

				sprite_RuneItem.spriteName				= m_runeInfo.recordRuneInfo.SpriteName;
				runeClass.RuneClassMax					= (int)m_runeInfo.recordRuneInfo.ClassMax;
				runeClass.RuneClass						= (int)m_runeInfo.recordRuneInfo.Class;

				if(!rune.activeSelf)
				{
					rune.SetActive(true);
				}
			}
		}
	}
	/******************************************
		클릭함수
	******************************************/	
	void OnClick()
	{
        // A face-up card cannot be picked.
        if (isOpen)
            return;

        if (!isClickAvailable)
            return;

        // Index identifies this card to the reward panel.
        PanelRoot.Get<UIPanel_Level_Reward>().OnClick_Card( Index );
	}

    public void OnSelect()
    {
        sprite_gray.SetActive(false);
        sprite_Select.SetActive(true);
    }

    /// <summary>
    /// Unity calls this when the component is disabled, returning the card to its gray, unselected
    /// look.
    /// </summary>
    public void OnDisable()
    {
        sprite_gray.SetActive(true);
        sprite_Select.SetActive(false);
    }

    public void OpenCard(bool i_flag)
    {
        // Opening plays the tween in reverse toward 0 degrees so the face shows; closing plays it
        // forward to 179 so the back shows and clicks are accepted.
        if (i_flag == true)
        {
            TweenRotation(false);
            isOpen = true;
        }
        else
        {
            TweenRotation(true);
            isOpen = false;
        }
    }

    public void SetClick(bool clickAvailable)
    {
        isClickAvailable = clickAvailable;
    }

    /// <param name="i_bActive">esle과 false가 반대</param>
    void TweenRotation(bool i_bActive)
    {
        TweenRotation Tn = gameObject.GetComponent<TweenRotation>();
        Tn.method = UITweener.Method.EaseInOut;
        Tn.from = new Vector3(0, 0, 0);
        // From and to are set again on every call, so the tween always spans 0 to 179 degrees and
        // the direction given to Play alone decides which way the card turns.
        Tn.to = new Vector3(0f, 179f, 0f);
       
        Tn.Play(i_bActive);
    }
}
