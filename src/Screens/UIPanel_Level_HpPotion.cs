using UnityEngine;

/// <summary>
/// In-battle question to drink an HP potion (giant boss and infinite wave). Yes heals every hero of
/// the player's party to full, counts the potion for the round report and starts the potion
/// button's cool time; No only closes the box.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Level/LevelHpPotionPanel", "Anchor_Center")]
public class UIPanel_Level_HpPotion : MonoBehaviour
{
	private void Awake()
	{
		PanelRoot.Register<UIPanel_Level_HpPotion>(this, null);
		UndoRoot.StackPanel<UIPanel_Level_HpPotion>(this, false);
	}

	private void OnClick_Yes()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		// The battle may have ended or the player died while the question was open.
		if (Level.instance.state != Level.eState.EndLevel && !AvatarManager.instance.avatarPlayer.formula.isDead)
		{
			AvatarManager.instance.avatarPlayer.formula.HealHpMax();
			StartLevel_Info.hpPotionCount++;
			SceneState_Level.instance.mainPanel.levelNoticePanel.hpPotionButton.StartCoolTime();
		}

		PanelRoot.Hide(this);
	}

	private void OnClick_No()
	{
		PanelRoot.Hide(this);
	}
}
