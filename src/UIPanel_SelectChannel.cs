/*
 * Chat channel picker with two scrolling lists: channel groups and the channels of the current
 * group. Open reads the group count from the ChannelCount row of Table_ChattingOption, then
 * rebuilds the group list and afterwards the channel list. SetChannel records a group number and
 * rebuilds only the channel list. Each rebuild clears the list's UIDraggablePanel2 and starts it
 * again with a per-item callback that assigns group or channel numbers.
 */
using System.Collections;
using UnityEngine;
using GameKernel;

[UIPanelPrefab
(
	"Prefabs/UI/MainChatting/Panel_ChattingSelectChannel",
	"Anchor_Center"
)]
public class UIPanel_SelectChannel : MonoBehaviour
{
  /// <summary>
  /// Channels per group, and also the fixed item count of the channel list.
  /// </summary>
  private const int MaxChannel = 100;
	/// <summary>
	/// Number of groups. It stays 0 when no ChannelCount row exists, which leaves the group list
	/// empty.
	/// </summary>
	private int  MaxPage;

	public GameObject ChannelGroupGrid;
	public GameObject ChannelGrid;
	/// <summary>
	/// Group numbers start at 1, matching StartChannelNo = index + 1 in the group list.
	/// </summary>
	private int	CurrentGroup = 1;

  #region Initialize
  
  private void Awake()
	{
		// Registers itself with PanelRoot and UndoRoot as soon as it awakes.
		PanelRoot.Register<UIPanel_SelectChannel>(this);
		UndoRoot.StackPanel<UIPanel_SelectChannel>(this);
	}

	private void Start()
	{
		if(Application.loadedLevelName == "Character_select")
		{
			Vector3 position = this.transform.localPosition;
			position.z = -90.0f;
			this.transform.localPosition = position;
		}		
		else
		{			
			Vector3 position = this.transform.localPosition;
			position.z = -235.0f;
			this.transform.localPosition = position;
		}
	}

	private void OnDestroy()
	{
		ChannelGroupGrid = null;
		ChannelGrid = null;
	}
	#endregion Initialize
	
	public void Open()
	{
		StartCoroutine(Coroutine_Open());
	}

	private IEnumerator Coroutine_Open()
	{

		TableBase    r_tableChattingOption	= GameDatabase.FindTable("Table_ChattingOption");
		Record_ChattingOption recordChattingOption = null;
		// Takes the first non-null record whose TypeString is ChannelCount; its OptionValue, cast
		// to int, becomes MaxPage.
		foreach(Record i_Record in r_tableChattingOption.Values)	
		{
			if(i_Record == null)
				continue;
			
			recordChattingOption = i_Record as Record_ChattingOption;
			
			if(recordChattingOption.TypeString != "ChannelCount")
				continue;
			
			MaxPage = (int)recordChattingOption.OptionValue;
			break;
		}


    // The group list is built before the channel list, and each rebuild finishes fully before the
    // next one starts.
    yield	return StartCoroutine(Coroutine_ReFreshGroupList());
		yield	return StartCoroutine(Coroutine_ReFreshChannelList());
	}
	
	public void OnButton_Click_Exit()
	{
		PanelRoot.Hide<UIPanel_SelectChannel>();
	}

	public void SetChannel(int i_Index)
	{
		CurrentGroup  = i_Index; 
    StartCoroutine(Coroutine_ReFreshChannelList());
	}

  private IEnumerator Coroutine_ReFreshGroupList()
  {
    yield  return StartCoroutine(Coroutine_DeleteChannelGroupList());
    yield  return StartCoroutine(Coroutine_AddChannelGroupList());
  }

  private void UpdateGroupItem(UIListItem item, int index)
  {
    // Group rows are numbered from 1, so row index 0 is group 1.
    item.Target.GetComponent<UIChannelGrouptRow>().StartChannelNo = index + 1;
    item.Target.GetComponent<UIChannelGrouptRow>().UpdateInfo();
  }

  private IEnumerator Coroutine_AddChannelGroupList()
  {
    UIPanel panel = NGUITools.FindInParents<UIPanel>(ChannelGroupGrid);
    // widgetsAreStatic is turned off while items are added so the panel updates, then restored to
    // its earlier value.
    bool prev_widgetsAreStatic = panel.widgetsAreStatic;
    panel.widgetsAreStatic = false;
    
    yield return StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(MaxPage, UpdateGroupItem, new WaitForEndOfFrame()));
    
    // Waits each frame until the draggable panel reports InitComplete, then resets the scroll
    // position and repositions the grid.
    while (panel.GetComponent<UIDraggablePanel2>().InitComplete == false)
    {
      yield return new WaitForEndOfFrame();
    }
    panel.GetComponent<UIDraggablePanel>().ResetPosition();
    
    ChannelGroupGrid.GetComponent<UIGrid>().Reposition();
    
    panel.Refresh();
    panel.widgetsAreStatic = prev_widgetsAreStatic;
  }

  private IEnumerator Coroutine_DeleteChannelGroupList()
  {
    UIPanel panel = NGUITools.FindInParents<UIPanel>(ChannelGroupGrid);
    
    panel.GetComponent<UIDraggablePanel2>().RemoveAll();

    yield break;
  }

  private IEnumerator Coroutine_ReFreshChannelList()
  {
    yield  return StartCoroutine(Coroutine_DeleteChannelList());
    yield  return StartCoroutine(Coroutine_AddChannelList());
  }

  private void UpdateChannelItem(UIListItem item, int index)
  {
		// Channel numbers are offset by group: index 0 in group 3 gives 0 + 1 + 2 × 100 = 201. The
		// group 1 branch gives index + 1, the same as the general formula.
		if(CurrentGroup == 1 )
		{
	    item.Target.GetComponent<UIChannelRow>().Channel = index + 1;
	    item.Target.GetComponent<UIChannelRow>().UpdateInfo();
		}
		else
		{
			item.Target.GetComponent<UIChannelRow>().Channel = index + 1 + (CurrentGroup -1) * MaxChannel;
	    item.Target.GetComponent<UIChannelRow>().UpdateInfo();
		}
  }

  private IEnumerator Coroutine_AddChannelList()
  {
    UIPanel panel = NGUITools.FindInParents<UIPanel>(ChannelGrid);
    bool prev_widgetsAreStatic = panel.widgetsAreStatic;
    panel.widgetsAreStatic = false;
      
    yield return StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(MaxChannel, UpdateChannelItem, new WaitForEndOfFrame()));

    while (panel.GetComponent<UIDraggablePanel2>().InitComplete == false)
    {
      yield return new WaitForEndOfFrame();
    }   
    panel.GetComponent<UIDraggablePanel>().ResetPosition();

    ChannelGrid.GetComponent<UIGrid>().Reposition();

    panel.Refresh();
    panel.widgetsAreStatic = prev_widgetsAreStatic;
  }

  private IEnumerator Coroutine_DeleteChannelList()
  {
    UIPanel panel = NGUITools.FindInParents<UIPanel>(ChannelGrid);
    
    // Clears every item before Coroutine_AddChannelList builds the list again.
    panel.GetComponent<UIDraggablePanel2>().RemoveAll();
    
    yield break;
  }
}
