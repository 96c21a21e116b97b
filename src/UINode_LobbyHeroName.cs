/*
 * A floating name tag that follows a hero avatar in the lobby. Set writes a coloured level and
 * name, fills the class and type icons, and arranges the type icon, the optional leader icon and
 * the label node around the origin. HallOfHeroesSet shows only a user name with the icons hidden
 * and moves the label node to a preset spot for the class number; ReturnNameSetting undoes this.
 * Update projects the avatar's world position onto the UI camera every tenth frame and then shifts
 * the tag down by offsetY.
 */
using UnityEngine;

class UINode_LobbyHeroName : MonoBehaviour 
{
	/// <summary>
	/// The inspector value is replaced on every Set call, based on the hero's transcend step.
	/// </summary>
	[SerializeField] string levelColorPrefix = "[ffff00]";
	[SerializeField] GameObject nodeLabel;
	[SerializeField] UILabel labelName;
	[SerializeField] UITypeIcon typeIcon;
	[SerializeField] UIClassIcon classIcon;
	[SerializeField] float gapLeft = 10.0f;
	[SerializeField] float gapRight = 10.0f;
	[SerializeField] UISprite spriteLeaderIcon;

	[SerializeField] float offsetY = -20f;

	/// <summary>
	/// Together with PrevPos, this keeps the label node's position from before the first
	/// HallOfHeroesSet so ReturnNameSetting can restore it.
	/// </summary>
	bool IsFrist = true;
	Vector3 PrevPos = Vector3.zero;

	public HeroInfo HeroInfo { get; private set; }
	
	public Avatar Avatar { get; private set; }
		
	void OnDestroy()
	{
		nodeLabel = null;
		labelName = null;		
		typeIcon = null;
		classIcon = null;
		spriteLeaderIcon = null;
		
		HeroInfo = null;
		Avatar = null;
		uiCamera = null;
	}
	
	public void Set(HeroInfo heroInfo, bool leader)
	{
		HeroInfo = heroInfo;
		Avatar = heroInfo.heroAvatar;
		
		if(HeroInfo.transcend_Step > 0)
		{
			levelColorPrefix = "[B470FF]";
		}
		else
		{
			levelColorPrefix = "[ffff00]";
		}
		
		if (string.IsNullOrEmpty(levelColorPrefix))
			labelName.text =  "Lv." + heroInfo.lv.ToString() + " " + heroInfo.Name;
		else
			labelName.text = levelColorPrefix + "Lv." + heroInfo.lv.ToString() + "[-]" + " " 
								+ heroInfo.Name;
		
		classIcon.HeroEssenceStempStep = (byte)heroInfo.EssenceStemp_Step;
		classIcon.SetHeroClass(heroInfo.recordHeroInfo, (byte)heroInfo.EssenceStemp_Step);
		typeIcon.HeroType = heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		
		// 각각의 위치를 잡자(위치잡기는 항상 0,0을 기준으로 해서 equal하게 잡는다)
		{
			// This holds the full pixel width of the label, relative x times font size; for
			// example, 6 at size 16 gives 96.
			float halfLabelSizeX = labelName.relativeSize.x * labelName.font.size;
				
			float typeIconSizeX = typeIcon.TypeIcon.transform.localScale.x * typeIcon.transform.localScale.x;
				
			// The icon centre sits half a label width, plus half the icon, plus gapLeft, left of
			// the origin; for example, 96, 30 and 10 give -48 - 15 - 10 = -73.
			float typeIconPosition_X = halfLabelSizeX * -0.5f - typeIconSizeX * 0.5f - gapLeft;
				
			Vector3 typeIconPosition = typeIcon.transform.localPosition;
				
			typeIcon.transform.localPosition = new Vector3(typeIconPosition_X,
				typeIconPosition.y,
				typeIconPosition.z);

			float leaderIconSizeX = 0.0f;

			// For a non-leader with a leader icon, the icon is hidden and the method returns
			// before centring the label node; with no icon, layout continues with zero leader
			// width.
			if(leader == false)
			{
				if(spriteLeaderIcon != null)
				{
					spriteLeaderIcon.gameObject.SetActive(false);
					return;
				}
			}
			else if(spriteLeaderIcon != null)
			{

				leaderIconSizeX = spriteLeaderIcon.transform.localScale.x;
					
				// This mirrors the type icon on the right side, using the icon's x scale as its
				// width and gapRight as the gap.
				float leaderIconPosition_X = halfLabelSizeX * 0.5f + leaderIconSizeX * 0.5f + gapRight;
				
				Vector3 leaderIconPosition = spriteLeaderIcon.transform.localPosition;
				
				spriteLeaderIcon.transform.localPosition = new Vector3(leaderIconPosition_X,
																		leaderIconPosition.y,
																		leaderIconPosition.z);
			}

			if (null == nodeLabel)
				return;
					
			// The label node shifts by half the difference between the two sides. For example,
			// left 30 + 10 and right 20 + 10 give x = (40 - 30) / 2 = 5.
			float nodeLabelLeft = typeIconSizeX + gapLeft;
			float nodeLabelRight = leader == true ? leaderIconSizeX + gapRight : 0.0f;
					
			// 좌우 equal하게 할 수 있도록 가운데로 보낸다
			Vector3 labelPosition = nodeLabel.transform.localPosition;
			labelPosition.x = (nodeLabelLeft - nodeLabelRight) * 0.5f;
			
			nodeLabel.transform.localPosition = labelPosition;
			

		}
	}

