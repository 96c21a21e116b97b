/*
 * Serializable pairs that link a party slot or a supporter icon to an allow GameObject.
 */
using UnityEngine;

[System.Serializable]
public class PartySlotInfo
{
    public UIItem_PartySlot  partySlot;
    public GameObject allow;
}
[System.Serializable]
public class SupporterSlotInfo
{
	public UIHero_Icon_Sub supporterSlot;
	public GameObject allow;
}
