/*
 * Holds a siege stage's index and name and maps three known indices to wave sprite names, falling
 * back to the normal sprite.
 */
using UnityEngine;
using System.Xml.Serialization;
using LitJson;

public class SiegeStageInfo
{
	public int			iIndex				= 0;
	public string		strStageName		= string.Empty;

	public string SpriteFarmeName
	{
		get
		{
			switch( iIndex )
			{
			case 100001: return "wave_normal";
			case 100002: return "wave_hard";
			case 100003:return "wave_veryhard";
			}
			return "wave_normal";
		}
	}
}
