using UnityEngine;

/// <summary>
/// One lobby background (a world's stage, or the hall of heroes) with the nodes the party stands
/// on, by party slot. LobbyBGRoot shows one of them at a time.
/// </summary>
public class LobbyBG : MonoBehaviour
{
	/// <summary>
	/// Difficulties whose lobby this background is.
	/// </summary>
	public Player_Info.eDificulty[] difficulties = new Player_Info.eDificulty[0];

	public bool isHallOfHeroes = false;

	public string bgmAudioInfoName = string.Empty;

	/// <summary>
	/// Party nodes, indexed by Player_Info.ePartySlot.
	/// </summary>
	public LobbyBGHeroNode[] heroNodes = new LobbyBGHeroNode[0];

	public bool IsFor(Player_Info.eDificulty i_difficulty)
	{
		return System.Array.IndexOf(difficulties, i_difficulty) >= 0;
	}

	public LobbyBGHeroNode GetNode(Player_Info.ePartySlot i_slot)
	{
		int index = (int)i_slot;
		if (index < 0 || index >= heroNodes.Length)
			return null;
		return heroNodes[index];
	}
}
