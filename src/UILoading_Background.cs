/*
 * Sets the loading background from a loading record and shows the object; a null record changes
 * nothing.
 */
using UnityEngine;


public class UILoading_Background : MonoBehaviour 
{
	public UITextureFromAssetBundle backgroundTexture = null;
	
	void OnDestroy()
	{
		backgroundTexture = null;
	}
	
	public void Show(Record_Loading_Info i_recordLoadingInfo)
	{
		if (null == i_recordLoadingInfo)
			return;
		
		backgroundTexture.spriteName = i_recordLoadingInfo.BackgroundName;
		gameObject.SetActive(true);
	}
}
