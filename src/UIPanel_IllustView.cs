/*
 * Lists one collection quest's target heroes as icons, drawn white when the player owns that
 * hero's illustration and gray otherwise. The reward button is enabled only when every target is
 * owned. Start first disables the button with in-progress text, then rebuilds the grid and
 * refreshes the quest panel. Pressing the button requests quest completion only when isComplete is
 * set, then refreshes the quest panel and hides this one.
 */
using UnityEngine;
using System.Collections;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/Quest/Panel_IllustView", "Anchor_Center")]
public class UIPanel_IllustView : MonoBehaviour 
{
	public GameObject Grid;
	public GameObject HeroIconPrefab;
	public GameObject Button_Get;
	public GameObject Button_BG;
	public int QuestIndex = 0;

	/// <summary>
	/// Reset to true at the start of each rebuild. Any missing or unowned target sets it to false.
	/// </summary>
	private bool	isComplete = true;
	/// <summary>
	/// The tint for heroes the player doesn't own, a dark gray at 70 of 255 per channel.
	/// </summary>
	private Color	grayColor = new Color(70.0f/255.0f, 70.0f/255.0f, 70.0f/255.0f);

	void Awake()
	{
		PanelRoot.Register(this);
		UndoRoot.StackPanel<UIPanel_IllustView>(this);
	}

	void Start()
	{
		Button_Get.GetComponent<BoxCollider>().enabled = false;
		Button_Get.transform.FindChild("Label").GetComponent<UILabel>().text = LocaleString.Find("Lobby.QuestIng");
		Button_BG.SetActive(false);
		Refresh();
		PanelRoot.Get<UIPanel_Quest>().Refresh();
	}

	void OnDestroy()
	{
		Grid = null;
		HeroIconPrefab = null;
		Button_Get = null;
		Button_BG = null;
	}

	void OnClick_Button_Get()
	{
		StartCoroutine(Coroutine_OnClickButtonGet());
	}

	IEnumerator Coroutine_OnClickButtonGet()
	{
		// When the quest isn't complete, the handler only refreshes the quest panel and hides this
		// one.
		if (isComplete)
		{		
			yield return StartCoroutine(QuestManager.instance.Coroutine_RequestIllustComplete(QuestIndex));
		}
		
		PanelRoot.Get<UIPanel_Quest>().Refresh();
		PanelRoot.Hide(this);
	}

	void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}

	void Refresh()
	{
		DeleteAllIllustList();
		AddIllustList();
	}

	void AddIllustList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		// Static widgets are switched off while icons are added and moved, and the previous
		// setting is restored at the end.
		var oldState = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		isComplete = true;
		
		QuestInfo quest = QuestManager.instance.FindQuestInfo(QuestIndex);
		if (null == quest)
		{
			Debug.LogWarning("UIPanel_IllustView AddIllustList - not found index = " + QuestIndex);
			return;
		}

		foreach(var task in quest.TaskList)
		{
			GameObject obj = NGUITools.AddChild(Grid, HeroIconPrefab);
			// Builds a display-only hero from the task's target index, used just to draw its icon.
			HeroInfo heroInfo = Player_Info.instance.CreateHero_ByIndex((int)task.Target,1,0,0,0);
			if (null != heroInfo)
			{
				
				obj.GetComponent<UIHero_Icon>().hideLV = true;
				obj.GetComponent<UIHero_Icon>().heroInfo = heroInfo;

				if(Player_Info.instance.OwnHeroIllustCheck(task.Target))
				{
					obj.GetComponent<UIHero_Icon>().transform.FindChild("Sprite_char").GetComponent<UITextureFromAssetBundle>().color = Color.white;
				}
				else
				{
					isComplete = false;
					obj.GetComponent<UIHero_Icon>().transform.FindChild("Sprite_char").GetComponent<UITextureFromAssetBundle>().color = grayColor;
				}
		
			}
			else
			{
				// A target whose hero can't be created also counts as incomplete.
				isComplete = false;
			}

			obj.SetActive(true);
		}

		if(isComplete)
		{
			Button_Get.GetComponent<BoxCollider>().enabled = true;
			Button_Get.transform.FindChild("Label").GetComponent<UILabel>().text = LocaleString.Find("Lobby.QuestGetReward");
			Button_BG.SetActive(true);
		}
		else
		{
			Button_Get.transform.FindChild("Label").GetComponent<UILabel>().text = LocaleString.Find("Lobby.QuestIng");
		}

		// Resets the scroll position, then lays out the grid, then refreshes the panel, so the new
		// icons are drawn in place.
		panel.GetComponent<UIDraggablePanel>().ResetPosition();
		Grid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		
		panel.widgetsAreStatic = oldState;
	}

	void DeleteAllIllustList()
	{
		int count = Grid.transform.childCount;
		if (count <= 0)
		{
			return;
		}
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		var oldState = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		// Destroys the children from last to first, then detaches whatever is left so the grid
		// starts empty.
		for( int i = count - 1; i >= 0; --i )
		{
			Transform child = Grid.transform.GetChild(i);
			if (null == child)
			{
				continue;
			}
			
			GameObject obj = child.gameObject;
			if (null == obj)
			{
				continue;
			}
			
			NGUITools.DestroyImmediate(obj);
		}
		Grid.transform.DetachChildren();
		
		panel.widgetsAreStatic = oldState;
	}
}
