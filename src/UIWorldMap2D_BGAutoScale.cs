/*
 * Scales this object to the screen width and height times the GUI camera's orthographic size
 * whenever the screen size differs from lastWidth and lastHeight; Start takes the camera from the
 * select-character scene.
 */
using UnityEngine;

public class UIWorldMap2D_BGAutoScale : MonoBehaviour {
	
	public float Width	= 1280;
	public float Height = 720;
	Camera GUICamera;
	
	void Start ()
	{
		GUICamera = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().UIcamera;
	}
	
	float lastWidth;
	float lastHeight;
	void Update()
	{
		if( lastWidth == Screen.width && lastHeight == Screen.height )
			return;
		
		Vector3	scale = new Vector3( Screen.width * GUICamera.orthographicSize, Screen.height * GUICamera.orthographicSize, 1.0f  );
		transform.localScale = scale;
	}

	void OnDestroy() {
		GUICamera = null;
	}
}
