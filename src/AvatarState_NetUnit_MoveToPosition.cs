/*
 * Moves the avatar's transform along an A* path toward m_avatar.destination. Entering starts
 * Coroutine_UpdatePath, which plans once and then, every updatePathTime seconds, restarts
 * Coroutine_PathfindMove if the destination has shifted by at least updatePathLength. Each plan is
 * searched synchronously, trimmed by ModifyPath_Simple into the resultPath stack, and walked
 * waypoint by waypoint in fixed steps while turning toward each one. OnExitState stops both
 * coroutines, and nothing else ends the re-plan loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Pathfinding;

/// <summary>
/// Walks a unit (a net unit or a local one) along an A* path to m_avatar.destination, re-planning
/// when the destination drifts; completes on arrival, on a failed path, or at once when there is
/// no seeker.
/// </summary>
internal class AvatarState_NetUnit_MoveToPosition : AvatarState_NetUnit
{
	/// <summary>
	/// Seconds between checks of whether m_avatar.destination has moved.
	/// </summary>
	public float updatePathTime		= 0.5f;
	/// <summary>
	/// World distance the destination must move before the path is planned again.
	/// </summary>
	public float updatePathLength	= 0.5f;
	/// <summary>
	/// Multiplied by Time.deltaTime to give the Slerp fraction applied on each RotateTowards call.
	/// </summary>
	public float rotateSpeed 		= 20f;
	
	/// <summary>
	/// Destination the current path was planned for, compared with m_avatar.destination to decide
	/// whether to plan again.
	/// </summary>
	private Vector3 m_vDestination = Vector3.zero;

	/// <summary>
	/// Waypoints with the next one on top, so enumerating it runs from the start point to the goal.
	/// </summary>
	protected Stack<Vector3> resultPath = new Stack<Vector3>(32);
	
	public AvatarState_NetUnit_MoveToPosition() { }
	
	public override string ToString()
	{
		return "MoveToPosition";
	}
	
	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState();
		
		if(null == m_avatar.seeker)
		{
			m_isComplete = true;
			return;
		}
		
		m_isTransition = true;
		
		StartCoroutine(Coroutine_UpdatePath());
	}
	public override void OnEnterState()
	{
		base.OnEnterState();
		
		if(null == m_avatar.seeker)
		{
			m_isComplete = true;
			return;
		}
		
		m_isTransition = true;
		
		StartCoroutine(Coroutine_UpdatePath());
	}
	
	public override void OnExitState()
	{
		// Stops the re-plan loop and any walk in progress; the loop never ends on its own.
		StopAllCoroutines();
		
		base.OnExitState();
	}
	
	IEnumerator Coroutine_UpdatePath()
	{
		m_vDestination = m_avatar.destination;

		// Started by name so that StopCoroutine(string) below can stop it, since Unity only stops
		// coroutines started by string that way.
		StartCoroutine("Coroutine_PathfindMove");
		
		while(true)
		{
			yield return new WaitForSeconds(updatePathTime);
			
			Vector3 vDestination = m_avatar.destination;
			
			// With updatePathLength 0.5, a shift of 0.3 keeps the old path, while a shift of 0.6
			// restarts the walk from the current position toward the new point.
			if(Vector3.Distance(m_vDestination, vDestination) >= updatePathLength)
			{
				m_vDestination = vDestination;
				
				StopCoroutine("Coroutine_PathfindMove");
				StartCoroutine("Coroutine_PathfindMove");
			}
		}
	}
	
	IEnumerator Coroutine_PathfindMove()
	{
		if(null != m_avatar.figure)
		{
			// The avatar's own grid blocker is off only for the search and is switched back on
			// right after it.
			m_avatar.figure.EnableGridBlocker(false);
		}
		
		Path p = m_avatar.seeker.StartPath(transform.position, m_vDestination);
		// Blocks until the path is computed, so the rest of this coroutine runs in the same frame.
		AstarPath.WaitForPath(p);
		
		if(null != m_avatar.figure)
		{
			m_avatar.figure.EnableGridBlocker(true);
		}
		
		if(p.error == true)
		{
			m_avatar.StartAction("Animation", null, new object[]{"IDLE002", 1f, 0f, 0f, false});
			m_isComplete = true;
			yield break;
		}

		ModifyPath_Simple(p.vectorPath);

		// Walk animation speed is the current moveSpeed over the record's base MoveSpeed, so 6
		// over 4 plays at 1.5.
		m_avatar.StartAction("Animation", null, new object[]{"MOVE001", m_avatar.formula.currentStatus.moveSpeed / ((float)m_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed), 0f, 0.1f, false});

		Vector3 vPath = Vector3.zero;
		// Enumerating a Stack goes top first without popping, so the first waypoint is the path
		// start, where the direction is near zero and RotateTowards returns early.
		foreach(Vector3 v in resultPath)
		{
			vPath = v;
			Vector3 vDestDir = vPath - gameObject.transform.position;
			vDestDir.y = 0;
			
			vDestDir.Normalize();

			// Vector3.MoveTowards lands exactly on the target once it is within one step, so this
			// equality test does end; each fixed step covers moveSpeed times fixedDeltaTime.
			while(gameObject.transform.position != vPath)
			{
				yield return new WaitForFixedUpdate();

				if( gameObject.transform.forward != vDestDir )
				{
					RotateTowards(vDestDir);
				}
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, vPath, m_avatar.formula.currentStatus.moveSpeed * Time.fixedDeltaTime);
			}

			m_avatar.LookAt(vPath);
		}

		m_isComplete = true;
	}
	
	/// <summary>
	/// Turns part of the way toward dir: with rotateSpeed 20 and a 0.02 s delta, each call turns 40
	/// percent of the remaining angle, and a fraction of 1 or more snaps. Near-zero directions are
	/// skipped because LookRotation needs a nonzero vector.
	/// </summary>
	protected virtual void RotateTowards( Vector3 dir )
	{
		if( dir.magnitude< Utils.Epsilon){
			return;
		}
		
		Quaternion q_start = this.transform.rotation;
		Quaternion q_end = Quaternion.LookRotation( dir );
		
		q_start = Quaternion.Slerp( q_start, q_end, rotateSpeed  * Time.deltaTime );
		this.transform.rotation = q_start;
	}

	/// <summary>
	/// Keeps the goal and the start, and drops the intermediate points that come before the
	/// farthest one IsStraightPath accepts. For A,B,C,D,E where D fails and C passes, it pushes E,
	/// D, C, A, so the walk is A, C, D, E and B is skipped; if no point passes, all points stay.
	/// </summary>
	protected void ModifyPath_Simple(List<Vector3> i_listPath)
	{
		resultPath.Clear();

		// 간단하게 판단해서 i_listPath[0] 일단 보낸다
		if(i_listPath.Count < 3)
		{
			for(int i = i_listPath.Count-1; i>=0; --i)
			{
				resultPath.Push(i_listPath[i]);
			}

			return;
		}

		Vector3 vFirstPos = i_listPath[0];
		
		// 도착지점은 무조건 넣어준다.
		resultPath.Push(i_listPath[i_listPath.Count-1]);
		
		// 경로를 검증해서 넣어준다.
		Vector3 vCheckPos = Vector3.zero;
		for(int i = i_listPath.Count - 2; i >= 1; --i)
		{
			vCheckPos = i_listPath[i];
			if(IsStraightPath(vCheckPos, vFirstPos))
			{
				resultPath.Push(vCheckPos);
				break;
			}
			
			resultPath.Push(vCheckPos);
		}
		
		// 출발점은 무조건 넣어준다.
		resultPath.Push(i_listPath[0]);
	}

	/// <summary>
	/// Samples from i_vStart toward i_vEnd in 0.45-unit steps. It fails if a sample has no node, if
	/// the node is unwalkable and not tagged 1, or if its height differs by 0.15 or more from the
	/// node at i_vStart.
	/// </summary>
	protected bool IsStraightPath(Vector3 i_vStart, Vector3 i_vEnd)
	{
		Vector3 vCurrentPos = i_vStart;

		GraphNode prevNode = AstarPath.active.FindNode(vCurrentPos);

		if(null == prevNode)
		{
			return false;
		}

		while(vCurrentPos != i_vEnd)
		{
			vCurrentPos = Vector3.MoveTowards(vCurrentPos, i_vEnd, 0.45f);
			
			GraphNode currentNode = AstarPath.active.FindNode(vCurrentPos);

			if(null == currentNode)
			{
				return false;
			}
			if(!currentNode.Walkable && 1 != currentNode.Tag)
			{
				return false;
			}
			if(Mathf.Abs(prevNode.position.y - currentNode.position.y) >= 0.15f)
			{
				return false;
			}
		}

		return true;
	}
}
