using UnityEngine;
using System;
using Define;

//! 아바타 통합 액션 - 네트워크 Advanced Interpolation Thrust
internal class AvatarAction_NetThrustToPosition : AvatarAction_ThrustToPosition
{
	///////////////////////////////////////////////////////////////////////
	/// Private 변수
	///////////////////////////////////////////////////////////////////////
	// Method
	protected bool		receivedProcess = false;

	///////////////////////////////////////////////////////////////////////
	/// Public 변수
	///////////////////////////////////////////////////////////////////////
    // Network 변수
    public Vector3 predictedPosition = Vector3.zero;
    public Vector3 startedPosition = Vector3.zero;

	// Method
	protected Vector3 predictedDirection = Vector3.zero;

	///////////////////////////////////////////////////////////////////////
	/// Public 함수
	///////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 디버그 정보를 출력한다.
	/// </summary>
	public override string ToString()
	{
		return "NetThrustToPosition";
	}

	/// <summary>
	/// ThrustToPosition 을 시작한다.
	/// </summary>
	public override void OnStartAction(delegateOnComplete i_delegateOnComplete, params System.Object[] i_listParams)
	{
		// The base start is not called here. Completion state and callbacks are reset by hand, and
		// the cancel callback is always cleared.
		m_isComplete = false;
		m_delegateOnComplete = i_delegateOnComplete;
		m_delegateOnCancel = null;
		
		//-------------------------------------------------------------------
		// i_listParams 에 적용된 인자를 이용하여 변수 설정
		// 인자1 : 이동방향
		// 인자2 : 대상 아바타
		// 인자3 : 이동 시간(단위 sec)
		// 인자4 : 이동 거리
		// 인자5 : 이동 계수
		// 인자6 : 유닛이동무시
		//-------------------------------------------------------------------
		Avatar		i_targetAvatar			= (Avatar)i_listParams.GetValue( 1 );
		ParamReader	tempParamReader			= new ParamReader(i_listParams);
		m_eDirection							= tempParamReader.GetValue<Action_Info.eDirection>(0, Action_Info.eDirection.forward);
		m_fMoveTime                             = tempParamReader.GetValue<float>(2, 0);
		m_fMoveLength                           = tempParamReader.GetValue<float>(3, 1.0f);
		m_fMoveFactor                           = tempParamReader.GetValue<float>(4, 1.0f);
		m_isPassUnit                            = tempParamReader.GetValue<bool>(5, false);
		// Whatever parameter 5 says, this action always checks for units in its path.
		m_isPassUnit							= false;

		//-------------------------------------------------------------------
		// 시작 위치
		// 이동되는 방향
		//-------------------------------------------------------------------
		startedPosition = m_avatar.transform.position;
		// When a target other than this avatar is given, the push runs along the line toward it,
		// or away from it for backward. Otherwise it uses the facing-based direction.
		if (i_targetAvatar != null && i_targetAvatar != m_avatar) {
			predictedDirection = i_targetAvatar.transform.position - m_avatar.transform.position;
			predictedDirection.Normalize();
			if (m_eDirection == Action_Info.eDirection.backward) {
				predictedDirection = -predictedDirection;
			}
		}
		else {
			predictedDirection = GetThrustDirection();
		}

		//-------------------------------------------------------------------
		// 이동 거리(받아온 경우, 위치계산 하지않음)
		//-------------------------------------------------------------------
		if (i_listParams.Length > 6) {
            predictedPosition.x = tempParamReader.GetValue<float>(6, 0);
            predictedPosition.y = tempParamReader.GetValue<float>(7, 0);
            predictedPosition.z = tempParamReader.GetValue<float>(8, 0);
            receivedProcess = true;
        }
        else {
			// Computed before the zero-length check below. It reads AstarPath.active, so it is
			// skipped when there is no active path.
			predictedPosition = (null == AstarPath.active) ? startedPosition : Thrust(m_fMoveLength);
			receivedProcess = false;
		}

		//-------------------------------------------------------------------
		// 시간 초기화
		//-------------------------------------------------------------------
		m_fLifeTime	= 0;
		m_fLastRatio = 0f;
		//-------------------------------------------------------------------
		// Thrust 작업
		//-------------------------------------------------------------------
		if (m_fMoveLength == 0) { 
			m_isComplete = true;
			return;
		}

		//-------------------------------------------------------------------
		// 종료 조건 : 액티브패스 획득 실패
		//-------------------------------------------------------------------
		if (null == AstarPath.active) {
			m_isComplete = true;
			return;
		}
	}
	
