using UnityEngine;

/// <summary>
/// Deck of hero buttons in a level; a button's click tags the player's avatar to its hero.
/// </summary>
public class UIPanel_Level_HeroDeck : MonoBehaviour
{
	public void OnClick_DeckHeroButton(UIButton_Level_DeckHero i_heroButton)
	{
		AvatarManager.instance.avatarPlayer.TagHero(i_heroButton.playHeroInfo, true);
	}
}
