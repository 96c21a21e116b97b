using UnityEngine;

/// <summary>
/// Deck of hero buttons in a level; a button's click tags the player's avatar to its hero.
/// Refresh (after the player is revived) clears every button's cool time.
/// </summary>
public class UIPanel_Level_HeroDeck : MonoBehaviour
{
	public void OnClick_DeckHeroButton(UIButton_Level_DeckHero i_heroButton)
	{
		AvatarManager.instance.avatarPlayer.TagHero(i_heroButton.playHeroInfo, true);
	}

	public void Refresh()
	{
		foreach (UIButton_Level_DeckHero heroButton in GetComponentsInChildren<UIButton_Level_DeckHero>(true))
			heroButton.fillAmount = 0f;
	}
}
