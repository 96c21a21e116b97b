using UnityEngine;

/// <summary>
/// Popup of the top menu describing one active buff; Index is the buff's place among the active
/// buffs (BuffManager.GetActivateBuff). Any click closes it through OnClick_Exit.
/// </summary>
public class UIPanel_Buff_Desc : MonoBehaviour
{
	public UILabel Label_Title;
	public UILabel Label_Desc;

	int index = 0;

	public int Index
	{
		get { return index; }
		set
		{
			index = value;
			BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.GetActivateBuff(index);
			// A slot whose buff ran out shows nothing.
			if (buffInfo == null)
			{
				gameObject.SetActive(false);
				return;
			}
			Label_Title.text = buffInfo.title;
			Label_Desc.text = buffInfo.desc;
		}
	}

	void OnDestroy()
	{
		Label_Title = null;
		Label_Desc = null;
	}

	public void OnClick_Exit()
	{
		gameObject.SetActive(false);
	}
}
