/*
 * Drives a networked avatar from received data: one component queues timed combo attacks and fires
 * them when their start tick arrives, and the other walks A* paths toward the latest network
 * destination. MoveProcess and SlightThrust first stop every running coroutine, so a new order
 * replaces the old one. MoveProcess waits until the unit is moveable. A repath loop then restarts
 * path following whenever the unit is updatePathLength or more from netDestination. Path following
 * computes a path, thins it with ModifyPath_Simple and IsStraightPath, and steps along the
 * waypoints each fixed update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class NetUnitComboAttckComponent : MonoBehaviour
{
    public struct ComboAttackInfo
    {
        private int comboAttackIndex;
        private long target_user_no;
        private int comboAttackStartTickCount;

        public ComboAttackInfo(int comboAttackIndex, long target_user_no, int startTickCount)
        {
            this.comboAttackIndex = comboAttackIndex;
            this.target_user_no = target_user_no;
            this.comboAttackStartTickCount = startTickCount;
        }

        public int ComboAttackIndex { get { return comboAttackIndex; } }
        public long TargetUserNo { get { return target_user_no; } }
        public int ComboAttackStartTickCount { get { return comboAttackStartTickCount; } }
    }
   
    protected Avatar_NetUnit master;
    /// <summary>
    /// Update only inspects the head, so a head entry with a later tick holds back every entry
    /// behind it, even ones already due.
    /// </summary>
    protected Queue<ComboAttackInfo> comboAttackInfos = new Queue<ComboAttackInfo>(maxQueueSize);

    public const int maxQueueSize = 10;

    public void Initialize(Avatar_NetUnit avatar)
    {
        this.master = avatar;
    }

    public void PushData(int comboAttackIndex, long target_user_no, int startTickCount)
    {
        // Caps the queue at maxQueueSize by dropping the oldest entry: an eleventh push discards
        // the first attack even if it has not fired.
        if (comboAttackInfos.Count >= maxQueueSize)
        { comboAttackInfos.Dequeue(); }

        comboAttackInfos.Enqueue(new ComboAttackInfo(comboAttackIndex, target_user_no, startTickCount));
    }

    public void ClearData()
    {
        comboAttackInfos.Clear();
    }

    /// <summary>
    /// Fires at most one attack per frame, so three due entries leave the queue over three
    /// consecutive frames.
    /// </summary>
    void Update()
    {
        if (comboAttackInfos.Count <= 0)
        { return; }

        ComboAttackInfo comboAttackInfo = comboAttackInfos.Peek();

        // Environment.TickCount counts milliseconds, so a start tick of now + 200 fires on the
        // first frame at least 200 ms later.
        if (comboAttackInfo.ComboAttackStartTickCount <= Environment.TickCount)
        {
            comboAttackInfos.Dequeue();

            master.CastComboAttackSetTarget(comboAttackInfo.ComboAttackIndex, comboAttackInfo.TargetUserNo);
        }
    }
}
public class NetUnitMoveComponent : MonoBehaviour
{
	protected Avatar_NetUnit			master
		= null;

	/// <summary>
	/// Filled by ModifyPath_Simple so that enumerating the stack yields waypoints from the path
	/// start to its end.
	/// </summary>
	protected Stack<Vector3> resultPath = new Stack<Vector3>(32);

	public float updatePathTime = 0.1f;
	public float updatePathLength = 0.5f;
	public float rotateSpeed = 12f;
	public bool isMoveable
	{
		get { return _isMoveabe; }
		protected set { _isMoveabe = value; }
	}
	private bool _isMoveabe = true;
	public bool isMoving { get; protected set; }

	public Vector3 netDestination = Vector3.zero;

	public void Initialize( Avatar_NetUnit avatar )
	{
		this.master = avatar;
	}

	//--------------------------------------------------------------------------------------------
	public void MoveProcess( Vector3 destination )
	{
		this.netDestination = destination;

		StopAllCoroutines();

		StartCoroutine( Coroutine_Wait() );
	}
	public void SlightThrust( Vector3 destination, Quaternion localRotation, float duration )
	{
		StopAllCoroutines();

		StartCoroutine( Coroutine_NetSlightThrust( destination, localRotation, duration ) );
	}
	//--------------------------------------------------------------------------------------------

	private IEnumerator Coroutine_Wait()
	{
		// Delays only when MoveProcess is called while immoveable, because Immoveable itself stops
		// every coroutine; it polls each fixed update until Moveable is called.
		while( !isMoveable )
		{
			yield return new WaitForFixedUpdate();
		}

		StartCoroutine( Coroutine_NetUpdatePath() );
	}

	public void Clear()
	{
		// Reset by hand because stopping the coroutine skips the isMoving = false at the end of
		// path following.
		isMoving = false;
		StopAllCoroutines();
	}
	public void Moveable() { isMoveable = true; }
	public void Immoveable()
	{
		isMoveable = false;
		StopAllCoroutines();
	}

	private IEnumerator Coroutine_NetSlightThrust( Vector3 destination, Quaternion localRotation, float duration )
	{
		Vector3 startedPosition = this.gameObject.transform.position;

		if( Vector3.Distance( startedPosition, destination ) > 2f )
			duration = 0.05f;

		float factor = 0f;

		while( factor < 1f )
		{
			// Advances by elapsed time over duration: with duration 0.2 and a 0.016 s frame,
			// factor grows 0.08 per frame and reaches 1 after 13 frames; Lerp clamps the overshoot
			// to the destination.
			factor += 1f / duration * Time.deltaTime;

			this.gameObject.transform.position = Vector3.Lerp( startedPosition, destination, factor );
			this.gameObject.transform.localRotation = localRotation;

			yield return new WaitForEndOfFrame();
		}
	}
		
	private IEnumerator Coroutine_NetUpdatePath()
	{
		// Started by name because StopCoroutine with a string only stops coroutines started
		// through the string overload.
		StartCoroutine( "Coroutine_NetPathfindMove" );
		
		while( true )
		{
			yield return new WaitForSeconds( updatePathTime );
			Vector3 tempDestination = netDestination;
			
			// Each restart searches again from the current position; once within updatePathLength
			// of the destination, restarts stop and the current run finishes.
			if( Vector3.Distance( this.gameObject.transform.position, tempDestination ) >= updatePathLength )
			{
				StopCoroutine( "Coroutine_NetPathfindMove" );
				StartCoroutine( "Coroutine_NetPathfindMove" );
			}
		}
	}	

	private IEnumerator Coroutine_NetPathfindMove()
	{
		// The unit's own grid blocker is off during the search so its cells do not block its own
		// path, and it is turned back on afterwards.
		if( null != master.figure )
			master.figure.EnableGridBlocker( false );

		Pathfinding.Path p = master.seeker.StartPath( transform.position, netDestination );

		AstarPath.WaitForPath( p );

		if( null != master.figure )
			master.figure.EnableGridBlocker( true );

		if( p.error )
		{
			master.StartAction( "Animation", null, new object[] { "IDLE002", 1f, 0f, 0f, false } );
			yield break;
		}

		ModifyPath_Simple(p.vectorPath);

		Vector3 vPath = Vector3.zero;

		var enumerator = resultPath.GetEnumerator();

		isMoving = true;

		while( enumerator.MoveNext() )
		{
			vPath = enumerator.Current;

			Vector3 vDestDir = vPath - this.gameObject.transform.position;
			
			vDestDir.y = 0f;
			vDestDir.Normalize();
			
			// This exact comparison terminates because Vector3.MoveTowards returns the target
			// itself once it is within one step.
			while( transform.position != vPath )
			{
				MoveAnimation();

				yield return new WaitForFixedUpdate();

				if( this.gameObject.transform.forward != vDestDir )
					RotateTowards( vDestDir );

				this.gameObject.transform.position = Vector3.MoveTowards( master.gameObject.transform.position, vPath, master.formula.currentStatus.moveSpeed * Time.fixedDeltaTime );
			}

			master.LookAt( vPath );
		}

		isMoving = false;
	}

	protected virtual void RotateTowards( Vector3 dir )
	{
		if( dir.magnitude < Utils.Epsilon )
		{
			return;
		}
	
		Quaternion rotation = transform.rotation;
		Quaternion dest		= Quaternion.LookRotation( dir );
		
		// The Slerp fraction is rotateSpeed * deltaTime, for example 12 * 0.02 = 0.24 of the
		// remaining angle per call, so the turn slows as it closes.
		rotation = Quaternion.Slerp( rotation, dest, rotateSpeed * Time.deltaTime );

		transform.rotation = rotation;
	}
	
	protected void ModifyPath_Simple( List< UnityEngine.Vector3 > i_listPath )
	{
		resultPath.Clear();
		
		// Short paths are kept whole and pushed in reverse, so enumeration returns them in their
		// original order.
		if( i_listPath.Count < 3 )
		{
			for( int i = i_listPath.Count - 1; i >= 0; -- i )
				resultPath.Push( i_listPath[i] );
				
			return;
		}

		// Example with points P0..P4: P4 is pushed, then P3; if P3 is straight from P0,
		// enumeration gives P0, P3, P4, and if no point qualifies the whole path is kept.
		Vector3 vStickyPosition = i_listPath[ 0 ];
		resultPath.Push( i_listPath[ i_listPath.Count - 1 ] );
		
		Vector3 vDestination = Vector3.zero;
		
		// Walks back from the second-to-last point and stops at the first one in a straight line
		// from the start, keeping it and dropping every point before it except the start.
		for( int i = i_listPath.Count - 2; i >= 1; -- i )
		{
			vDestination = i_listPath[i];
			
			resultPath.Push( vDestination );
			
			if( IsStraightPath( vDestination, vStickyPosition ) )
				break;
		}
		
		resultPath.Push( i_listPath[0] );
	}

	/// <summary>
	/// Samples every 0.45 units up to and including i_vEnd, so a 1.0-unit segment is checked at
	/// 0.45, 0.9 and 1.0; any missing node, unwalkable node without tag 1, or height gap of 0.15 or
	/// more from the first node fails.
	/// </summary>
	protected bool IsStraightPath( Vector3 i_vStart, Vector3 i_vEnd )
	{
		Vector3 vCurrentPos = i_vStart;

		Pathfinding.GraphNode node = AstarPath.active.FindNode( vCurrentPos );

		if( node == null )
			return false;
		
		while( vCurrentPos != i_vEnd )
		{
			vCurrentPos = Vector3.MoveTowards( vCurrentPos, i_vEnd, 0.45f );

			Pathfinding.GraphNode currentNode = AstarPath.active.FindNode( vCurrentPos );

			if( currentNode == null )
				return false;

			if( currentNode.Walkable == false && currentNode.Tag != 1u )
				return false;

			if( Mathf.Abs( node.position.y - currentNode.position.y ) >= 0.15f )
				return false;

		}

		return true;
	}

	protected void MoveAnimation()
	{
		// Switches only from idle, so calling this every fixed step does not restart the move
		// animation; playback speed is current over base move speed, for example 6 / 4 = 1.5.
		if( master.figure.animation.IsPlaying( "IDLE001" ) || master.figure.animation.IsPlaying( "IDLE002" ) )
		{
			master.StartAction( "Animation", null, new object[] { "MOVE001", master.formula.currentStatus.moveSpeed / master.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed, 0f, 0.03f, false } );
		}
	}
}