	public void HallOfHeroesSet(HeroInfo heroInfo, string userName, int classNum)
	{
		HeroInfo = heroInfo;
		Avatar = heroInfo.heroAvatar;

		labelName.text = userName;

		classIcon.gameObject.SetActive(false);
		typeIcon.gameObject.SetActive(false);

		if (null == nodeLabel)
			return;


		// The position is captured only on the first call after creation or after
		// ReturnNameSetting, so repeated calls do not stack offsets.
		if (IsFrist == true)
		{
			PrevPos = nodeLabel.transform.localPosition;
			IsFrist = false;
		}

		Vector3 labelPos = PrevPos;

		// Each preset starts from PrevPos; class numbers other than 0, 1 and 2 leave the node
		// where it is.
		switch (classNum)
		{
			case 0:
				{
					labelPos.y = -6.24f;
					nodeLabel.transform.localPosition = labelPos;
				}
				break;
			case 1:
				{
					labelPos.y = -3.4f;
					nodeLabel.transform.localPosition = labelPos;
				}
				break;
			case 2:
				{
					labelPos.x = 11.32f;
					labelPos.y = -1.91f;
					nodeLabel.transform.localPosition = labelPos;
				}
				break;
		}

		if (spriteLeaderIcon != null)
		{
			spriteLeaderIcon.gameObject.SetActive(false);
		}


	}

	public void ReturnNameSetting()
	{
		IsFrist= true;
		// Restores the saved position; if HallOfHeroesSet was never called, PrevPos is still zero
		// and the node moves to the origin.
		nodeLabel.transform.localPosition = PrevPos;
		classIcon.gameObject.SetActive(true);
		typeIcon.gameObject.SetActive(true);

		if (spriteLeaderIcon != null)
		{
			spriteLeaderIcon.gameObject.SetActive(true);
		}
	}

	Camera uiCamera;
	
	void Update()
	{
		if (null == Avatar)
			return;

		// The UI camera is cached once found, and while there is none the tag stays put.
		if (uiCamera == null)
			uiCamera = UICamera.mainCamera;

		if (uiCamera == null)
			return;		

		// Tracking runs only on frames whose count is divisible by ten, so the tag moves in steps.
		if (Time.frameCount % 10 != 0)
			return;


		Vector3 spot = Avatar.transform.position;
		// Both cameras share viewport coordinates, so going through the main camera's viewport and
		// back out through the UI camera places the tag over the avatar; the tag keeps its own
		// depth.
		Vector3 mainUiPos = Camera.main.WorldToViewportPoint(spot);
		mainUiPos.z = 0.0f;

		Vector3 uiPos = uiCamera.ViewportToWorldPoint(mainUiPos);
		uiPos.z = transform.position.z;

		transform.position = uiPos;

		Vector3 localPos = transform.localPosition;
		// The offset is applied in local space after the world placement; the default of -20 drops
		// the tag below the projected point.
		localPos.y += offsetY;
		transform.localPosition = localPos;		
		
	}
};
