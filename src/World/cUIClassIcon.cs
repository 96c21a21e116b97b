/// <summary>
/// Looks of a class icon's stars, passed to UIClassIcon.SetHeroClass as the essence stamp step.
/// </summary>
public class cUIClassIcon
{
	public enum HeroClassIconType : byte
	{
		/// <summary>No essence stamp: lit stars in the plain colour.</summary>
		ICON_NORMAL = 0
	}
}
