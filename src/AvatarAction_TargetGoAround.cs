/*
 * Moves the avatar along an A* path toward a nearby avatar for a fixed time. Start needs an active
 * graph and reads a speed in units per second plus a duration. TargetGoAround keeps a living
 * previous target, or searches nearby avatars nearest-first and tries up to five of them.
 * PathProcess computes each path synchronously, and ModifyPath_Simple turns it into a waypoint
 * stack. Update turns toward the top waypoint, steps to it and pops it on arrival. When the stack
 * empties or no path was found, it retries target selection. Time running out ends the action at
 * any point.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Define;

//! 아바타 통합 액션 - 대상물에게로 이동
/*!
    대상 아바타를 찾아서 이동하는 로직을 처리한다.
*/
internal class AvatarAction_TargetGoAround : AvatarAction
{
	///////////////////////////////////////////////////////////////////////
	/// Private 변수
	///////////////////////////////////////////////////////////////////////
    // Member variables ======================================================
    protected float moveLength = 0;
    /// <summary>
    /// Duration in seconds. The default of 0 completes the action on the first Update.
    /// </summary>
    protected float moveTime = 0;
    protected float accTime = 0;

	/// <summary>
	/// 회전 스피드
	/// </summary>
    public const float rotateSpeed = 20.0f;

    /// <summary>
    /// 목표물의 최대 임시 검색 리스트(루프 방지)
    /// </summary>
    public const int MaxTargetOrderCount = 5;

    /// <summary>
    /// True only while resultPath holds a path from the last successful TargetGoAround.
    /// </summary>
    protected bool initPath = false;

    /// <summary>
    /// Set by PathProcess before the path result is known. It is cleared when every attempt fails.
    /// </summary>
    protected Avatar prevTarget = null;

    /// <summary>
    /// The next waypoint is on top; the stack is filled by ModifyPath_Simple.
    /// </summary>
    protected Stack<Vector3> resultPath = new Stack<Vector3>(32);

    protected List<Avatar> targetOrder = new List<Avatar>(MaxTargetOrderCount);
    protected List<Avatar> collectAvatarList = new List<Avatar>(64);

	///////////////////////////////////////////////////////////////////////
	/// Public 함수
	///////////////////////////////////////////////////////////////////////
	//Public Methods----------------------------------------------------------
    /// <summary>
    /// 디버그 정보를 출력한다.
    /// </summary>
    public override string ToString()
    {
        return "TargetGoAround";
    }

	/// <summary>
	/// TargetGoAround 를 시작한다.
	/// </summary>
	public override void OnStartAction(delegateOnComplete i_delegateOnComplete, params System.Object[] i_listParams)
	{
		base.OnStartAction(i_delegateOnComplete, i_listParams);

        if (AstarPath.active == null)
        {
            m_isComplete = true;
            return;
        }
		
		ParamReader	tempParamReader = new ParamReader(i_listParams);
		
		moveLength                              = tempParamReader.GetValue<float>(0, 1.0f);
		moveTime                                = tempParamReader.GetValue<float>(1, 0);

        accTime = 0;
        
        // A failed first search leaves the action running, and Update retries it every frame until
        // the duration runs out.
        if (false == TargetGoAround())
        {
            return;
        }
	}

	/// <summary>
	/// TargetGoAround 를 종료한다.
	/// </summary>
	public override void OnEndAction()
	{
		base.OnEndAction();
	}
	
	/// <summary>
	/// 틱마다 호출된다.
	/// </summary>
	public override void Update()
	{
		if (isComplete) return;

        base.Update();

        accTime += Time.deltaTime;

        // The time limit is checked before any movement, so it ends the action even partway along
        // a path.
        if (accTime >= moveTime)
        {
            m_isComplete = true;
            return;
        }

        if (initPath)
        {
            if (resultPath.Count > 0)
            {
                // Peek, not Pop: the waypoint stays on top until the avatar lands exactly on it.
                Vector3 targetposition = resultPath.Peek();
                Vector3 predictedDirection = targetposition - m_avatar.gameObject.transform.position;
                // Height is removed so turning stays horizontal.
                predictedDirection.y = 0f;
                predictedDirection.Normalize();

                if ((m_avatar.gameObject.transform.forward - predictedDirection).magnitude > float.Epsilon)
                {
                    RotateTowards(predictedDirection);
                }

                // Each step is speed times frame time, for example 3 × 0.02 = 0.06 units.
                // MoveTowards never overshoots, which lets the equality check below succeed.
                m_avatar.gameObject.transform.position = Vector3.MoveTowards(m_avatar.gameObject.transform.position, targetposition, moveLength * Time.deltaTime);

                if (m_avatar.gameObject.transform.position == targetposition)
                {
                    resultPath.Pop();
                }
            }
            else
            {
                // 경로를 만들었으나, 다 소진했을때 다시금 경로처리 시도
                TargetGoAround();
            }
        }
        else
        {
            // 유효한 경로를 만들지 못했을때 다시금 경로처리 시도
            TargetGoAround();
        }
	}

