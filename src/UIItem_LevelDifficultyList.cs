/*
 * A list entry for one difficulty on a level-difficulty panel. setItemInfo stores the owning panel
 * object, a message name and the difficulty. UpdateItemInfo fills the two labels using the owner's
 * UIPanel_LevelDifficulty component, then syncs the selection and lock sprites. OnClick reports
 * the difficulty back to the owner through SendMessage. SetRecord attaches a level-group record,
 * and Initialize uses it to decide whether the gem-unlock button shows. Open_UseGem confirms the
 * gem spend in a yes/no popup and then starts the panel's unlock coroutine, so target and Record
 * must both be set first.
 */
using System;
using UnityEngine;

public class UIItem_LevelDifficultyList : MonoBehaviour
{
	/// <summary>
	/// Set only through SetRecord. Initialize and Open_UseGem read it without a null check.
	/// </summary>
	public Record_SelectLevelGroup Record
	{
		get;
		private set;
	}

	/// <summary>
	/// Shown by sprite_Select. SetSelect applies it at once and UpdateItemInfo applies it again.
	/// </summary>
	private bool isSelect = false;

	/// <summary>
	/// OnClick sends functionName to this object. UpdateItemInfo and the gem flow also require it
	/// to carry a UIPanel_LevelDifficulty.
	/// </summary>
	public GameObject target = null;
	public string functionName = null;

    public GameObject button_Gem = null;
    public UILabel label_Gem = null;

    public UISprite sprite_Select = null;
    public UISprite sprite_SelectDisable = null;

    public UILabel label_Difficulty_Top = null;
    public UILabel label_Difficulty_Bottom = null;

    /// <summary>
    /// Starts true, so UpdateItemInfo shows the item as locked until OpenDifficulty clears the
    /// flag. Nothing here sets it back to true.
    /// </summary>
    private bool isSelectDisable = true;
    public Player_Info.eDificulty difficultyType = Player_Info.eDificulty.eEasy;

    void Awake() { }

    /// <summary>
    /// A null objTarget leaves all three fields unchanged, including the name and the difficulty.
    /// </summary>
    public void setItemInfo(GameObject objTarget, string strFunctionName, Player_Info.eDificulty nDifficultyType)
    {
        if (objTarget == null)
        {
            return;
        }
        target = objTarget;
        functionName = strFunctionName;
        difficultyType = nDifficultyType;
    }

    /// <summary>
    /// Null is ignored, but an empty string is still written.
    /// </summary>
    public void ModifyLabel_Difficulty_Top(string str)
    {
        if (str == null)
        {
            return;
        }
        label_Difficulty_Top.text = str;
    }

    public void ModifyLabel_Difficulty_Bottom(string str)
    {
        if (str == null)
        {
            return;
        }
        label_Difficulty_Bottom.text = str;
    }

    void OnDestroy()
    {
        target = null;
        functionName = null;
        button_Gem = null;
        label_Gem = null;
        sprite_Select = null;
        sprite_SelectDisable = null;
        label_Difficulty_Top = null;
        label_Difficulty_Bottom = null;
    }

