/*
 * Drives a follow camera around a target avatar. A View describes where the camera should sit:
 * angle, offset, distance and FOV. Assigning targetView turns it into m_distanceFromTarget and
 * targetRotation, and each FixedUpdate smooths the transform toward targetPosition and
 * targetRotation unless skipUpdate is set. SetView snaps there, InterpolationView lets the
 * smoothing glide there, and coroutines for curve-driven moves, target changes and distance
 * adjustment take over or rewrite the same fields. Shake, push and FOV effects are layered on
 * through shakeObject, ActionMove and iTween.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class CameraController : MonoBehaviour
{
	/// <summary>
	/// A camera placement relative to the target; the curves, curveDuration and fov are read only
	/// by the coroutine that CustomInterpolationView starts.
	/// </summary>
	[System.Serializable]
	public class View
	{
		public Vector3 offset = Vector3.zero;
		public Vector3 angle  = new Vector3(30.0f, 30.0f, 0.0f);
		public float distanceFromTarget = 10.0f;
		
		public AnimationCurve curveSlide = new AnimationCurve(new Keyframe(0.0f, 0.0f), new Keyframe(1.0f, 1.0f));
		public AnimationCurve curveRotation = new AnimationCurve(new Keyframe(0.0f, 0.0f), new Keyframe(1.0f, 1.0f));
		public AnimationCurve curveDistance = new AnimationCurve(new Keyframe(0.0f, 0.0f), new Keyframe(1.0f, 1.0f));
		public float curveDuration = 1.0f;
		public float fov = 10.0f;
		
		public View() {}
		
		/// <summary>
		/// Copies each field; AnimationCurve is a class, so the copy shares its three curves with
		/// the source.
		/// </summary>
		public View(View view)
		{
			this.offset             = view.offset;
			this.angle              = view.angle;
			this.distanceFromTarget = view.distanceFromTarget;

			this.curveSlide     = view.curveSlide;
			this.curveRotation  = view.curveRotation;
			this.curveDistance  = view.curveDistance;
			this.curveDuration  = view.curveDuration;
			this.fov            = view.fov;
		}
		/// <summary>
		/// All other fields keep their defaults: zero offset, the default curves and fov 10.
		/// </summary>
		public View(Vector3 i_angle, float i_fDistanceFromTarget)
		{
			this.angle = i_angle;
			this.distanceFromTarget = i_fDistanceFromTarget;
		}
	}
	
	/// <summary>
	/// A short positional kick: while playing, OnFixedUpdate adds direction × distance × (1 −
	/// curve(t)) to the camera position for duration seconds.
	/// </summary>
	[System.Serializable]
	public class ActionMove
	{
		public float duration = 0.2f;
		public float distance = 1.0f;
		public AnimationCurve curve = new AnimationCurve(new Keyframe(0.0f, 1.0f), new Keyframe(1.0f, 0.0f));
		public Vector3 direction { get; set; }
		public float timeElapsed { get; set; }
		public bool playing { get; set; }
	}
	
	protected Avatar _targetAvatar;	
	public virtual Avatar targetAvatar
	{
		get { return _targetAvatar; }
		set { _targetAvatar = value; }
	}
	public float moveSpeed     = 5.0f;
	public float rotationSpeed = 5.0f;
	
	public GameObject shakeObject;
	public bool skipUpdate;
	[SerializeField] protected ActionMove actionMove = null; 
	public ActionMove ActionMove1
	{
		get { return actionMove; }
	}
	[SerializeField] protected ActionMove actionMove2 = null;
	public ActionMove ActionMove2
	{
		get { return actionMove2; }
	}
	
	public List<View> presetViewList = new List<View>();
	
	Vector3 m_offset = Vector3.zero;
	Vector3 m_distanceFromTarget = Vector3.zero;

	Vector3 m_velocityPosition = Vector3.zero;
	Vector3 m_velocityRotation = Vector3.zero;
	
	private Vector3 targetRotation { get; set; }
	
	/// <summary>
	/// This is where the camera should stand: the avatar's position plus the view offset, raised by
	/// half the avatar's height, then moved back along the view direction by m_distanceFromTarget
	/// times DynamicDistance. Example: an avatar at the origin with height 2, a view looking along
	/// +z at distance 10 and DynamicDistance 1 give (0, 1, −10).
	/// </summary>
	private Vector3 targetPosition
	{
		get
		{
			if (null == _targetAvatar)
				return Vector3.zero;
			
			Vector3 position = _targetAvatar.transform.position + m_offset;
			position.y += _targetAvatar.height * 0.5f;
			position -= m_distanceFromTarget * DynamicDistance;
			
			return position;
		}
	}
	
	float ModCameraDistance = 1.0f;
	/// <summary>
	/// The value is only stored; it scales distance the next time targetView is assigned, and only
	/// in camera mode 0.
	/// </summary>
	public void SetModCameraDistance(float distance)
	{
		this.ModCameraDistance = distance;
	}
	
	float DynamicDistance = 1.0f;
	/// <summary>
	/// In camera mode 1 the camera backs off in proportion to how far pos is from the target: 15
	/// units gives 3 × the view distance, and anything under 5 units stays at 1 ×. Other modes
	/// reset the factor to 1.
	/// </summary>
	public void SetModCameraPoint(Vector3 pos)
	{
		if (null == this._targetAvatar)
			return;
		
		if(GameOption.cameraMode == 1)
		{

			float distance = Vector3.Distance(this._targetAvatar.transform.position, pos) * 0.2f;
			DynamicDistance = Mathf.Max(1.0f, distance);
		}
		else
			DynamicDistance = 1.0f;
	}
	
	private View m_targetView = null;
	private View targetView
	{
		get { return this.m_targetView; }
		// Callers check for null before assigning, because the setter reads value at once.
		set
		{
			this.m_targetView = value;
			
			targetRotation    = value.angle;
			m_offset          = value.offset;
			
			float modCamDist = 1.0f;
			if(GameOption.cameraMode == 0)
				modCamDist = ModCameraDistance;
			

			// Example: distance 10 with ModCameraDistance 1.2 in mode 0 gives 10 × 1.4 × 1.2 =
			// 16.8 on a 4:3 screen and 12 on other ratios.
			if(ResolutionChaker.GetCurrentResolution() == ResolutionChaker.eRatio.width_4_height_3){
				m_distanceFromTarget = Quaternion.Euler(targetRotation) * Vector3.forward * (value.distanceFromTarget*1.4f*modCamDist);
			}else
				m_distanceFromTarget = Quaternion.Euler(targetRotation) * Vector3.forward * value.distanceFromTarget * modCamDist;
		}
	}
	
	[SerializeField] private int beginTestPreset = 1;
	
	[SerializeField] private int endTestPreset   = 3;
	
	[SerializeField] private bool beginTest;
	
	// Use this for initialization
	void Start()
	{
		// The FOV captured here is what FOV shakes and UsingCameraAnimator(false) return to.
		positionNow   = transform.position;
		m_fOriginFOV  = Camera.main.fieldOfView;

		// Snaps to preset 0 if the list has one; with an empty list targetView stays unset.
		SetView(0);
	}
	
	Vector3 positionNow = new Vector3();
	
	/// <summary>
	/// Builds a fresh view from only the preset's angle and distance, turned by the heading that
	/// looks opposite the avatar's forward, so preset angles are measured relative to the avatar's
	/// facing. Offset and fov fall back to View defaults.
	/// </summary>
	public virtual void FocusAvatar( Avatar i_avatar, View i_view )
	{
		if ( null == i_view )
			return;
		
		View tempView = new View(i_view.angle, i_view.distanceFromTarget);
		
		Quaternion quaternion = Quaternion.LookRotation( -i_avatar.transform.forward );
		Vector3    rotation   = quaternion.eulerAngles;
		
		tempView.angle        += rotation;
		
		_targetAvatar = i_avatar;
		this.SetView( tempView );
	}
	
	/// <summary>
	/// Sets the view.
	/// </summary>
	/// <param name='i_view'>
	/// The view to apply immediately.
	/// </param>
	public virtual void SetView( View i_view )
	{
		if ( null == i_view )
			return;
		
		// Setting targetView first fills targetRotation and m_distanceFromTarget, which the next
		// lines read; positionNow is moved too, so the per-update smoothing starts from the new
		// spot instead of gliding from the old one.
		targetView           = i_view;
		
		transform.rotation   = Quaternion.Euler( targetRotation );
		transform.position   = targetPosition;
		positionNow = targetPosition;
	}
	
	public virtual void SetView( int i_iPreset )
	{
		if ( presetViewList.Count <= i_iPreset )
			return;
		
		View view = presetViewList[i_iPreset];
		
		SetView( view );
	}
	
	/// <summary>
	/// Only the goal changes here; OnFixedUpdate then eases the camera there over several updates.
	/// </summary>
	public virtual void InterpolationView( View i_view )
	{
		if ( null == i_view )
			return;
		
		targetView = i_view;		
	}
	
	public virtual void InterpolationView( int i_iPreset )
	{
		if ( presetViewList.Count <= i_iPreset )
			return;
		
		View view = presetViewList[i_iPreset];
		
		targetView = view;
	}
	
	/// <summary>
	/// Plays the preset's curves instead of the usual smoothing. The coroutine sets skipUpdate and
	/// does not clear it, and it moves the transform without changing targetView.
	/// </summary>
	public virtual void CustomInterpolationView( int i_iPreset )	
	{
		if ( presetViewList.Count <= i_iPreset )
			return;
		
		StartCoroutine( coroutine_interpolation(presetViewList[i_iPreset]) );
	}
	
	/// <summary>
	/// 카메라 흔들기
	/// </summary>
	public virtual void Shake( float i_fAmount, float i_fTime )
	{
		// Shakes on x and y only; the shake reaches the camera because OnFixedUpdate adds
		// shakeObject's position every update.
		iTween.ShakePosition(shakeObject, new Vector3(i_fAmount,i_fAmount, 0), i_fTime);
	}
	
	/// <summary>
	/// 흔들기 오브젝트 초기화
	/// </summary>
	public void ResetShakeObject()
	{
		if(null == shakeObject)
			return;
		
		// Zeroing the shake object removes the offset that OnFixedUpdate adds from it.
		shakeObject.transform.position = Vector3.zero;
	}
	
	//기본값으로 추가
	public float shakeAmount = 0.3f;
	public float shakeTime   = 0.4f;
	public virtual void Shake()
	{
		Shake( shakeAmount, shakeTime);
	}

    public virtual void SetViewPortRect(Rect i_rect)
    {
        gameObject.camera.rect = i_rect;
    }
	
	/// <summary>
	/// Restarts the kick even if one is already playing; the direction is normalized, so its
	/// strength comes only from actionMove.distance.
	/// </summary>
	public virtual void AddActionForce( Vector3 direction )
	{
		this.actionMove.direction = direction.normalized;
		this.actionMove.timeElapsed = 0.0f;
		this.actionMove.playing = true;
	}
	
	public virtual void AddActionZoom()
	{
		this.actionMove2.direction = Camera.main.gameObject.transform.forward;
		this.actionMove2.timeElapsed = 0.0f;
		this.actionMove2.playing = true;
	}
	
	void FixedUpdate()
	{
		this.OnFixedUpdate();
	}
	
	protected virtual void OnFixedUpdate()
	{
		if ( skipUpdate )
			return;
		
		// moveSpeed is a SmoothDamp smooth time, so a larger value makes the camera follow more
		// slowly. shakeObject must be assigned, because its position is added on every update.
		positionNow = Vector3.SmoothDamp(positionNow, targetPosition, ref m_velocityPosition, moveSpeed) + shakeObject.transform.position;
		
		Vector3 rotation = transform.rotation.eulerAngles;

		// Each axis uses SmoothDampAngle, so a turn from 350° to 10° takes the short 20° way;
		// rotationSpeed is likewise a smooth time.
		rotation.x = Mathf.SmoothDampAngle( rotation.x, targetRotation.x, ref m_velocityRotation.x, rotationSpeed );
		rotation.y = Mathf.SmoothDampAngle( rotation.y, targetRotation.y, ref m_velocityRotation.y, rotationSpeed );
		rotation.z = Mathf.SmoothDampAngle( rotation.z, targetRotation.z, ref m_velocityRotation.z, rotationSpeed );

		Quaternion rot = Quaternion.Euler(rotation);
		
		Vector3 pos = positionNow;
		if(!this.actionMove.playing)
		{
			transform.rotation = rot;
			transform.position = pos;
			return;
		}
		// Example with the default curve (1 at the start, 0 at the end), duration 0.2 and distance
		// 1: at 0.1 s the curve is 0.5, so factor is 0.5 and the camera is pushed 0.5 along
		// direction. The gap goes to the transform only, so it never builds up in positionNow, and
		// the camera returns once playing ends.
		float factor   = 1.0f - this.actionMove.curve.Evaluate( Mathf.Clamp01( this.actionMove.timeElapsed / this.actionMove.duration ) );
		Vector3 posGap = this.actionMove.direction * this.actionMove.distance * factor;
		this.actionMove.timeElapsed += Time.fixedDeltaTime;
		if ( this.actionMove.timeElapsed >= this.actionMove.duration )
		{
			this.actionMove.direction = Vector3.zero;
			this.actionMove.playing = false;
		}
		
		pos += posGap;
		
		transform.rotation = rot;
		transform.position = pos;
	}

	/// <summary>
	/// Moves the camera directly along the view's own curves: offset slides from zero, angle from
	/// the current rotation, distance from the current length of m_distanceFromTarget, and FOV
	/// follows the distance curve. Each step is placed around _targetAvatar, which must be set.
	/// </summary>
	IEnumerator coroutine_interpolation( View view  )
	{
		this.skipUpdate = true;
		Vector3 rotationBegin = this.transform.rotation.eulerAngles;
		float distanceBegin   = m_distanceFromTarget.magnitude;
		float beginFov = Camera.main.fieldOfView;

		foreach ( float factor in RealTimeLoops.LinearFactor( view.curveDuration, 1.0f ) )
		{
			float factorSlide    = view.curveSlide.Evaluate( factor );
			float factorRotation = view.curveRotation.Evaluate( factor );
			float factorDistance = view.curveDistance.Evaluate( factor );
			
			Vector3 offset = MathTA.LerpEx( Vector3.zero, view.offset, factorSlide );
			Vector3 angle  = MathTA.LerpEx( rotationBegin, view.angle, factorRotation );
			float distance = MathTA.LerpEx( distanceBegin, view.distanceFromTarget, factorDistance );
			
			Quaternion rotation = Quaternion.Euler( angle );
			Vector3 position    = _targetAvatar.transform.position + offset + ( new Vector3( 0, _targetAvatar.height * 0.5f, 0 ) ) - ( rotation * Vector3.forward * distance );

			transform.rotation = rotation;
			transform.position = position;

			float fov = MathTA.LerpEx(beginFov , view.fov, factorDistance);

			Camera.main.fieldOfView = fov;
			
			yield return new WaitForFixedUpdate();
		}
	}
	
	float m_fOriginFOV;
	int m_iCompleteCount;
	public virtual void CameraFOVShaking( float i_fAddValue, float i_fTime, iTween.EaseType easeType ) 
	{
		// The counter is reset so OnCameraFOVShakingComplete counts only completions from this
		// run.
		m_iCompleteCount = 0;
		iTween.ValueTo(gameObject, iTween.Hash("from", m_fOriginFOV, "to", m_fOriginFOV + i_fAddValue, "time", i_fTime, "looptype", iTween.LoopType.pingPong, "easetype", easeType, "onupdate", "OnCameraFOVShakingUpdate","onComplete","OnCameraFOVShakingComplete"));
	}
	
	void OnCameraFOVShakingUpdate(float i_fValue)
	{
		Camera.main.fieldOfView = i_fValue;
	}
	
	void OnCameraFOVShakingComplete() // 딱 1회만 콜을 날리는게 아니라 2회 날림. 그래서 카운트로 체크해서 첫번째 호출에서 그냥 리턴시키는 조건을 걸어둠
	{
		m_iCompleteCount++;
		if(m_iCompleteCount > 1)
		{
			iTween.Stop(gameObject);
			Camera.main.fieldOfView = m_fOriginFOV;
		}
	}
	
	bool m_bAutoDistanceChange;
	[SerializeField] float m_fMinusMaxDistance = 0.0f;	// -1이 최대
	[SerializeField] float m_fAddMaxDistance = 0.0f;		// 1이 최대
	[SerializeField] float m_fChangeStartDistance = 0.0f;
	[SerializeField] float m_fChangeEndDistance = 0.0f;
	List<Avatar> m_compareGroup;

	/// <summary>
	/// If auto distance is already in the requested state the call returns at once, so new
	/// parameters take effect only after turning it off first. The list is kept by reference, not
	/// copied.
	/// </summary>
	public virtual void SetAutoDistanceChange( bool i_bTurnOn, float i_fMinusMaxDistance = 0.0f, float i_fAddMaxDistance = 0.0f, float i_fChangeStartDistance = 0.0f, float i_fChangeEndDistance = 0.0f, List<Avatar> i_avatars = null )
	{		
		if ( m_bAutoDistanceChange == i_bTurnOn )
			return;
		
		m_bAutoDistanceChange = i_bTurnOn;
		
		if ( m_bAutoDistanceChange )
		{
			m_fMinusMaxDistance = i_fMinusMaxDistance;
			m_fAddMaxDistance = i_fAddMaxDistance;
			m_fChangeStartDistance = i_fChangeStartDistance;
			m_fChangeEndDistance = i_fChangeEndDistance;
			m_compareGroup = i_avatars;
			
			StartCoroutine("Coroutine_DistanceCalculating");
		}
		else
		{
			StopCoroutine("Coroutine_DistanceCalculating");
		}
	}

	/// <summary>
	/// Wraps the single avatar in m_compareGroup. When that field holds a list passed to the other
	/// overload, Clear empties the caller's own list.
	/// </summary>
	public virtual void SetAutoDistanceChange( bool i_bTurnOn, float i_fMinusMaxDistance = 0.0f, float i_fAddMaxDistance = 0.0f, float i_fChangeStartDistance = 0.0f, float i_fChangeEndDistance = 0.0f, Avatar i_compareAvatar = null )
	{		
		if ( m_bAutoDistanceChange == i_bTurnOn )
			return;
		
		m_bAutoDistanceChange = i_bTurnOn;
		
		if ( m_bAutoDistanceChange )
		{
			m_fMinusMaxDistance = i_fMinusMaxDistance;
			m_fAddMaxDistance = i_fAddMaxDistance;
			m_fChangeStartDistance = i_fChangeStartDistance;
			m_fChangeEndDistance = i_fChangeEndDistance;
			
			if ( null == m_compareGroup )
				m_compareGroup = new List<Avatar>();
			else
				m_compareGroup.Clear();
			
			m_compareGroup.Add( i_compareAvatar );
			
			StartCoroutine("Coroutine_DistanceCalculating");
		}
		else
		{
			if ( null != m_compareGroup )
				m_compareGroup.Clear();
			
			StopCoroutine("Coroutine_DistanceCalculating");
		}
	}
	
	/// <summary>
	/// Unlike the overloads, this leaves m_compareGroup and the last computed distance as they are.
	/// </summary>
	public void StopAutoDistanceChange()
	{
		this.m_bAutoDistanceChange = false;
		StopCoroutine("Coroutine_DistanceCalculating");
	}
	
	/// <summary>
	/// Once per frame, finds the nearest living avatar in m_compareGroup other than the target, or
	/// −1 if there is none or the target is null or dead. It then rewrites m_distanceFromTarget
	/// from the base view distance, replacing the value targetView set and leaving out
	/// ModCameraDistance and the 4:3 scale.
	/// </summary>
	IEnumerator Coroutine_DistanceCalculating()
	{
		while(true)
		{
			float fClosestDistance = -1.0f;
			float fDistance = 0.0f;
			
			if (null != _targetAvatar && false == _targetAvatar.formula.isDead )
			{
				for ( int i = 0; i < m_compareGroup.Count; i++ )
				{
					if ( _targetAvatar == m_compareGroup[i] )
						continue;

					if ( null == m_compareGroup[i] || null == m_compareGroup[i].gameObject || m_compareGroup[i].gameObject.IsDestroyed() )
						continue;
					fDistance = Vector3.Distance( _targetAvatar.gameObject.transform.position, m_compareGroup[i].gameObject.transform.position );
					if (fClosestDistance < 0.0f)
						fClosestDistance = fDistance;
					else
					{
						if ( fClosestDistance > fDistance )
							fClosestDistance = fDistance;
					}
				}
			}
			
			// Below the start distance (including −1) the base distance is used, and at or past
			// the end distance the full add is applied. In between, the extra is lerped from the
			// minus value to the add value. Example: start 5, end 15, minus −1, add 1 and nearest
			// 7.5 give t = 0.25 and −0.5, so 10 becomes 9.5.
			if (m_fChangeStartDistance <= fClosestDistance)
			{
				if (m_fChangeEndDistance <= fClosestDistance)
				{
					m_distanceFromTarget = Quaternion.Euler(targetRotation) * Vector3.forward * (targetView.distanceFromTarget + m_fAddMaxDistance);
				}
				else
				{
					float fGapFactor = Mathf.Lerp(m_fMinusMaxDistance, m_fAddMaxDistance, (fClosestDistance - m_fChangeStartDistance) / (m_fChangeEndDistance - m_fChangeStartDistance));
					m_distanceFromTarget = Quaternion.Euler(targetRotation) * Vector3.forward * (targetView.distanceFromTarget + fGapFactor);
				}
			}
			else
			{
				m_distanceFromTarget = Quaternion.Euler(targetRotation) * Vector3.forward * targetView.distanceFromTarget;
			}
			
			yield return new WaitForEndOfFrame();
		}
	}
	
	bool m_bUsingCameraAnimator = false;
	/// <summary>
	/// True hands the transform over by suspending the update; false restores the Start-time FOV
	/// and resumes the update.
	/// </summary>
	public virtual void UsingCameraAnimator( bool i_bUsing )
	{
		m_bUsingCameraAnimator = i_bUsing;
		
		if ( m_bUsingCameraAnimator )
		{
			this.skipUpdate = true;
		}
		else
		{	
			Camera.main.fieldOfView = m_fOriginFOV;
			skipUpdate = false;
		}
	}
	
	public void CopyCameraControllerInfo(CameraController sourceCameraController)
	{
		// 인게임카메라 컨트롤러의 정보를 로비 카메라 컨트롤러로 복사하자
		if (null == sourceCameraController)
			return;
		
		this.moveSpeed = sourceCameraController.moveSpeed;
		this.rotationSpeed = sourceCameraController.rotationSpeed;
		
		this.presetViewList.Clear();
		
		for ( int i = 0; i < sourceCameraController.presetViewList.Count; i++ )
		{
			// Each preset gets a new View, but its curves are still shared, as in the copy
			// constructor.
			this.presetViewList.Add( new View( sourceCameraController.presetViewList[i] ) );
		}

		// The ActionMove objects are shared, not copied, so both controllers read and change the
		// same kick state.
		this.actionMove = sourceCameraController.ActionMove1;
		this.actionMove2 = sourceCameraController.ActionMove2;

		if ( null != sourceCameraController.shakeObject )
			this.shakeObject = sourceCameraController.shakeObject;
		
		this.shakeAmount = sourceCameraController.shakeAmount;
		this.shakeTime = sourceCameraController.shakeTime;
	}

	public virtual void InterpolationTargetChange()
	{
		StartCoroutine( Coroutine_InterpoationTargetChange() );
	}

	/// <summary>
	/// Moves linearly over one second, using frame time, toward the goal captured at the start. At
	/// the end only the position is snapped; OnFixedUpdate finishes the rotation once skipUpdate is
	/// cleared.
	/// </summary>
	IEnumerator Coroutine_InterpoationTargetChange()
	{
		skipUpdate = true;
		
		float accDeltaTime = 0.0f;
		
		float interpolationTime = 1.0f;
		
		Vector3 sourcePoint = this.transform.position;
		Quaternion sourceRotation = this.transform.rotation;
		
		Vector3 destinationPoint = targetPosition;
		Quaternion destinationRotation = Quaternion.Euler(targetRotation);
		
		while (true)
		{
			accDeltaTime += Time.deltaTime;
			
			if (accDeltaTime >= interpolationTime)
			{
				break;
			}
			
			float factor1 = accDeltaTime / interpolationTime;

			transform.position = Vector3.Lerp(sourcePoint, destinationPoint, factor1);
			transform.rotation = Quaternion.Lerp(sourceRotation, destinationRotation, factor1);
			
			yield return new WaitForEndOfFrame();
		}
		
		transform.position = destinationPoint;
		
		skipUpdate = false;
	}
}
