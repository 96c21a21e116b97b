/*
 * Plain containers for team data: slots holding a HeroInfo with IsEmpty defaulting to true, party
 * and supporters slot lists, and a top-three hero view.
 */
using System.Collections.Generic;
using GameKernel;
using UnityEngine;

public class TeamPartySlotInfo
{
    public HeroInfo heroInfo;

    public bool IsEmpty = true;
}

public class UserTeamInfo
{
    public List<TeamPartySlotInfo> partySlotInfoList = new List<TeamPartySlotInfo>();

    public List<TeamPartySlotInfo> supportersSlotInfoList = new List<TeamPartySlotInfo>();
}

public class TopThreeHeroInfo
{
    public Dictionary<Player_Info.ePartySlot, HeroInfo> heroInfo = new Dictionary<Player_Info.ePartySlot, HeroInfo>();

    /// <summary>
    /// Always holds three entries, each null until set. heroInfo is keyed by party slot and starts
    /// empty.
    /// </summary>
    public string[] heroName = new string[3];
}
