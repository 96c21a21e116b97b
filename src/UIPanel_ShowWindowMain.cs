/*
 * Lets the player spin lobby hero figures by dragging and shows name tags for up to three party
 * slots. OnPress raycasts from the main camera to find the Avatar under the touch and keeps it in
 * m_avatar until release, and OnDrag rotates only that avatar. Each Update method hides every tag,
 * then fills one per slot from the player's party, a visited friend's party or the hall-of-heroes
 * top three.
 */
using UnityEngine;

public class UIPanel_ShowWindowMain : MonoBehaviour
{
	private Avatar m_avatar;

	[SerializeField]
	private UINode_LobbyHeroName[] heroNames;

	void Awake()
	{
        PanelRoot.Register<UIPanel_ShowWindowMain>(this);

		if (heroNames == null || heroNames.Length != 3)
		{
			Debug.LogError("NEED 3 LOBBY HERO NAMES");
		}
	}

	void OnDestroy()
	{
		heroNames = null;
	}

	void OnPress(bool i_isPress)
	{
		if (i_isPress)
		{
			if (null == UICamera.currentTouch)
				return;

			// Stays null when the touch hits no Avatar, so later drags do nothing.
			m_avatar = FigureRaycastFacade.RaycastParent<Avatar>(Camera.main, UICamera.currentTouch.pos);
		}
		else
		{
			m_avatar = null;
		}
	}

	void OnDrag(Vector2 i_vDelta)
	{
		if (null != m_avatar)
		{
			float rotSpeedMul = 1.0f;

			if (null == UICamera.currentTouch)
				return;

			// Setting None keeps the release that ends a drag from also counting as a click.
			UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
			// Turns about the vertical axis by half a degree per unit of horizontal delta,
			// opposite to the drag: a delta of 20 to the right turns the figure by -10 degrees.
			m_avatar.transform.localRotation = Quaternion.Euler(0.0f, -0.5f * i_vDelta.x * rotSpeedMul, 0.0f) * m_avatar.transform.localRotation;
		}
	}

	public void HideAllNames()
	{
		foreach (var name in heroNames)
		{
			name.gameObject.SetActive(false);
		}
	}

	private void setHeroName(Player_Info.ePartySlot eSlot, HeroInfo heroInfo)
	{
		int slot = (int)eSlot;
		heroNames[slot].Set(heroInfo, eSlot == Player_Info.ePartySlot.eLeader);
		heroNames[slot].gameObject.SetActive(true);
	}

	public void UpdateHeroName()
	{
		HideAllNames();
		{
			foreach (var i in Player_Info.instance.CurrentPartyList)
			{
				// Later slots are skipped; the rest are cast straight to heroNames indices, which
				// Awake expects to number three.
				if(i.Key > Player_Info.ePartySlot.eParty_2)
				{
					continue;
				}
				setHeroName(i.Key, i.Value);
			}
		}
	}

	public void UpdateVisitHeroName()
	{
		HideAllNames();
		{
			foreach (var i in VisitFriendManager.instance.VisitPartyList)
			{
				if(i.Key > Player_Info.ePartySlot.eParty_2)
				{
					continue;
				}
				setHeroName(i.Key, i.Value);
			}
		}
	}

	private void SetHallOfHeroesName(Player_Info.ePartySlot eSlot, HeroInfo heroInfo)
	{
		int slot = (int)eSlot;
		heroNames[slot].HallOfHeroesSet(heroInfo, HallOfHeroesManager.instance.TopThreePartyList.heroName[slot], slot);
		heroNames[slot].gameObject.SetActive(true);
	}

	public void UpdateHallOfHeroesPlayerName()
	{
		HideAllNames();
		{
			foreach (var i in HallOfHeroesManager.instance.TopThreePartyList.heroInfo)
			{
				if(i.Key > Player_Info.ePartySlot.eParty_2)
				{
					continue;
				}
				SetHallOfHeroesName(i.Key, i.Value);
			}
		}
	}

	public void HideAllPlayerName()
	{
		// Unlike HideAllNames, this also resets each tag's name setting before hiding it.
		foreach (var name in heroNames)
		{
			//init Name
			name.ReturnNameSetting();
			name.gameObject.SetActive(false);
		}
	}

}
