/*
 * Moves the avatar to its destination along an A* path. A polling coroutine watches
 * m_avatar.destination and restarts the move coroutine each time the target drifts at least
 * updatePathLength. The move coroutine asks the seeker for a path, keeps only the waypoints where
 * a straight walk is blocked, then steps the transform toward each one every fixed update while
 * turning. The state completes at the last waypoint, on a failed search, or at once when the
 * avatar has no seeker.
 */
using UnityEngine;
using System.Collections.Generic;

internal class AvatarState_NetUnit_MoveToPosition_Raid : AvatarState_NetUnit_Raid
{
    /// <summary>
    /// Seconds between destination checks in Coroutine_UpdatePath.
    /// </summary>
    public float updatePathTime = 0.5f;
    /// <summary>
    /// Distance the destination must move before a new path is searched; smaller drifts keep the
    /// current path.
    /// </summary>
    public float updatePathLength = 0.5f;

    /// <summary>
    /// Multiplied by Time.deltaTime as the Slerp factor, so at 20 and a 0.05 s frame the factor
    /// reaches 1 and the turn completes in one step.
    /// </summary>
    public float rotateSpeed = 20.0f;

    private Vector3 m_vDestination = Vector3.zero;

    /// <summary>
    /// Waypoint buffer refilled by ModifyPath_Simple and walked by Coroutine_PathfindMove.
    /// </summary>
    protected List<Vector3> resultPath = new List<Vector3>(32);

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
        StartCoroutine(Coroutine_UpdatePath());
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        if (null == m_avatar.seeker)
        {
            m_isComplete = true;
            return;
        }

