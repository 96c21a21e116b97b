/*
 * Shows one stage entry of a stage list, its name and whether it is in progress or cleared,
 * redrawn each time the object is enabled.
 */
using UnityEngine;

public class UIStageInfo : MonoBehaviour 
{

	public UILabel label_StageName;			// 스테이지 Name

	public GameObject sprite_Enable;		// 진행 중인 스테이지 
	public GameObject sprite_Clear;		// 클리어한 스테이지 
	public GameObject sprite_Lock;		// 닫친 스테이지 

	public UIButton Button_Enter ;

	private StageManager.Stage m_StageInfo ;

	public StageManager.Stage StageInfo
	{
		get
		{
			return m_StageInfo;
		}
		// Setting StageInfo does not redraw; the display changes on the next OnEnable.
		set
		{
			m_StageInfo = value;
		}
	}

	#region MonoInterface

	void Awake()
	{
		GameObject DailyRoom_DropDown = GameObject.Find("Panel_StageList");
		if (null != DailyRoom_DropDown)
		{
		}
	}

	void OnEnable()
	{
		UpdateInfo();
	}

	void UpdateInfo()
	{
		// With no stage assigned, the sprites, button and label keep whatever state they already
		// had.
		if (m_StageInfo != null)
		{
			sprite_Enable.SetActive(true);
			sprite_Clear.SetActive(false);
			sprite_Lock.SetActive(false);
			
			Button_Enter.isEnabled = true;
			// A cleared stage swaps the in-progress sprite for the clear sprite; the lock sprite
			// stays hidden either way.
			if (m_StageInfo.isClear == true)
			{
				sprite_Clear.SetActive(true);
				sprite_Enable.SetActive(false);
			}
			
			label_StageName.text = m_StageInfo.stageInfo.Name;
		}
	}

	void OnDestroy()
	{
		label_StageName = null;
		sprite_Enable = null;
		sprite_Clear = null;
		sprite_Lock = null;
		Button_Enter = null;
		m_StageInfo = null;
	}

	#endregion

	#region Event
	
	void OnRelease_Button_Enter ()
	{

	}

	#endregion
}
