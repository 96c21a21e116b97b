/*
 * Shows and toggles the camera distance option. OnClick flips GameOption.cameraMode and asks the
 * level camera to interpolate to it. Update notices the changed shared value on a later frame and
 * relabels the button, so the label follows the option whatever changes it.
 */
using UnityEngine;
using GameDataEditor;

public class UIButton_Level_Camera : MonoBehaviour
{
	//-------------------------------------------------------------------------
	// Private Variables
	//-------------------------------------------------------------------------

	private int		cameramode = -1;

	//-------------------------------------------------------------------------
	// Public Variables
	//-------------------------------------------------------------------------

	public UILabel	cameraLabel;
	
	//-------------------------------------------------------------------------
	// Unity Events
	//-------------------------------------------------------------------------
	private void Update()
	{
		if (cameramode == GameOption.cameraMode)
			return;

		// Mode 1 reads as near; every other value, including 0, reads as far.
		if (GameOption.cameraMode == 1)
		{
			cameraLabel.text	= LocaleString.Find("Level.Window.GameOption.GameSetting.Graphic.CameraMode.Near");
		}
		else
		{
			cameraLabel.text    = LocaleString.Find("Level.Window.GameOption.GameSetting.Graphic.CameraMode.Far");
		}
		cameramode = GameOption.cameraMode;
	}
	//-------------------------------------------------------------------------
	private void OnClick()
	{
		int		iCameraMode;

		// Only 1 goes to 0; any other value, even an unexpected one, becomes 1 (near).
		if (GameOption.cameraMode == 1)
			iCameraMode	= 0;
		else
			iCameraMode = 1;

		GameOption.cameraMode	= iCameraMode;
		if (null != SceneState_Level.instance)
			SceneState_Level.instance.mainCameraController.InterpolationView( GameOption.cameraMode );
	}
	//-------------------------------------------------------------------------
	private void OnDestroy()
	{
		cameraLabel = null;
	}
}
