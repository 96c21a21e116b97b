/*
 * Base for HUD sprites that fly from their current position to destination over arriveTime
 * seconds. Go activates the object, records the start point and resets the timer. Each Update then
 * advances the movement, and once the time is used up it plays the arrival sound and calls
 * OnArriveDestination, which subclasses override.
 */
using UnityEngine;
using System.Collections;

public class UI_HUD_MoveToPosition : MonoBehaviour
{
	public PlaySoundOneShot		startSound;
	public PlaySoundOneShot		arriveSound;
	
	// --- 객체에 관한 변수
	public Vector3	destination			=	Vector3.zero;
	public float	arriveTime			=	1.0f;
	
	// --- 내부에서 사용하는 변수들
	protected bool			moveToPositionFlag	=	false;
	protected Vector3		startPosition		=	Vector3.zero;
	protected float			arriveTimeAcc		=	0;
	protected Transform		objectTransform;

	// ----------------------
	
   
	void Start()
	{
		// Cached for MoveToPositionProcess; Unity runs Start before the first Update.
		objectTransform	=	gameObject.transform;
	}

    
    void Update() { OnUpdate(); }


    protected virtual void OnUpdate()
    {
        if (!gameObject.activeInHierarchy)
            return;

        MoveToPositionProcess();
    }

	// -----------
	
	public virtual void Go()
	{
		gameObject.SetActive( true );
		
		moveToPositionFlag	=	true;
		arriveTimeAcc		=	0;
		startPosition		=	gameObject.transform.position;
	
		if( null != startSound )
		{
			startSound.Play();
		}
	}

	// ----------------------
	void MoveToPositionProcess()
	{
		if( !moveToPositionFlag )
			return;

		arriveTimeAcc	+=	Time.deltaTime;
		// The arrival hook runs before the final position write, so the last Lerp below still
		// places the object at destination.
		if( arriveTimeAcc >= arriveTime )
		{
			moveToPositionFlag	=	false;
			
			if( null != arriveSound )
			{
				arriveSound.Play();
			}

			OnArriveDestination();
		}

		// The square root eases out: with arriveTime 1 and 0.25 s elapsed, the object is already
		// halfway. Past the end the ratio exceeds 1, which Vector3.Lerp clamps.
		float	funcAccTime	=	Mathf.Sqrt( (arriveTimeAcc)/(arriveTime) );
		objectTransform.position	=	Vector3.Lerp( startPosition, destination, funcAccTime );
	}
	
	
	IEnumerator Coroutine_MoveToPosition()
	{
		if( null != startSound )
		{
			startSound.Play();
		}
		
		Vector3 vPositionStart 	= transform.position;
		foreach ( float factor in Loops.SinFactor(arriveTime, 1 ) )
		{
			transform.position	= Vector3.Lerp(vPositionStart, destination, factor);
			
			yield return new WaitForEndOfFrame();
		}
		
		if( null != arriveSound )
		{
			arriveSound.Play();
		}

		OnArriveDestination();
	}
	
	// ----------------------
	// virtual functions
	// ----------------------
	protected virtual void OnArriveDestination()
	{
	}
}
