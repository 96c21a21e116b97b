/*
 * Shows a hero's element as a frame icon: setting HeroType stores the type and picks one of four
 * sprite names, and Refresh resets the type to Ice and blanks the sprite.
 */
using UnityEngine;

public class UITypeIcon : MonoBehaviour {

	public UISprite TypeIcon = null;
	Hero_Formula_Info.eType heroType = Hero_Formula_Info.eType.Ice;
	#region Monobehavir

	void OnDestroy()
	{
		TypeIcon = null;
	}

	#endregion

	#region property
	public Hero_Formula_Info.eType HeroType
	{
		set
		{
			heroType = value ;
			Update_TypeIcon();
		}
	}

	#endregion

	#region function

	void Update_TypeIcon()
	{
		// A type outside these four cases leaves the current sprite name unchanged.
		switch (heroType)
		{
		case Hero_Formula_Info.eType.Ice:
			TypeIcon.spriteName = "character_frame_icon_c" ;
			break;
		case Hero_Formula_Info.eType.Fire:
			TypeIcon.spriteName = "character_frame_icon_f" ;
			break;
		case Hero_Formula_Info.eType.Earth:
			TypeIcon.spriteName = "character_frame_icon_e" ;
			break;
		case Hero_Formula_Info.eType.Electric:
			TypeIcon.spriteName = "character_frame_icon_n" ;
			break;
		};
	}

	public void Refresh()
	{
		// Refresh bypasses Update_TypeIcon, so the sprite stays blank until HeroType is set again.
		heroType = Hero_Formula_Info.eType.Ice;
		TypeIcon.spriteName = string.Empty;
	}
	#endregion

}
