using UnityEngine;

/// <summary>
/// The lobby's 3D stage: holds a background per world and the hall of heroes, shows the one for
/// the player's difficulty with its music, and gives the party nodes of the one on show.
/// Registers itself with RootScript while it lives.
/// </summary>
public class LobbyBGRoot : MonoBehaviour
{
	public LobbyBG[] bgList = new LobbyBG[0];

	/// <summary>
	/// Lights of the hero preview, on only while a preview is open.
	/// </summary>
	public GameObject previewLights = null;

	private LobbyBG currentBG = null;

	/// <summary>
	/// Set while a background change is due (the next world's popup is up); the lobby waits until
	/// SetBG has shown the new background.
	/// </summary>
	public bool isShowed { get; set; }

	void Awake()
	{
		RootScript.Register<LobbyBGRoot>(this);
		isShowed = false;
		if (null != previewLights)
			previewLights.SetActive(false);
	}

	void OnDestroy()
	{
		if (RootScript.Get<LobbyBGRoot>() == this)
			RootScript.UnRegster<LobbyBGRoot>();
		bgList = null;
		previewLights = null;
		currentBG = null;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the background of the difficulty. On a change in the lobby (not i_bEnterLobby) the
	/// new world's music starts too; on entering the lobby the scene starts it later through
	/// PlayBGMForCurrentDifficuty.
	/// </summary>
	public void SetBG(Player_Info.eDificulty i_difficulty, bool i_bEnterLobby)
	{
		LobbyBG next = null;
		foreach (LobbyBG each in bgList)
		{
			if (null != each && !each.isHallOfHeroes && each.IsFor(i_difficulty))
			{
				next = each;
				break;
			}
		}

		if (null == next)
			Debug.LogWarning("LobbyBGRoot : no background for " + i_difficulty);

		ChangeBG(next, i_bEnterLobby);
	}

	/// <summary>
	/// Shows the hall of heroes in place of the world's background.
	/// </summary>
	public void SetHallOfHeroes(bool i_bEnterLobby)
	{
		LobbyBG next = null;
		foreach (LobbyBG each in bgList)
		{
			if (null != each && each.isHallOfHeroes)
			{
				next = each;
				break;
			}
		}
		ChangeBG(next, i_bEnterLobby);
	}

	private void ChangeBG(LobbyBG i_next, bool i_bEnterLobby)
	{
		bool changed = (currentBG != i_next);
		foreach (LobbyBG each in bgList)
		{
			if (null != each)
				each.gameObject.SetActive(each == i_next);
		}
		currentBG = i_next;
		isShowed = false;

		if (changed && !i_bEnterLobby)
			PlayBGMForCurrentDifficuty();
	}

	public void PlayBGMForCurrentDifficuty()
	{
		if (null == currentBG || string.IsNullOrEmpty(currentBG.bgmAudioInfoName))
			return;
		AudioManager.instance.Play((int)AudioManager.eChannelIndex.BGM, currentBG.bgmAudioInfoName, true);
	}

	/// <summary>
	/// The node of the party slot on the background on show, or null.
	/// </summary>
	public LobbyBGHeroNode GetNode(Player_Info.ePartySlot i_slot)
	{
		if (null == currentBG)
			return null;
		return currentBG.GetNode(i_slot);
	}

	public void ShowPreviewLights(bool i_bShow)
	{
		if (null != previewLights)
			previewLights.SetActive(i_bShow);
	}
}
