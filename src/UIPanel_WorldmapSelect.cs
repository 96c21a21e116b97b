/*
 * Drives the world map selection camera and an optional FPS readout. Start eases Camera.main to
 * height 36, and dragging is unlocked only when that tween completes. A drag sets a clamped target
 * x and z. Update eases the camera toward that target every frame and keeps its height.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using GameMessage;
using GameMessage.Services;

public class UIPanel_WorldmapSelect : MonoBehaviour 
{
	public UILabel		frame;
	public bool			showFPS = false;
	
	// 카메라 처리.
	public Camera		UIcamera;
	/// <summary>
	/// Drag bounds for the camera's x and z, in world units.
	/// </summary>
	public float		X_Min	= 84;
	public float		X_Max	= 127;
	public float		Z_Min	= 14;
	public float		Z_Max	= 124;
	public bool			IsCameraLock {get {return isCameraLock;}}

	
	private float		accum	= 0;
	private int			frames	= 0;
	private float		timeleft;
	
	private float		targetPosX;
	private float		targetPosZ;	
	private bool		isCameraLock = true;
	
	public float		updateInterval = 0.5f;
	
	// ======================================================================
	void Awake()
	{
		isCameraLock = true;
	}
	
	// ======================================================================
	IEnumerator Start()
	{
		timeleft = updateInterval;
		
		targetPosX = Camera.main.transform.position.x;
		targetPosZ = Camera.main.transform.position.z;
		
		Vector3 curPos = Camera.main.transform.position;
		Vector3 dstPos = new Vector3(curPos.x, 36, Camera.main.transform.position.z);
		
		// When the tween ends, iTween calls MoveCameraComplete on this object, which clears
		// isCameraLock.
		MoveCamera(dstPos, 0.7f);
		
		
		yield break;
	}
		
	// ======================================================================
	void OnDestroy()
	{
		frame = null;
		UIcamera = null;
	}
	
	// ======================================================================	
	public void MoveCamera(Vector3 i_pos, float i_time)
	{
		iTween.MoveTo(Camera.main.gameObject, 
						  iTween.Hash("position", i_pos, "time", i_time, "easetype", iTween.EaseType.easeOutQuint,
						 "oncompletetarget", this.gameObject, "oncomplete", "MoveCameraComplete"));
	}
	
	// ======================================================================
	void MoveCameraComplete()
	{
		isCameraLock = false;
	}
	
	void Update() 
	{
		if (showFPS)
		{
			if (!frame.gameObject.activeSelf)
				frame.gameObject.SetActive(true);
			
			timeleft -= Time.deltaTime;
	       	// Adds up per-frame rates scaled by timeScale; dividing by frames gives the average
	       	// over the interval.
	       	accum += Time.timeScale / Time.deltaTime;
	       	++frames;
			
			// Interval ended - update GUI text and start new interval
			if (timeleft <= 0.0)
			{
				float fps   = accum / frames;
				string tmp	= string.Format("{0:F2} FPS", fps);
				frame.text	= tmp;
				// Red below 10 FPS, yellow from 10 up to 30, green at 30 or more.
				if (fps < 10)
				{
					frame.color = Color.red;
				}else if (fps < 30)
				{
					frame.color = Color.yellow;
				}else
				{
					frame.color = Color.green;
				}
				
				timeleft = updateInterval;
				accum = 0;
				frames = 0;
			}
		}
		
		Vector3 dstPos = new Vector3(targetPosX, Camera.main.transform.position.y, targetPosZ);
		// Closes 10% of the remaining x/z gap each frame, so a 10-unit gap becomes 9, then 8.1.
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, dstPos, 0.1f);
	}	
	
	public void OnDrag(Vector2 i_vDelta)
	{
		if(isCameraLock)
			return;
		
		// Halves the drag and moves the target against it: at x 100, a drag of 20 gives 90.
		i_vDelta = i_vDelta * 0.5f;
		
		
		float x, z;
		Vector3 cameraPos = Camera.main.transform.position;
		x = cameraPos.x;
		z = Camera.main.transform.position.z;
		
		// An axis moves only while the camera's current position is inside its bounds, and the
		// result is clamped to them.
		if(x >= X_Min && x <= X_Max)
		{
			x += -i_vDelta.x;
			if(x < X_Min)
				x = X_Min;
			if(x > X_Max)
				x = X_Max;
		}
		if(z >= Z_Min && z <= Z_Max)
		{
			z += -i_vDelta.y;
			if(z < Z_Min)
				z = Z_Min;
			if(z > Z_Max)
				z = Z_Max;
		}
			
		targetPosX = x;
		targetPosZ = z;
		
	}
	
	void OnClick_Back()
	{
	}
}