        // 목적지 갱신을 위해 주기적으로 회전한다.
        StartCoroutine(Coroutine_UpdatePath());
    }

    public override void OnExitState()
    {
        StopAllCoroutines();

        base.OnExitState();
    }

    private System.Collections.IEnumerator Coroutine_UpdatePath()
    {
        // 회전 코루틴 시작
        m_vDestination = m_avatar.destination;
        // Started by name so the StopCoroutine call with the same string can stop it when the
        // destination changes.
        StartCoroutine("Coroutine_PathfindMove");


        // Runs until OnExitState stops every coroutine on this component.
        while (true)
        {
            // n초 대기
            yield return new WaitForSeconds(updatePathTime);

            Vector3 vDestination = m_avatar.destination;

            // 이전 목적지에서 일정 거리 이상 벗어났을때만 패스를 업데이트한다.
            if (Vector3.Distance(m_vDestination, vDestination) >= updatePathLength)
            {
                // 목적지가 업데이트 되었으므로 회전 코루틴을 중지하고 목적지 좌표를 갱신한다.
                m_vDestination = vDestination;
                StopCoroutine("Coroutine_PathfindMove");

                // 업데이트된 목적지 좌표로 회전 코루틴을 시작한다.
                StartCoroutine("Coroutine_PathfindMove");
            }
        }
    }

    /// <summary>
    /// 이동을 정지하고 IDLE 애니메이션을 플레이한다.
    /// </summary>
    private void PlayStopAnimation()
    {
        m_avatar.StartAction("Animation", null, new object[] { "IDLE002", 1.0f, 0.0f, 0.0f, false }); 
    }

    /// <summary>
    /// 이동을 하고 MOVE 애니메이션을 플레이한다.
    /// </summary>
    private void PlayMoveAnimation()
    {
        // The second argument is current move speed over the hero's base move speed; for example 6
        // over 4 gives 1.5.
        m_avatar.StartAction("Animation", null, new object[] { "MOVE001", m_avatar.formula.currentStatus.moveSpeed / (float)m_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed, 0.0f, 0.0f, false });
    }

    private System.Collections.IEnumerator Coroutine_PathfindMove()
    {
        if (null != m_avatar.figure)
        {
            // The avatar's grid blocker is off only while the path is searched and is turned back
            // on after WaitForPath returns.
            m_avatar.figure.EnableGridBlocker(false);
        }

        Pathfinding.Path p = m_avatar.seeker.StartPath(transform.position, m_vDestination);

        // WaitForPath blocks until the search finishes, so p is complete before it is read.
        AstarPath.WaitForPath(p);

        if (null != m_avatar.figure)
        {
            m_avatar.figure.EnableGridBlocker(true);
        }

        // 에러가 발생하였으면 대기 상태로 전이한다.
        if (p.error)
        {
            PlayStopAnimation();
            m_isComplete = true;
            yield break;
        }

        ModifyPath_Simple(p.vectorPath);

        PlayMoveAnimation();

        Vector3 vPath = Vector3.zero;
        foreach (Vector3 vDestPath in resultPath)
        {
            vPath = vDestPath;

            Vector3 vDestDir = vPath - gameObject.transform.position; 
                        
            // Height is dropped so the avatar turns only around the vertical axis.
            vDestDir.y = 0f;
            vDestDir.Normalize();

            // 콜백 목적지에 닿았을시 브레이크
            while (gameObject.transform.position != vPath)
            {
                // Each physics tick moves at most moveSpeed * fixedDeltaTime; MoveTowards lands
                // exactly on the waypoint, which lets the inequality end the loop.
                yield return new WaitForFixedUpdate();

                if (gameObject.transform.forward != vDestDir)
                {
                    RotateTowards(vDestDir);
                }

                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, vPath,
                    m_avatar.formula.currentStatus.moveSpeed * Time.fixedDeltaTime);
            }
            // Snaps the facing to the reached waypoint before heading for the next.
            m_avatar.LookAt(vPath);
        }

        m_isComplete = true;
    }

    protected virtual void RotateTowards(Vector3 dir)
    {
        // A zero direction gives LookRotation nothing to face, so the rotation is left unchanged.
        if (dir.magnitude < float.Epsilon)
        {
            return;
        } 

        Quaternion myRotation = transform.rotation;
        Quaternion targetRotation = Quaternion.LookRotation(dir);

        myRotation = Quaternion.Slerp(myRotation, targetRotation, rotateSpeed * Time.deltaTime);

        transform.rotation = myRotation;
    }

    /// <summary>
    /// 경로선을 초기화 한 후 직선으로 가지 않는 경로만 저장한다.
    /// </summary>
    protected void ModifyPath_Simple(List<Vector3> i_listPath)
    {
        // Keeps the first point, then binary-searches for the farthest point visible in a straight
        // line from start and appends it as the new start. Example: points 0 to 8, where point 0
        // sees 4 and 5 but not 6 or 8; mid goes 8, 4, 6, 5 and point 5 is appended.
        resultPath.Clear();

        int start = 0;
        int end = i_listPath.Count - 1;

        resultPath.Add(i_listPath[start]);

        int mid = end;
        int left = start;
        int right = end;
        bool firstSearchFail = false;
        bool isSkipSearch = true;
        while (start < end && mid >= start)
        {
            bool isStraightPath = IsStraightPath(i_listPath[mid], i_listPath[start]);

            // A failed full-length check sets firstSearchFail, which a later straight midpoint
            // needs to be accepted.
            if (mid == end)
            {
                // 맨 끝까지 직선으로 가면 종료
                if (false == isStraightPath)
                {
                    firstSearchFail = true;
                }
                else
                {
                    break;
                }
            }

            // 중간 중간 갈수 없는 길이 존재하는지 검사
            if ((isStraightPath && firstSearchFail != false && isSkipSearch != false) || Mathf.Abs(mid - start) == 1)
            {
                // A point is taken when it is straight with the range narrowed to one step, or
                // when it is start's direct neighbour. The neighbour is taken even if blocked, so
                // start always advances.
                resultPath.Add(i_listPath[mid]);
                start = mid;

                mid = end;

                left = start;
                right = end;

                firstSearchFail = false;
                isSkipSearch = true;
                continue;
            }

            // 이진 탐색으로 검사를 구간을 나눈다.
            if (isStraightPath)
            {
                // Straight means the answer lies between mid and right; blocked means it lies
                // between left and mid.
                left = mid;
                mid = (right + mid) / 2;
            }
            else
            {
                right = mid;
                mid = (left + mid) / 2;
            }

            if (Mathf.Abs(right - mid) <= 1)
            {
                // mid is now within one of right, so the next straight mid is accepted.
                isSkipSearch = true;
            }
            else
            {
                isSkipSearch = false;
            }    
        }

        // The last point is always appended, whether reached by the break or by walking start
        // forward.
        resultPath.Add(i_listPath[end]);
    }

    /// <summary>
    /// 두좌표 사이 경로에 갈수 없는 곳이 존재하는지 확인한다.
    /// </summary>
    /// <param name="i_vStart"> 시작 좌표 </param>
    /// <param name="i_vEnd"> 목표 좌표 </param>
    /// <returns> 목표 좌표로 가는 경로에 갈수 없는 곳이 존재하면 false </returns>
    protected bool IsStraightPath(Vector3 i_vStart, Vector3 i_vEnd)
    {
        // Samples the segment every 0.45 units: a 1-unit segment is checked at 0.45, 0.9 and 1.0.
        // ModifyPath_Simple passes the candidate as i_vStart, so heights are compared against the
        // candidate's node.
        Vector3 vCheckPos = i_vStart;

        Pathfinding.GraphNode startNode = AstarPath.active.FindNode(vCheckPos);

        if (null == startNode)
            return false;

        // MoveTowards reaches i_vEnd exactly on the final step, so the loop always ends.
        while (vCheckPos != i_vEnd)
        {
            vCheckPos = Vector3.MoveTowards(vCheckPos, i_vEnd, 0.45f);

            Pathfinding.GraphNode checkNode = AstarPath.active.FindNode(vCheckPos);

            if (null == checkNode)
                return false;

            // 경로를 계산할 수 없는 곳인 경우, 
            // 출입구(tag == 1)가 아닐시 false
            if (false == checkNode.Walkable && 1 != checkNode.Tag)
                return false;

            // 출발지점보다 지형의 높이가 높거나 낮으면경로 없음
            if (Mathf.Abs(startNode.position.y - checkNode.position.y) >= 0.15f)
                return false;
        }

        return true;
    }
}
