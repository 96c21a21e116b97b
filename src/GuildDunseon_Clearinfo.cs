using UnityEngine;
using System;
using UIWidgets;
using LitJson;

/// <summary>
/// Record of the last cleared guild dungeon mission and its clear time.
/// </summary>
public class GuildDunseon_Clearinfo
{
    public int        mission_index;      // 클리어한 챕터 미션 인덱스
    public DateTime   update_date = DateTime.MinValue; // 기밀문서에서 마지막으로 클리어한 시간.
    public int        play_sec;           // 클리어한 시간.
    public string     public_data = string.Empty; // reserved

    public void Clear()
    {
        mission_index	= 0;
        update_date		= DateTime.MinValue;
        play_sec		= 0;
        public_data		= string.Empty;
    }
}
