/*
 * Works out which siege dungeon a stage belongs to from its group and stage indices, and picks the
 * button sprite for it.
 */
using System;
using UnityEngine;
using LitJson;
using UIWidgets;

// 공성전 던젼 정보.
public class Guild_Siege_DungeonInfo
{
    public enum eDungeonType
    {
        eDungeon_None = 0,
        eDungeon_Castle_Easy,
        eDungeon_Castle_Nomarl,
        eDungeon_Castle_Hard,
        eDungeon_Under,
    }

    public int iGrupIndex;
    public Stage_Info StageInfo = new Stage_Info();

    public eDungeonType GetDungeonType()
    {
        // Stages sit in blocks of ten per group, starting at 50000 for group 50. Group 52 with
        // stage 50023 gives base 20 and offset 3, which is Hard.
        int BaseIndex = (iGrupIndex - 50) * 10;
        int stage = (int)StageInfo.Index - (50000 + BaseIndex);

        eDungeonType dungeonType = eDungeonType.eDungeon_None;
		// Offsets outside 1 to 4, such as a stage from another group, leave None.
		switch(stage)
		{
		case 1: dungeonType = eDungeonType.eDungeon_Castle_Easy; break;
		case 2: dungeonType = eDungeonType.eDungeon_Castle_Nomarl; break;
		case 3: dungeonType = eDungeonType.eDungeon_Castle_Hard; break;
		case 4: dungeonType = eDungeonType.eDungeon_Under; break;
		}

        return dungeonType;
    }

    public string GetSpriteName()
    {
        eDungeonType eType = GetDungeonType();
        switch (eType)
        {
            case eDungeonType.eDungeon_Castle_Easy:     return "btn_fortress_01";
            case eDungeonType.eDungeon_Castle_Nomarl:   return "btn_fortress_02";
            case eDungeonType.eDungeon_Castle_Hard:     return "btn_fortress_03";
            case eDungeonType.eDungeon_Under:           return "btn_fortress_dungeon";
        }

        // None and any unmapped type get this default sprite.
        return "btn_guildcon_non";
    }
}
