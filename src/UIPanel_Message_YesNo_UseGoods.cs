/*
 * Accept/Cancel dialog that charges one of twelve currencies. Each Type value has its own
 * GameObject and price UILabel, and ShowMessage writes the price into the label for the given type
 * and activates that object. Clicks, captions and TryLock gating follow the other confirmation
 * panels, with Button_Accept and Button_Close as the buttons and Common.Accept and Common.Cancel
 * as the default captions.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_YesNo_UseGoods", "Anchor_Center")]
public class UIPanel_Message_YesNo_UseGoods : MonoBehaviour
{
	public delegate void on_Callback();

	/// <summary>
	/// Values are implicit, starting at eGold = 0, which is also ShowMessage's default i_type;
	/// ShowMessage has one case per member, so a new member needs its own GameObject, label and
	/// case.
	/// </summary>
	public enum Type
	{
		eGold,
		eHonor,
		eFriendsPT,
		eEventStone,
		eSoulStone,
        eRandomEvolutionTicket,
        eCrushStamp,
		eGuildPoint,
		eMileage,
		karama,
		eDimensionStone,
		eStamina,
	}
	public UILabel Label_messageTxt;

	/// <summary>
	/// Each currency has one GameObject and one price label; the switch pairs Type.eCrushStamp with
	/// HeroCrushStamp and Type.karama with Karma.
	/// </summary>
	public GameObject Gold;
	public UILabel Label_Price_Gold;

	public GameObject Honor;
	public UILabel Label_Price_Honor;

	public GameObject FriendsPT;
	public UILabel Label_Price_FriendsPT;

	public GameObject EventStone;
	public UILabel Label_Price_EventStone;

    public GameObject RandomEvolutionTicket;
    public UILabel Label_Price_RandomEvolutionTicket;

    public GameObject HeroCrushStamp;
    public UILabel Label_Price_CrushStamp;
	
	public GameObject GuildPoint;
	public UILabel Label_Price_GuildPoint;

	public GameObject Mileage;
	public UILabel Label_Price_Mileage;

	public GameObject Karma;
	public UILabel Label_Price_Karma;

	public GameObject SoulStone;
	public UILabel Label_Price_SoulStone;

	public GameObject DimensionStone;
	public UILabel Label_Price_DimensionStone;

	public GameObject Stamina;
	public UILabel Label_Price_Stamina;
	
	private on_Callback			_onYesCallBack;
	private on_Callback			_onNoCallBack;
	
	private void Awake()
	{
		// Registers with PanelRoot and stacks the panel on UndoRoot, as the other confirmation
		// dialogs do.
		PanelRoot.Register<UIPanel_Message_YesNo_UseGoods>(this, null);
		UndoRoot.StackPanel<UIPanel_Message_YesNo_UseGoods>(this, false);
	}
	
	private void OnDestroy()
	{
		Label_messageTxt = null;
		
		Gold = null;
		Label_Price_Gold = null;
		
		Honor = null;
		Label_Price_Honor = null;
		
		FriendsPT = null;
		Label_Price_FriendsPT = null;

		EventStone = null;
		Label_Price_EventStone = null;

        RandomEvolutionTicket = null;

        HeroCrushStamp = null;
        Label_Price_CrushStamp = null;
		
		GuildPoint = null;
		Label_Price_GuildPoint = null;

		Mileage = null;
		Label_Price_Mileage = null;

		Karma = null;
		SoulStone = null;
        Label_Price_SoulStone = null;
		Label_Price_Karma = null;

		DimensionStone = null;
		Label_Price_DimensionStone = null;

		Stamina = null;
		Label_Price_Stamina = null;

		_onYesCallBack = null;
		_onNoCallBack = null;
	}
	
	private void OnClick_Accept()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		
		// Runs the accept callback, if any, before hiding; a click that fails to take the 0.4 s
		// lock returns above without doing either.
		if(_onYesCallBack != null) _onYesCallBack();
		PanelRoot.Hide(this);
	}

	private void OnClick_Close()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		
		if(_onNoCallBack != null) _onNoCallBack();
		PanelRoot.Hide(this);
	}
	
	private void setButtonText(string i_strYes, string i_strNo)
	{
		// Caption targets are the Label children of Button_Accept and Button_Close; missing
		// transforms are skipped.
		Transform yesBtn = base.gameObject.transform.FindChild("Button_Accept");
		Transform noBtn = base.gameObject.transform.FindChild("Button_Close");
		Transform label;
		
		if(yesBtn)
		{
			label = yesBtn.transform.FindChild("Label");
			if(label)
				label.GetComponent<UILabel>().text = i_strYes;
		}
		
		if(noBtn)
		{
			label = noBtn.transform.FindChild("Label");
			if(label)
				label.GetComponent<UILabel>().text = i_strNo;
		}
	}
	
	public void ShowMessage(string i_Msg, int i_price = 0, Type i_type = Type.eGold, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes="", string i_strNo="")
	{
        Label_messageTxt.text = i_Msg;

		// Only the group for i_type is switched on here; a value outside the enum matches no case,
		// so only the message text is set.
		switch(i_type)
		{
		case Type.eGold:
			// "#,0" inserts group separators and keeps at least one digit: 1234567 becomes
			// "1,234,567" under a culture that uses commas, and 0 becomes "0".
			Label_Price_Gold.text = i_price.ToString("#,0");
			Gold.SetActive(true);
			break;
		case Type.eHonor:
			Label_Price_Honor.text = i_price.ToString("#,0");
			Honor.SetActive(true);
			break;
		case Type.eFriendsPT:
			Label_Price_FriendsPT.text = i_price.ToString("#,0");
			FriendsPT.SetActive(true);
			break;
		case Type.eEventStone:
			Label_Price_EventStone.text = i_price.ToString("#,0");
			EventStone.SetActive(true);
			break;
        case Type.eRandomEvolutionTicket:
            RandomEvolutionTicket.SetActive(true);
            Label_Price_RandomEvolutionTicket.text = i_price.ToString("#,0");
            break;
        case Type.eCrushStamp:
            Label_Price_CrushStamp.text = i_price.ToString("#,0");
            HeroCrushStamp.SetActive(true);
            break;
		case Type.eGuildPoint:
			// Guild points alone are wrapped in an NGUI colour tag, and "[-]" ends the colour, so
			// 2500 is shown as "2,500" in that colour.
			Label_Price_GuildPoint.text = "[FE9B00]" + i_price.ToString("#,0") + "[-]";
			GuildPoint.SetActive(true);
			break;
		case Type.eMileage:
			Label_Price_Mileage.text = i_price.ToString("#,0");
			Mileage.SetActive(true);
			break;
		case Type.karama:
			Label_Price_Karma.text = i_price.ToString("#,0");
			Karma.SetActive(true);
			break;
		case Type.eSoulStone:
			Label_Price_SoulStone.text = i_price.ToString("#,0");
			SoulStone.SetActive(true);
			break;
		case Type.eDimensionStone:
			Label_Price_DimensionStone.text = i_price.ToString("#,0");
			DimensionStone.SetActive(true);
			break;
		case Type.eStamina:
			Label_Price_Stamina.text = i_price.ToString("#,0");
			Stamina.SetActive(true);
			break;
	    }
		
		_onYesCallBack = onYesCallBack;
		_onNoCallBack = onNoCallBack;
		
		string strYes = i_strYes;
		// Empty captions fall back to the localized accept and cancel strings.
		if(string.IsNullOrEmpty(strYes))
		{
			strYes = LocaleString.Find("Common.Accept");
		}
		string strNo = i_strNo;
		if(string.IsNullOrEmpty(strNo))
		{
			strNo = LocaleString.Find("Common.Cancel");
		}
		setButtonText(strYes, strNo);
	}
	
	/// <summary>
	/// Resolves the message key through LocaleString.Find and forwards every other argument
	/// unchanged.
	/// </summary>
	public void ShowLocaleString(string i_stringKey,  int i_price = 0, Type i_type = Type.eGold, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes="", string i_strNo="")
	{
		ShowMessage(LocaleString.Find(i_stringKey), i_price, i_type, onYesCallBack, onNoCallBack, i_strYes, i_strNo);
	}
}
