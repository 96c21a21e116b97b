/*
 * Follows the target avatar along an authored camera path instead of the base controller's offset
 * view. In path mode, LateUpdate finds the path percent nearest the avatar, eases toward it,
 * places cameraTransform on the path, turns it to face the avatar and applies the path's FOV. In
 * base mode, FixedUpdate runs the inherited smoothing instead. Setting the target, leaving base
 * mode and target-change coroutines snap or blend the camera onto the path.
 */
using UnityEngine;
using System.Collections;

public sealed class PathCameraController : CameraController
{
	/// <summary>
	/// Each LateUpdate moves 30% of the remaining way, so the easing depends on frame rate.
	/// </summary>
	private const float lerpFactor = 0.3f;
	
	private CameraPath cameraPathData;
	private Transform targetAvatarTrasnform;
	private Transform cameraTransform;
	private float lastPercent;
	private bool useBaseCameraController;
	
	public Transform CameraTransform
	{
		get { return this.cameraTransform; }
		set { this.cameraTransform = value; }
	}
	
	/// <summary>
	/// A non-null avatar caches its transform and snaps the camera onto the path at once;
	/// cameraTransform must already be set for that snap.
	/// </summary>
	public override Avatar targetAvatar
	{
		get{ return base.targetAvatar; }
		set
		{
			if ( null != value )
			{
				base.targetAvatar 		= value;
				this.targetAvatarTrasnform 	= base.targetAvatar.gameObject.transform;
				
				this.PathCameraFirstUpdate();
			}
			else
			{
				base.targetAvatar 		= null;
				this.targetAvatarTrasnform 	= null;
			}
		} 
	}
	
	/// <summary>
	/// This empty Start replaces the base one, so the base start-up (capturing position and FOV,
	/// applying preset 0) does not happen here.
	/// </summary>
	void Start()
	{
	}

	void LateUpdate()
	{
		if (this.skipUpdate)
			return;
		
		if ( this.useBaseCameraController )
			return;
		
		this.PathCameraUpdate();
	}
	
	/// <summary>
	/// Switches to path mode without snapping; the next LateUpdate eases from lastPercent, which
	/// may still belong to an earlier path.
	/// </summary>
	public void SetCameraPath(CameraPath cameraPathData)
	{
		if (null == cameraPathData)
			return;
		
		this.useBaseCameraController = false;
		
		this.cameraPathData = cameraPathData;
	}
	
	/// <summary>
	/// Runs the inherited smoothing only in base mode, so the path update and the base update do
	/// not both run.
	/// </summary>
	void FixedUpdate()
	{
		if ( skipUpdate )
			return;
		
		if ( this.useBaseCameraController == false )
			return;
		
		this.OnFixedUpdate();
	}
	
	public void UseBaseCameraController(bool useBaseCameraController)
	{
		this.useBaseCameraController = useBaseCameraController;
		
		if ( this.useBaseCameraController == false )
		{
			this.PathCameraFirstUpdate();
		}
	}
	
	/// <summary>
	/// Overridden because the target change must move cameraTransform along the path, not this
	/// component's transform.
	/// </summary>
	public override void InterpolationTargetChange()
	{
		StartCoroutine( Coroutine_InterpoationTargetChange() );
	}
	
	IEnumerator Coroutine_InterpoationTargetChange()
	{
		skipUpdate = true;
		
		float accDeltaTime = 0.0f;
		
		float interpolationTime = 1.0f;
		
		float nearestPercent = this.cameraPathData.GetNearestPoint(this.targetAvatarTrasnform.position);
		this.lastPercent = nearestPercent;
		
		Vector3 sourcePoint = this.cameraTransform.position;
		Quaternion sourceRotation = this.cameraTransform.rotation;
		
		Vector3 destinationPoint = this.cameraPathData.GetPathPosition( nearestPercent, true ) + this.cameraPathData.transform.position;
		
		// The rotation is aimed from the camera's starting position, and the FOV jumps to the
		// path's value at once; position and rotation are set exactly at the end.
		Quaternion destinationRotation = Quaternion.LookRotation( this.targetAvatarTrasnform.position - this.cameraTransform.position );
		
		Camera.main.fieldOfView =  this.cameraPathData.GetPathFOV(nearestPercent);
		
		while (true)
		{
			accDeltaTime += Time.deltaTime;
			
			if (accDeltaTime >= interpolationTime)
			{
				break;
			}
			
			float factor1 = accDeltaTime / interpolationTime;
			
			this.cameraTransform.position = Vector3.Lerp(sourcePoint, destinationPoint, factor1);
			this.cameraTransform.rotation = Quaternion.Lerp(sourceRotation, destinationRotation, factor1);
			
			yield return new WaitForEndOfFrame();
		}
		
		this.cameraTransform.position = destinationPoint;
		this.cameraTransform.rotation = destinationRotation;
		
		this.skipUpdate = false;
	}
	
	private void PathCameraUpdate()
	{
		if (null == this.cameraPathData || null == this.targetAvatarTrasnform)
			return;
		
		float nearestPercent = this.cameraPathData.GetNearestPoint(this.targetAvatarTrasnform.position);
		// Example: lastPercent 0.2 and nearest 0.6 give 0.32, then 0.404 on the next update if the
		// avatar holds still.
		float appliedPercent = Mathf.Lerp(this.lastPercent, nearestPercent, PathCameraController.lerpFactor);
		this.lastPercent = appliedPercent;
		
		// The path position is offset by the path object's world position.
		Vector3 destinationPoint = this.cameraPathData.GetPathPosition( appliedPercent, true ) + this.cameraPathData.transform.position;
		
		this.cameraTransform.position = Vector3.Lerp(this.cameraTransform.position, destinationPoint, PathCameraController.lerpFactor);
		
		Quaternion destinationRotation = Quaternion.LookRotation( this.targetAvatarTrasnform.position - this.cameraTransform.position );
		
		this.cameraTransform.rotation = Quaternion.Slerp(this.cameraTransform.rotation, destinationRotation, PathCameraController.lerpFactor);

		Camera.main.fieldOfView = this.cameraPathData.GetPathFOV(appliedPercent);
	}
	
	/// <summary>
	/// Snaps with no easing and resets lastPercent, so later updates ease from here; the look
	/// direction is taken from the camera's position before it moves.
	/// </summary>
	private void PathCameraFirstUpdate()
	{
		
		if ( null == this.cameraPathData || null == this.targetAvatarTrasnform )
			return;
		
		float nearestPercent = this.cameraPathData.GetNearestPoint(this.targetAvatarTrasnform.position);
		this.lastPercent = nearestPercent;
		
		Vector3 destinationPoint = this.cameraPathData.GetPathPosition( nearestPercent, true ) + this.cameraPathData.transform.position;
		
		Quaternion destinationRotation = Quaternion.LookRotation( this.targetAvatarTrasnform.position - this.cameraTransform.position );
		
		this.cameraTransform.position = destinationPoint;
		this.cameraTransform.rotation = destinationRotation;
		
		Camera.main.fieldOfView = this.cameraPathData.GetPathFOV(nearestPercent);
	}
}