	/// <summary>
	/// 틱마다 호출된다.
	/// </summary>
	public override void Update()
	{
		if (m_isComplete) return;
		
		//-------------------------------------------------------------------
		// 작업 처리부
		//-------------------------------------------------------------------
		if (receivedProcess) {
			ReceivedThrustProcess();
		}
		else {
			LocalThrustProcess();
		}
	}
	
	// 해당 방향을 기준으로 distance 만큼 Thrust 시킨 Position 을 반환
	protected override Vector3 Thrust(float distance)
	{
		//-------------------------------------------------------------------
		// n 등분하여 직선 경로를 만든다.
		//-------------------------------------------------------------------
		Vector3 position		= m_avatar.transform.position;
		// Uses predictedDirection, which is fixed at start, rather than the current facing.
		// Turning during the push therefore does not bend it.
		Vector3 targetposition	= m_avatar.transform.position + predictedDirection * distance;
		
		//-------------------------------------------------------------------
		// 실제 이동경로 좌표
		//-------------------------------------------------------------------
		Vector3 result = position;
		float fDist = 0f;
		
		//-------------------------------------------------------------------
		// 실제 이동경로 계산하기 - 네비게이션 메시가 그리드글래프로 변경됨에 따라 이동방식이 매우 달라짐.
		//-------------------------------------------------------------------
		while (distance > fDist) {
			//-------------------------------------------------------------------
			// 현재 위치에서 이동할 좌표를 이동시킨다.
			//-------------------------------------------------------------------
			position = Vector3.MoveTowards(position, targetposition, moveStep);
			// Steps of moveStep (0.25). For example, a 1.0 distance is tested at 4 points, and 0.3
			// is tested at 2 points, with the last step clamped to the target.
			fDist += moveStep;
			//-------------------------------------------------------------------
			// 현재 좌표에서 가까운 그리드 노드를 찾는다.
			//-------------------------------------------------------------------
			Pathfinding.NNInfo nnInfo = AstarPath.active.GetNearest(position);
			//-------------------------------------------------------------------
			// 그리드 검색에 실패했다? 이동 실패.
			//-------------------------------------------------------------------
			if (null == nnInfo.node || (nnInfo.node.Tag != 1u && false == nnInfo.node.Walkable)) {
				break;
			}
			
			//-------------------------------------------------------------------
			// 현재 좌표와 그리드 검색으로 얻어진 좌표의 xz 값을 바꾼다.
			// y 는 그리드 검색으로 얻어진 약간 보정된 값을 이용한다.
			//-------------------------------------------------------------------
			if (true == Check_AvatarStand(position)) {
				break;
			}
			
			result		= position;
			// Keeps the stepped xz but takes its height from the grid node, so the avatar follows
			// the ground.
			result.y	= ((Vector3)nnInfo.node.position).y;
		}
		return result;
	}
	
	//다음 포지션으로 옮긴다.
	protected void LocalThrustProcess()
	{
		//-------------------------------------------------------------------
		// 시간이 끝났는가? 끝났으면 종료 아니면 보간
		//-------------------------------------------------------------------
		m_fLifeTime += Time.deltaTime;

		float ratio = Mathf.Clamp01(Mathf.Pow(m_fLifeTime / m_fMoveTime, m_fMoveFactor));
		float currentDistance = m_fMoveLength * ratio;
		float currentLastDistance = m_fMoveLength * m_fLastRatio;
		m_fLastRatio = ratio;
		float fLerpDist = currentDistance - currentLastDistance;

		// This position is overwritten on the next line by the straight lerp. It is used only for
		// what Thrust does along the way.
		m_avatar.gameObject.transform.position = Thrust(fLerpDist);
		m_avatar.gameObject.transform.position = Vector3.Lerp(startedPosition, predictedPosition, ratio);

		if ( m_fLifeTime >= m_fMoveTime ) {
			m_isComplete = true;
		}
	}
	// 예상된 경로로 옮긴다.
	protected void ReceivedThrustProcess()
	{
		//-------------------------------------------------------------------
		// 시간이 끝났는가? 끝났으면 종료 아니면 보간
		//-------------------------------------------------------------------
		m_fLifeTime += Time.deltaTime;
		
		float ratio = Mathf.Clamp01(Mathf.Pow(m_fLifeTime / m_fMoveTime, m_fMoveFactor));

		// Moves in a straight line to the received position, with no grid or unit checks. The Pow
		// with m_fMoveFactor shapes the easing: with a factor of 2, half the time covers a quarter
		// of the way.
		m_avatar.gameObject.transform.position = Vector3.Lerp(startedPosition, predictedPosition, ratio);

		// A move time of 0 gives 0/0 in the ratio. The end check still fires on the first tick.
		if ( m_fLifeTime >= m_fMoveTime ) {
			m_isComplete = true;
		}
	}
}