    protected bool TargetGoAround()
    {
        // Reset first so any failure leaves Update retrying.
        initPath = false;
        if (null == prevTarget || prevTarget.formula.isDead)
        {
            TargetSearch();

            targetOrder.Clear();
                
            if (collectAvatarList.Count == 0)
            {
                // Returns before the reset at the end, so prevTarget keeps its value.
                return false;
            }
            else if (collectAvatarList.Count == 1)
            {
                targetOrder.Add(collectAvatarList[0]);
            }
            else
            {
                for (int i = 0; i < collectAvatarList.Count; i++)
                {
                    // 타겟의 같은 피아 정보를 보유함으로, 이 로직은 필터링을 시도
                    if(prevTarget != collectAvatarList[i])
                    {
                        targetOrder.Add(collectAvatarList[i]);
                    }

                    // The list is capped; for example, eight found avatars yield the first five
                    // nearest, not counting the previous target.
                    if (targetOrder.Count >= MaxTargetOrderCount)
                    {
                        break;
                    }
                }

                if (targetOrder.Count < MaxTargetOrderCount && null != prevTarget && null != prevTarget.formula && false == prevTarget.formula.isDead)
                {
                    targetOrder.Add(prevTarget);
                }
            }

            for (int i = 0; i < targetOrder.Count; ++i)
            {
                // PathProcess reads m_avatar.targetAvatar, so the target must be set first. The
                // first candidate with a usable path wins.
                m_avatar.SetTargetAvatar(targetOrder[i], false);
                
                if (PathProcess())
                {
                    initPath = true;
                    return true;
                }
            }
        }
        else
        {
            // A living previous target is reused without a new search.
            m_avatar.SetTargetAvatar(prevTarget, false);
            
            // 파괴되지 않은 타겟 아바타는 유효하다.
            if (PathProcess())
            {
                initPath = true;
                return true;
            }
        }
        prevTarget = null;
        return false;
    }

    protected void TargetSearch()
    {
		// The shared selector is set up for each search: it excludes the owner, covers other
		// avatars, uses the AI search radius and is centred on the avatar.
		GameObjectFacade.avatarSelectorSphereFromPosition.owner = m_avatar;
		GameObjectFacade.avatarSelectorSphereFromPosition.isIncludeOwner = false;
		GameObjectFacade.avatarSelectorSphereFromPosition.selectGroup = AvatarSelector.eSelectGroup.other;
		GameObjectFacade.avatarSelectorSphereFromPosition.radius = m_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.AIInfo.TargetSearchRadius;
		GameObjectFacade.avatarSelectorSphereFromPosition.position = m_avatar.transform.position;
        collectAvatarList.Clear();
		GameObjectFacade.Collect<Avatar>(collectAvatarList, "Unit", GameObjectFacade.avatarSelectorSphereFromPosition, GameObjectFacade.avatarComparerNearest);
    }

    protected bool PathProcess()
    {
        m_avatar.figure.EnableGridBlocker(false);
        // Recorded before the search, so a failed candidate is overwritten by the next one tried.
        prevTarget = m_avatar.targetAvatar;
        Pathfinding.Path path = m_avatar.seeker.StartPath(m_avatar.transform.position, m_avatar.targetAvatar.transform.position);
        // WaitForPath blocks until the path is computed, so the error flag and vectorPath below
        // are final.
        AstarPath.WaitForPath(path);
        // The grid blocker is off only while the path is being computed.
        m_avatar.figure.EnableGridBlocker(true);

        if (path.error)
        {
            return false;
        }

        ModifyPath_Simple(path.vectorPath);

        if (resultPath.Count <= 0)
        {
            return false;
        }

        return true;
    }

    protected virtual void RotateTowards(Vector3 dir)
    {
        // A zero direction is skipped because LookRotation cannot build a rotation from it.
        if (dir.magnitude < Utils.Epsilon)
            return;

        Quaternion srcRotate = m_avatar.transform.rotation;
        Quaternion destRotate = Quaternion.LookRotation(dir);
        // Moves a fraction of 20 × frame time toward the goal, for example 0.32 at 0.016 s; any
        // value of 1 or more snaps straight to it.
        srcRotate = Quaternion.Slerp(srcRotate, destRotate, rotateSpeed * Time.deltaTime);
        m_avatar.transform.rotation = srcRotate;
    }

    protected void ModifyPath_Simple(List<Vector3> pathList)
    {
        resultPath.Clear();
        // Short paths are pushed in reverse so pathList[0] ends up on top.
        if (pathList.Count < 3)
        {
            for (int i = pathList.Count - 1; i >= 0; --i)
            {
                resultPath.Push(pathList[i]);
            }
            return;
        }
         
        Vector3 start = pathList[0];
        resultPath.Push(pathList[pathList.Count - 1]);
        Vector3 end = Vector3.zero;
        // Walks back from the second-to-last point and stops at the first one with a straight line
        // to the start, dropping the points in between. For six points, if point 4 is straight,
        // the stack becomes 0, 4, 5 from the top.
        for (int i = pathList.Count - 2; i >= 1; --i)
        {
            end = pathList[i];
            if (IsStraightPath(end, start))
            {
                resultPath.Push(end);
                break;
            }
            resultPath.Push(end);
        }
        // The path's start is pushed last, so it is the first waypoint.
        resultPath.Push(pathList[0]);
    }

    protected bool IsStraightPath(Vector3 start, Vector3 end)
    {
        Vector3 search = start;
        Pathfinding.GraphNode node = AstarPath.active.FindNode(search);
        if (null == node)
        {
            return false;
        }

        while ((search - end).magnitude >= Utils.Epsilon)
        {
            // Samples every 0.45 units. MoveTowards lands exactly on the end point, so the loop
            // terminates.
            search = Vector3.MoveTowards(search, end, 0.45f);
            Pathfinding.GraphNode searchNode = AstarPath.active.FindNode(search);
            if (null == searchNode)
                return false;

            // An unwalkable node breaks the line unless it is tagged 1, as in the Thrust walk.
            if (!searchNode.Walkable && searchNode.Tag != 1u)
            {
                return false;
            }

            // Height is compared with the first node, not the previous sample, so a total rise of
            // 0.15 or more breaks the line.
            if (Mathf.Abs(node.position.y - searchNode.position.y) >= 0.15f)
            {
                return false;
            }
        }
        return true;
    }
}
