/*
 * Classifies the screen's aspect ratio by rounding width over height times 100 and matching four
 * values.
 */
using UnityEngine;

public class ResolutionChaker : MonoBehaviour
{
	public enum eRatio
	{
		unknown			= 0,
		width_4_height_3,		// 4:3
		width_10_height_6,		// 5:3
		width_16_height_10,		// 16:10
		width_16_height_9,		// 16:9
	}
	
	public static eRatio GetCurrentResolution()
	{
		// 1024x768 gives 133, 800x480 gives 167, 1920x1080 gives 178; portrait screens such as
		// 768x1024 give 75 and fall to unknown.
		int temp = (int)Mathf.Round((float)Screen.width / (float)Screen.height * 100.0f);

		if (temp == 133)  // 4:3
		{
			return eRatio.width_4_height_3;
		}
		else if (temp == 167)  // 5:3
		{
			return eRatio.width_10_height_6;
		}
		else if (temp == 160)  // 16:10
		{
			return eRatio.width_16_height_10;
		}
		else if (temp == 178)  // 16:9
		{
			return eRatio.width_16_height_9;
		}

		return eRatio.unknown;
	}
}
