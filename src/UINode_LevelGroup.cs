/*
 * A selectable level-group node. It holds its Record_SelectLevelGroup, shows a gem-unlock button
 * when the group can be bought open, slides its two gate halves apart and plays a click effect.
 * SetRecord stores the record and runs Initialize, and later calls read Record from there.
 * Open_UseGem asks for confirmation, then either opens the gem shop or starts the select-level
 * panel's unlock coroutine. When a UICenterOnChild on this object finishes centering, the node
 * disables it and hides any event blocker that is showing.
 */
using UnityEngine;
using System.Collections;

class UINode_LevelGroup : MonoBehaviour 
{
	[SerializeField] GameObject gateLeft;
	[SerializeField] GameObject gateRight;
	[SerializeField] GameObject prefabEffect;
	
	/// <summary>
	/// Each half slides this many local units outward: the left half toward minus x, the right
	/// toward plus x.
	/// </summary>
	[SerializeField] float gateMoveDistance = 70.0f;
	[SerializeField] float waitDuration = 0.3f;
	[SerializeField] float openDurtaion = 0.8f;
	
	[SerializeField] GameObject prefabClickEffect;
	[SerializeField] float clickEffectDuration = 0.3f;
	
	[SerializeField] UILabel labelText;
	[SerializeField] GameObject buttonUseGem;
	[SerializeField] UILabel labelGem;
					
	public Record_SelectLevelGroup Record { get; private set; }

	void Awake()
	{
		UICenterOnChild centerOnChild = GetComponent<UICenterOnChild>();
		// The callback is hooked once, so it runs every time centering finishes.
		if (centerOnChild != null)
			centerOnChild.onFinished = Callback_CenterOnChild;
	}
	
	void OnDestroy()
	{
		gateLeft = null;
		gateRight = null;
		prefabEffect = null;
		prefabClickEffect = null;
		labelText = null;
		buttonUseGem = null;
		labelGem = null;
	}
	
	public void Initialize()
	{
		// The button is hidden at the start of every call, so calling this again after a purchase
		// can hide it.
		buttonUseGem.SetActive(false);

		// UseGem is nullable. The comparison is false when it has no value, so groups without a
		// gem price never show the button.
		if (Record.UseGem > 0)
		{
			labelGem.text = Record.UseGem.Value.ToString();
			
			if (false == StageManager.instance.IsClearStageGroup(Record.GroupIndex))
			{
				int beforeGroup = Record.GroupIndex - 1;
				
				// A group is buyable only while it is uncleared and is either the first group or
				// follows a cleared group. For example, group 3 shows the button only if group 2
				// is cleared and group 3 is not.
				if (beforeGroup <= 0)
				{
					buttonUseGem.SetActive(true);
				}
				else
				{
					if (StageManager.instance.IsClearStageGroup(beforeGroup))
						buttonUseGem.SetActive(true);
				}
			}
		}
	}
	
	public void SetRecord(Record_SelectLevelGroup record)
	{
		Record = record;
		if (Record != null)
		{
			Initialize();
		}
	}		
		
	public void OpenGate()
	{
		// Stopping running coroutines first keeps two open animations from moving the gates at the
		// same time.
		StopAllCoroutines();
		StartCoroutine(coroutine_open());
	}
	
	public IEnumerator ShowClick()
	{
		if (prefabClickEffect != null)
		{
			GameObject clickEffect = (GameObject)Instantiate(prefabClickEffect, transform.position, transform.rotation);
			clickEffect.transform.parent = transform;
		}

		// Callers that yield on this wait clickEffectDuration seconds, even when no click prefab
		// is set.
		yield return new WaitForSeconds(clickEffectDuration);
	
	}
	
	IEnumerator coroutine_open()
	{
		// Without both halves there is nothing to animate, and no open effect is spawned.
		if (gateLeft == null || gateRight == null)
			yield break;

		yield return new WaitForSeconds(waitDuration);
		
		if (prefabEffect != null)
		{
			GameObject openEffect = (GameObject)Instantiate(prefabEffect, transform.position, transform.rotation);
			openEffect.transform.parent = transform;
		}
		
		Vector3 beginLeft = gateLeft.transform.localPosition;
		Vector3 endLeft = new Vector3(beginLeft.x - gateMoveDistance, beginLeft.y, beginLeft.z);

		Vector3 beginRight = gateRight.transform.localPosition;
		Vector3 endRight = new Vector3(beginRight.x + gateMoveDistance, beginRight.y, beginRight.z);

		// Each factor from SinFactor places both halves that far along their paths, one step per
		// frame.
		foreach (float factor in Loops.SinFactor(openDurtaion))
		{
			gateLeft.transform.localPosition = Vector3.Lerp(beginLeft, endLeft, factor);
			gateRight.transform.localPosition = Vector3.Lerp(beginRight, endRight, factor);
			
			yield return new WaitForEndOfFrame();
		}
	}

	public void SetText(string text)
	{
		// Text is written only while the label component is enabled.
		if (labelText.enabled)
			labelText.text = text;
	}
	
	public void Open_UseGem()
	{
		// With too few gems, the dialog offers the gem shop; otherwise it asks for confirmation,
		// naming the price and the group.
		if (Player_Info.instance.Gem < Record.UseGem)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),
	            () => {
					
					OnOpenGemShop();
				},
			            null,
			            LocaleString.Find("Common.Yes"),
			            LocaleString.Find("Common.No"));

		}
		else
		{
			string strMessage = string.Format(LocaleString.Find("Lobby.TeamSetting.OpenDifficultyUseGem"),
			                                    Record.UseGem,
			                                    LocaleString.Find(Record.NameKey));
			
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(strMessage,
	            () => {
					
					OpenDifficultyUseGem();
				},
			            null,
			            string.Empty,
			            string.Empty);

		}


	}

	void OpenDifficultyUseGem()
	{
		// The unlock runs on this node's coroutine through the registered select-level panel,
		// which then reinitializes every node.
		StartCoroutine(PanelRoot.Get<UIPanel_SelectLevelGroup>().
							Coroutine_OpenDifficultyUseGem(Record.GroupIndex));
		
	}
		
	public void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}
	
	public void Callback_CenterOnChild()
	{
		UICenterOnChild centerOnChild = GetComponent<UICenterOnChild>();
		if (centerOnChild != null)
		{
			// Disabling the component stops further snapping until the panel enables it again for
			// a newly unlocked group.
			centerOnChild.enabled = false;
         	
			if(PanelRoot.Contains<UIPanel_UIEventBlocker>())
            {
                PanelRoot.Hide<UIPanel_UIEventBlocker>();
            }
			
		}


		
	}
	

};