	/// <summary>
	/// Hides the gem button first. It shows again only when UseGem is above 0, this group is not
	/// cleared, and either GroupIndex - 1 is at most 0 or that previous group is cleared. Example:
	/// GroupIndex 3 and UseGem 50, with group 3 uncleared and group 2 cleared, gives a visible
	/// button labelled 50. The label is written whenever UseGem is above 0, even if the button
	/// stays hidden.
	/// </summary>
	public void Initialize()
	{
		this.button_Gem.SetActive(false);
		if ((int)this.Record.UseGem > 0)
		{
			this.label_Gem.text = this.Record.UseGem.Value.ToString();
			if (StageManager.instance.IsClearStageGroup((int)this.Record.GroupIndex) == false)
			{
				int num = (int)this.Record.GroupIndex - 1;
				if (num <= 0)
				{
					this.button_Gem.SetActive(true);
				}
				else if (StageManager.instance.IsClearStageGroup(num))
				{
					this.button_Gem.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// A null record is stored but Initialize is skipped, so button_Gem keeps whatever state it
	/// had.
	/// </summary>
	public void SetRecord(Record_SelectLevelGroup record)
	{
		this.Record = record;
		if (this.Record != null)
		{
			this.Initialize();
		}
	}

	public void SetSelect(bool isSelect)
	{
		this.isSelect = isSelect;
		this.sprite_Select.gameObject.SetActive(isSelect);
	}

	/// <summary>
	/// Returns with a log message if the owner or its panel component is missing, leaving the
	/// labels and sprites untouched.
	/// </summary>
	public void UpdateItemInfo()
	{
		if (target == null)
		{
			Debug.Log("Target value is null");
			return;
		}

		UIPanel_LevelDifficulty levelDifficulty = target.GetComponent<UIPanel_LevelDifficulty>();

		if (levelDifficulty == null)
		{
			Debug.Log("levelDifficulty value is null");
			return;
		}

        // The top label is the panel's Roman-numeral form of the enum's integer value. The bottom
        // label is a world-name string, a newline, then the difficulty name. Easy, Normal and Hard
        // share the same world key. Any other enum value leaves both labels unchanged, but the
        // sprites below still update.
        switch (difficultyType)
        {
            case Player_Info.eDificulty.eEasy:
                label_Difficulty_Top.text = levelDifficulty.convertDigitToRoman(Convert.ToInt32(Player_Info.eDificulty.eEasy));
                label_Difficulty_Bottom.text = LocaleString.Find("Lobby.World.WorldName1.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_Easy.White") + "-";
                break;
            case Player_Info.eDificulty.eNormal:
                label_Difficulty_Top.text = levelDifficulty.convertDigitToRoman(Convert.ToInt32(Player_Info.eDificulty.eNormal));
                label_Difficulty_Bottom.text = LocaleString.Find("Lobby.World.WorldName1.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_Normal.White") + "-";
                break;
            case Player_Info.eDificulty.eHard:
                label_Difficulty_Top.text = levelDifficulty.convertDigitToRoman(Convert.ToInt32(Player_Info.eDificulty.eHard));
                label_Difficulty_Bottom.text = LocaleString.Find("Lobby.World.WorldName1.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_Hard.White") + "-";
                break;
            case Player_Info.eDificulty.eSnow:
                label_Difficulty_Top.text = levelDifficulty.convertDigitToRoman(Convert.ToInt32(Player_Info.eDificulty.eSnow));
                label_Difficulty_Bottom.text = LocaleString.Find("Lobby.World.WorldName2.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_Winter.White") + "-";
                break;
            case Player_Info.eDificulty.eFire:
                label_Difficulty_Top.text = levelDifficulty.convertDigitToRoman(Convert.ToInt32(Player_Info.eDificulty.eFire));
                label_Difficulty_Bottom.text = LocaleString.Find("Lobby.World.WorldNameFire.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_Fire.White") + "-";
                break;
            case Player_Info.eDificulty.eCity:
                label_Difficulty_Top.text = levelDifficulty.convertDigitToRoman(Convert.ToInt32(Player_Info.eDificulty.eCity));
                label_Difficulty_Bottom.text = LocaleString.Find("Lobby.World.WorldNameCity.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_City.White") + "-";
                break;
            case Player_Info.eDificulty.eEast:
                label_Difficulty_Top.text = levelDifficulty.convertDigitToRoman(Convert.ToInt32(Player_Info.eDificulty.eEast));
                label_Difficulty_Bottom.text = LocaleString.Find("Lobby.World.WorldNameEast.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_East.White") + "-";
                break;
            case Player_Info.eDificulty.eEgypt:
                label_Difficulty_Top.text = levelDifficulty.convertDigitToRoman(Convert.ToInt32(Player_Info.eDificulty.eEgypt));
                label_Difficulty_Bottom.text = LocaleString.Find("Lobby.World.WorldNameEgypt.White") + "\n-" + LocaleString.Find("Lobby.Difficulty_Egypt.White");
                break;
            default:
                break;
        }
        sprite_Select.gameObject.SetActive(isSelect);
        sprite_SelectDisable.gameObject.SetActive(isSelectDisable);
	}

	/// <summary>
	/// DontRequireReceiver avoids an error when no method matches. Any exception thrown here, such
	/// as a null target, is logged instead of propagating.
	/// </summary>
	public void OnClick()
	{
		try
		{
			this.target.SendMessage(this.functionName, this.difficultyType, SendMessageOptions.DontRequireReceiver);
		}
		catch (Exception exe)
		{
			Debug.Log(exe);
		}
	}

	/// <summary>
	/// Hides the lock sprite at once. Because the flag stays false, later UpdateItemInfo calls keep
	/// it hidden.
	/// </summary>
	public void OpenDifficulty()
	{
        isSelectDisable = false;
		if (isSelectDisable == false)
		{
            sprite_SelectDisable.gameObject.SetActive(isSelectDisable);
		}
	}

	public void Open_UseGem()
	{
		// Input on the panel is turned off while the yes/no popup is open; every popup answer
		// below turns it back on.
		this.target.GetComponent<UIPanel_LevelDifficulty>().GenericEventHanlerOnOff(false);
		// Gem is compared as a long against UseGem as an int. When there are too few gems, the yes
		// answer opens the gem shop.
		if ((long)Player_Info.instance.Gem < (int)this.Record.UseGem)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), delegate()
			{
				this.target.GetComponent<UIPanel_LevelDifficulty>().GenericEventHanlerOnOff(true);
				this.OnOpenGemShop();
			}, delegate()
			{
				this.target.GetComponent<UIPanel_LevelDifficulty>().GenericEventHanlerOnOff(true);
			}, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else
		{
			// Format argument 0 is the gem cost and argument 1 is the localized group name from
			// NameKey.
			string desc = string.Format(LocaleString.Find("Lobby.TeamSetting.OpenDifficultyUseGem"), this.Record.UseGem, LocaleString.Find(this.Record.NameKey));
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(desc, delegate()
			{
				this.OpenDifficultyUseGem();
			}, delegate()
			{
				this.target.GetComponent<UIPanel_LevelDifficulty>().GenericEventHanlerOnOff(true);
			}, string.Empty, string.Empty);
		}
	}

	/// <summary>
	/// Input is restored before the unlock starts. The coroutine comes from the panel but runs on
	/// this item, so it stops if this item's GameObject is destroyed or deactivated.
	/// </summary>
	private void OpenDifficultyUseGem()
	{
		this.target.GetComponent<UIPanel_LevelDifficulty>().GenericEventHanlerOnOff(true);
		base.StartCoroutine(PanelRoot.Get<UIPanel_LevelDifficulty>().Coroutine_OpenDifficultyUseGem((int)this.Record.GroupIndex));
	}

	public void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}
}
