/*
 * Moves a raid avatar along A* paths only while IsNetLocal() is true; each entry point and loop
 * iteration checks it and abandons work once it turns false. MoveProcess stores the destination
 * and waits until the unit is moveable. A repath loop then restarts path following whenever the
 * unit is updatePathLength or more from the destination. Paths are simplified by a binary search
 * over straight-line reachability into a forward-ordered list, and a completed walk switches the
 * unit to IDLE002 unless it is dead. Initialize must run first, since isMoveable starts false and
 * OwnerNetUnit is read everywhere.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class NetLocalUnitMoveComponent : MonoBehaviour
{
    private Avatar_NetRaid		OwnerNetUnit 
		= null;

	/// <summary>
	/// Waypoints in walking order from path start to end, rebuilt by ModifyPath_Simple for each
	/// search.
	/// </summary>
	private List<Vector3> resultPath = new List<Vector3>(32);

	private float updatePathTime = 0.1f;
	private float updatePathLength = 0.5f;
	private float rotateSpeed = 12f;
    public bool isMoveable { get; protected set; }
    public bool isMoving { get; protected set; }
	private Vector3 netDestination = Vector3.zero;

	public void Initialize( Avatar_NetRaid avatar )
	{
		this.OwnerNetUnit = avatar;
        isMoveable = true;
        isMoving = false;
    }

	//--------------------------------------------------------------------------------------------
	public void MoveProcess( Vector3 destination )
	{
        // Orders for non-local units are dropped, and any running coroutines are left untouched.
        if (OwnerNetUnit.IsNetLocal() == false)
        { return; }

        this.netDestination = destination;

		StopAllCoroutines();

        StartCoroutine(Coroutine_Wait());
    }

    private IEnumerator Coroutine_Wait()
    {
        if (OwnerNetUnit.IsNetLocal() == false)
        { yield break; }

        while (!isMoveable)
        {
            if (OwnerNetUnit.IsNetLocal() == false)
            { yield break; }

            yield return new WaitForFixedUpdate();
        }

        StartCoroutine(Coroutine_NetUpdatePath());
    }

    public void SlightThrust( Vector3 destination, Quaternion localRotation, float duration )
	{
        if (OwnerNetUnit.IsNetLocal() == false)
        { return; }

        StopAllCoroutines();
		
		StartCoroutine( Coroutine_NetSlightThrust( destination, localRotation, duration ) );
	}
	
	private IEnumerator Coroutine_NetSlightThrust( Vector3 destination, Quaternion localRotation, float duration )
	{
		Vector3 startedPosition = this.gameObject.transform.position;
		
		if( Vector3.Distance( startedPosition, destination ) > 2f )
			duration = 0.05f;
		
		float factor = 0f;
		
		while( factor < 1f )
		{
            if (OwnerNetUnit.IsNetLocal() == false)
            { yield break; }

			// Thrusts farther than 2 units snap in 0.05 s; otherwise factor reaches 1 after about
			// duration seconds of frames.
			factor += 1f / duration * Time.deltaTime;
			
			this.gameObject.transform.position = Vector3.Lerp( startedPosition, destination, factor );
			this.gameObject.transform.localRotation = localRotation;
			
			yield return new WaitForEndOfFrame();
		}
	}
	//--------------------------------------------------------------------------------------------
	
	public void Clear()
	{
		// Reset by hand because stopped coroutines never reach their own isMoving = false.
		isMoving = false;
		StopAllCoroutines();
	}
    public void Moveable() { isMoveable = true; }
    public void Immoveable()
    {
        isMoveable = false;
        StopAllCoroutines();
    }

    private IEnumerator Coroutine_NetUpdatePath()
	{
		StartCoroutine( "Coroutine_NetPathfindMove" );
		
		while( true )
		{
            // Checked before every wait so the loop ends soon after the unit stops being local.
            if (OwnerNetUnit.IsNetLocal() == false)
            { yield break; }

            yield return new WaitForSeconds( updatePathTime );
			Vector3 tempDestination = netDestination;
			
			if( Vector3.Distance( this.gameObject.transform.position, tempDestination ) >= updatePathLength )
			{
				StopCoroutine( "Coroutine_NetPathfindMove" );
				StartCoroutine( "Coroutine_NetPathfindMove" );
			}
		}
	}	

	private IEnumerator Coroutine_NetPathfindMove()
	{
		if ( null != OwnerNetUnit.figure )
		{
			OwnerNetUnit.figure.EnableGridBlocker ( false );
		}
		
		Pathfinding.Path p = OwnerNetUnit.seeker.StartPath ( transform.position, netDestination );
		
		AstarPath.WaitForPath ( p );

		if ( null != OwnerNetUnit.figure )
		{
			OwnerNetUnit.figure.EnableGridBlocker ( true );
		}
		if ( p.error == true ) 
		{
			OwnerNetUnit.StartAction("Animation", null, new object[]{"IDLE002", 1f, 0f, 0f, false});

			yield break;
		}
		
		ModifyPath_Simple (p.vectorPath);

		Vector3 vPath = Vector3.zero;

        var enumerator = resultPath.GetEnumerator();

        isMoving = true;

        while ( enumerator.MoveNext() ) 
		{
            if (OwnerNetUnit.IsNetLocal() == false)
            { yield break; }

            vPath = enumerator.Current;
			
			Vector3 vDestDir = vPath - this.gameObject.transform.position;
			
			vDestDir.y = 0f;
			vDestDir.Normalize();
			
			while( transform.position != vPath ) 
			{
				// Checked every fixed step, so losing local ownership stops the walk mid-segment
				// and leaves isMoving true.
				if( false == OwnerNetUnit.IsNetLocal() )
					yield break;

				MoveAnimation();
				
				yield return new WaitForFixedUpdate();
				
				if ( this.gameObject.transform.forward != vDestDir )
				{
					RotateTowards( vDestDir );
				}
				
				// Steps moveSpeed * fixedDeltaTime per fixed step, for example 5 * 0.02 = 0.1
				// units, ending exactly on the waypoint.
				this.gameObject.transform.position = Vector3.MoveTowards( OwnerNetUnit.gameObject.transform.position, vPath, OwnerNetUnit.formula.currentStatus.moveSpeed * Time.fixedDeltaTime );
			}
			
			OwnerNetUnit.LookAt( vPath );
		}
		
		isMoving = false;

        // Runs only after a full walk; restarts, Clear and ownership exits skip it.
        ChangeStateIdle();
	}
	
	private void ChangeStateIdle()
	{
		if( false == OwnerNetUnit.formula.isDead )
		{
			OwnerNetUnit.StartAction("Animation", null, new object[]{"IDLE002", 1f, 0f, 0f, false});
		}
	}
	
	public virtual void RotateTowards ( Vector3 dir ) 
	{
        if (OwnerNetUnit.IsNetLocal() == false)
        { return; }

        // float.Epsilon is the smallest positive float, so only a zero direction, such as a
        // waypoint straight above or below, is skipped.
        if ( dir.magnitude < float.Epsilon )
		{
			return;
		}
	
		Quaternion rotation = transform.rotation;
		Quaternion dest		= Quaternion.LookRotation ( dir );
		
		rotation = Quaternion.Slerp ( rotation, dest, rotateSpeed * Time.deltaTime );

		transform.rotation = rotation;
	}
	
	/// <summary>
	/// Greedy simplification: from the current start index, binary-search for the farthest
	/// straight-reachable index, add it, and continue from there. nMaxBound is the farthest index
	/// known clear and nMinBound the nearest known blocked. A single-point path yields that point
	/// twice.
	/// </summary>
	private void ModifyPath_Simple ( List< UnityEngine.Vector3 > i_listPath )
	{
		resultPath.Clear();

		int nIndexStart = 0;
		int nIndexEnd = i_listPath.Count - 1;

		resultPath.Add( i_listPath[ nIndexStart ] );

		int nIndexCheck = nIndexEnd;
		int nMaxBound = nIndexStart;
		int nMinBound = nIndexEnd;

		bool bReverseBushina = false;
		bool bResult = true;

		// Each pass either accepts a point or narrows the search; an index next to the start is
		// always accepted, so progress is guaranteed.
		while( nIndexStart < nIndexEnd && nIndexCheck >= nIndexStart )
		{
			bool bIsPath = IsStraightPath( i_listPath[ nIndexCheck ], i_listPath[ nIndexStart ] );

			// If the end is straight from the start, no search is needed; otherwise searching
			// begins.
			if( nIndexCheck == nIndexEnd )
			{
				if( bIsPath == false )
				{
					bReverseBushina = true;
				}
				else
				{
					break;
				}
			}

			// Example with points 0..5 where 5 is blocked from 0: checks run at 5, 2, 3, 4 and 3
			// again; with 2 and 3 clear and 4 blocked, 3 is accepted, giving 0, 3, 5 if 5 is
			// straight from 3.
			if( (bIsPath == true && bReverseBushina == true && bResult == true)
			    || Mathf.Abs( nIndexCheck - nIndexStart ) == 1 )
			{
				resultPath.Add( i_listPath[ nIndexCheck ] );

				nIndexStart = nIndexCheck;
				nIndexCheck = nIndexEnd; 

				nMaxBound = nIndexStart;
				nMinBound = nIndexEnd;
				
				bReverseBushina = false;
				bResult = true;

				continue;
			}

			// A clear check moves halfway toward the blocked bound, and a blocked check moves
			// halfway back toward the clear bound.
			if( bIsPath == true )
			{
				nMaxBound = nIndexCheck;
				nIndexCheck = ( nMinBound + nIndexCheck ) / 2;
			}
			else
			{
				nMinBound = nIndexCheck;
				nIndexCheck = ( nMaxBound + nIndexCheck ) / 2;
			}

			// Records whether the next check sits next to the blocked bound, which is the
			// condition for accepting it if it proves clear.
			if( Mathf.Abs( nMinBound - nIndexCheck ) <= 1 )
			{
				bResult = true;
			}
			else
			{
				bResult = false;
			}
		}

		resultPath.Add( i_listPath[ nIndexEnd ] );
	}

	/// <summary>
	/// Same test as NetUnitMoveComponent.IsStraightPath: 0.45-unit samples up to i_vEnd, failing on
	/// a missing node, an unwalkable node without tag 1, or a height gap of 0.15 or more.
	/// </summary>
	private bool IsStraightPath( Vector3 i_vStart, Vector3 i_vEnd )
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

	private void MoveAnimation()
	{
		// Switches to MOVE001 only from idle, at current over base move speed.
		if( OwnerNetUnit.figure.animation.IsPlaying("IDLE001") || OwnerNetUnit.figure.animation.IsPlaying("IDLE002") )
		{
			OwnerNetUnit.StartAction("Animation", null, new object[]{ "MOVE001", OwnerNetUnit.formula.currentStatus.moveSpeed / OwnerNetUnit.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed, 0f, 0.03f, false });
		}
	}
}
