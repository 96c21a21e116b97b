/*
 * Collects marketing consent and night-time consent through two pairs of on/off checkboxes and
 * saves the choice. Each checkbox handler ignores unchecks, may show a confirm message, and
 * usually calls OnActivateCheck. OnClickOK turns the choice into push and SMS alarm flag values,
 * marks consent as answered, and tells the Patcher object to record it before hiding.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Patch/Panel_AgreeMarketing", "Anchor_Center")]
public class UIPanel_AgreeMarketing : MonoBehaviour
{	
	public UICheckbox CheckBox_AgreeOn;      //
	public UICheckbox CheckBox_AgreeOff;     //
	public UICheckbox CheckBox_Night_AgreeOn;      //
	public UICheckbox CheckBox_Night_AgreeOff;     //
	public UIButton Button_OK; //
	public UILabel Label_Title;  //
	public UILabel Label_Desc;  //
	public UILabel Label_Night;  //
	
	void Awake ()
	{
		PanelRoot.Register<UIPanel_AgreeMarketing>(this);
	}
	
	void Start ()
	{
		// OK stays disabled until OnActivateCheck finds one box checked in each pair.
		this.Button_OK.isEnabled = false;
		
		this.Label_Title.text = LocaleString.Find("System.Patch.AgreeMarketing.title");
		this.Label_Desc.text = LocaleString.Find("System.Patch.AgreeMarketing.agree");
		this.Label_Night.text = LocaleString.Find("System.Patch.AgreeMarketing.nightagree");
	}
	
	void OnDestroy()
	{
		CheckBox_AgreeOn = null;
		CheckBox_AgreeOff = null;
		CheckBox_Night_AgreeOn = null;     
		CheckBox_Night_AgreeOff = null;   
		Button_OK = null;
		
		Label_Title = null;
		Label_Desc = null;
		Label_Night = null;
		
	}
	
	void OnClick_Agree (bool i_isCheck)
	{
		// Handlers fire on uncheck too, so false is ignored and only the newly checked box acts.
		if( false == i_isCheck ) return;
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
			LocaleString.Find("System.Patch.AgreeMarketing.ConfirmAgree"),null);
		this.OnActivateCheck();
	}

	void OnClick_Degree (bool i_isCheck)
	{
		if( false == i_isCheck ) return;
		
		// Declining marketing pushes night consent to off.
		if(this.CheckBox_Night_AgreeOn.isChecked)
		{
			this.CheckBox_Night_AgreeOff.isChecked = true;
		}
		
		// Together with the step above, night-off ends up checked in every state, so declining
		// always leaves a night answer and OK can enable.
		if( false == this.CheckBox_Night_AgreeOn.isChecked || false == this.CheckBox_Night_AgreeOff.isChecked)
		{
			this.CheckBox_Night_AgreeOff.isChecked = true;
		}

		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
			LocaleString.Find("System.Patch.AgreeMarketing.ConfirmDegree"),null);
		this.OnActivateCheck();
	}	
	
	void OnClick_NightAgree (bool i_isCheck)
	{
		if( false == i_isCheck ) return;
		// With marketing declined, choosing night-on sets night-off checked again and shows no
		// message; with marketing not declined, a confirm message is shown.
		if(this.CheckBox_AgreeOff.isChecked)
		{
			if(this.CheckBox_Night_AgreeOn.isChecked)
			{
				this.CheckBox_Night_AgreeOff.isChecked = true;
			}
		}
		else
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
				LocaleString.Find("System.Patch.AgreeMarketing.ConfirmNightOn"),null);
		}
		
		this.OnActivateCheck();
	}

	void OnClick_NightDegree (bool i_isCheck)
	{
		if( false == i_isCheck ) return;
		
		
		// With marketing declined, night-off returns early, showing no message and skipping
		// OnActivateCheck.
		if(this.CheckBox_AgreeOff.isChecked)
		{
			return;
		}
		
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
			LocaleString.Find("System.Patch.AgreeMarketing.ConfirmNightOff"),null);
		this.OnActivateCheck();
	}
	
	public void OnClickOK()
	{
		// Flag values: 3 when marketing and night are both agreed, 2 for marketing only, 0
		// whenever marketing is not agreed, whatever the night boxes say.
		if(this.CheckBox_AgreeOn.isChecked)
		{
			if(this.CheckBox_Night_AgreeOn.isChecked)
			{
				GameOption.PushAlarmFlags = 3;
				GameOption.SmsAlarmFlags = 3;
			}
			else
			{
				GameOption.PushAlarmFlags = 2;
				GameOption.SmsAlarmFlags = 2;
			}
		}
		else
		{
			GameOption.PushAlarmFlags = 0;
			GameOption.SmsAlarmFlags = 0;		
		}
		
		GameOption.agreeMarketing = true;
		// GameObject.Find needs a live object named Patcher carrying a Patcher component, or this
		// line throws.
		GameObject.Find("Patcher").GetComponent<Patcher>().SetAgreeMarketing();
		PanelRoot.Hide(this);
	}
	
	
	void OnActivateCheck()
	{
		// Both pairs must have a checked box; any missing answer falls through to disabling OK.
		if( true == (this.CheckBox_AgreeOff.isChecked || this.CheckBox_AgreeOn.isChecked))
		{
			if( true == (this.CheckBox_Night_AgreeOff.isChecked || this.CheckBox_Night_AgreeOn.isChecked))
			{
				this.Button_OK.isEnabled = true;
				return;
			}
		}
		
		this.Button_OK.isEnabled = false;
	}
}
