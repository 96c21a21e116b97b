using UnityEngine;
using System.Collections.Generic;
using System;
using Define;

//! 아바타 통합 액션 - Thrust To Position
/*!
    사거리 내의 타겟에게로 향하는 Thrust 액션(도착수렴모드)
*/
internal class AvatarAction_ThrustToPosition : AvatarAction
{
	///////////////////////////////////////////////////////////////////////
	/// Private 변수
	///////////////////////////////////////////////////////////////////////
	// Member variables ======================================================
    protected const float            moveStep = 0.25f;  // 증감치
    //-------------------------------------------------------------------
    // 이동속도. 
    // 네비게니션 메시 그리드 글래프와, 이동액션의 인터럽트가 관계되어 있다.
    //  - AI : 일단 매프레임 베이스로 이동을 시도하고, 인터럽트 되면 초기화
    //  - SP : 미리 예상 경로를 계산하고 진행시키면서, 인터럽트 되어도 액션을 초기화 하지않음
    //-------------------------------------------------------------------
    protected float					m_fSpeedPerSec				= 0;
    protected float					m_fMoveLength				= 0;
    protected float					m_fMoveTime					= 0;
    protected float					m_fLifeTime					= 0;
    protected float					m_fLastRatio                = 0;     
    protected float					m_fMoveFactor				= 0;
    //-------------------------------------------------------------------
    // Thrust 이동시 다른 캐릭처와 겹치기 않게 하는 것이 아니라
    // 겹쳐서 통과하게 하는 플레그 변수
    //-------------------------------------------------------------------
    //		- true : 유닛 이동 무시
    //		- false : 유닛 이동 무시하지 않음
    //-------------------------------------------------------------------
    protected bool					m_isPassUnit				= false;					
    //-------------------------------------------------------------------
    // Thrust 이동방향 : 캐릭터 보고있는 상태의 기준
    // 전방(0)    : 캐릭터의 앞쪽
    // 후방(1)    : 캐릭터의 뒷쪽
    protected Action_Info.eDirection	m_eDirection = Action_Info.eDirection.forward;
	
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
		return "ThrustToPosition";
	}

	/// <summary>
	/// ThrustToPosition 을 시작한다.
	/// </summary>
	public override void OnStartAction(delegateOnComplete i_delegateOnComplete, params object[] i_listParams)
	{
		base.OnStartAction(i_delegateOnComplete, i_listParams);

        //포탑타워면 패스한다. 
        if(m_avatar.isTurretAvatar)
        {
            m_isComplete = true;
            return;
        }
        
		//-------------------------------------------------------------------
		// i_listParams 에 적용된 인자를 이용하여 변수 설정
		// 인자1 : 이동방향
		// 인자2 : 이동 시간(단위 sec)
		// 인자3 : 이동 거리
        // 인자4 : 이동 계수
		// 인자5 : 유닛이동무시
		//-------------------------------------------------------------------
		ParamReader	tempParamReader = new ParamReader(i_listParams);
		m_eDirection							= tempParamReader.GetValue<Action_Info.eDirection>(0, Action_Info.eDirection.forward);
		// The parameter order differs from the network version, which puts a target avatar at
		// index 1 and shifts the rest up by one.
		m_fMoveTime                             = tempParamReader.GetValue<float>(1, 0);
		m_fMoveLength                           = tempParamReader.GetValue<float>(2, 1.0f);
        m_fMoveFactor                           = tempParamReader.GetValue<float>(3, 1.0f);
		m_isPassUnit                            = tempParamReader.GetValue<bool>(4, false);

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
	/// ThrustToPosition 을 종료한다.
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
		if (m_isComplete) return;
		
		m_fLifeTime += Time.deltaTime;

		//-------------------------------------------------------------------
		// 시간이 끝났는가? 
        // 끝났으면 끝에 도착했음을 보장하고 종료
        // 아니면 이동처리
		//-------------------------------------------------------------------
        float ratio = Mathf.Clamp01(Mathf.Pow(m_fLifeTime / m_fMoveTime, m_fMoveFactor));
        //-------------------------------------------------------------------
        // 총 이동해아할 거리에서 현재까지 이사해온 거리를 비율로 계산한다.
        // 구간 계산을 위해 마지막 위치에서 이동한 거리를 구한다.
        // 현재 위치에서 이전 위치로 가기위해 Thrust 함수를 이용해 이동한다.
        //-------------------------------------------------------------------
        //-------------------------------------------------------------------
        //  original : currentDistance = m_fMoveLength * m_fLifeTime
        //  modify : currentDistance = m_fMoveLength * ratio
        //  why : 이동 시간정보는 이동 거리를 계산하는데 사용하는 것이 더 정확함
        //-------------------------------------------------------------------
        float currentDistance = m_fMoveLength * ratio;
        float currentLastDistance = m_fMoveLength * m_fLastRatio;
		//-------------------------------------------------------------------
		// 최근 위치정보 : 보간 계산에서 사용하기위해 필요함.
		//-------------------------------------------------------------------
		m_fLastRatio = ratio;
		//-------------------------------------------------------------------
		// 구간 비율을 계산하고 실제값을 계산함
		//-------------------------------------------------------------------
		float fLerpDist			= currentDistance - currentLastDistance;
		// A blocked step shortens this tick's move but does not carry over. The total can
		// therefore fall short of m_fMoveLength.
		m_avatar.gameObject.transform.position	= Thrust(fLerpDist);

		if ( m_fLifeTime >= m_fMoveTime ) {
			m_isComplete = true;
		}
	}
	
	// 해당 방향을 기준으로 distance 만큼 Thrust 시킨 Position 을 반환
	protected virtual Vector3 Thrust(float distance)
	{
		//-------------------------------------------------------------------
		// n 등분하여 직선 경로를 만든다.
		//-------------------------------------------------------------------
		Vector3 position		= m_avatar.transform.position;
		Vector3 targetposition	= m_avatar.transform.position + GetThrustDirection() * distance;
		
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
			result.y	= ((Vector3)nnInfo.node.position).y;
		}
		return result;
	}
	
	// 기준 좌표에서 방향 값을 뽑아낸다.
	protected Vector3 GetThrustDirection()
	{
		Vector3 direction;
		switch (m_eDirection) {
		case Action_Info.eDirection.forward:
			direction		= m_avatar.gameObject.transform.forward;
			break;
		case Action_Info.eDirection.backward:
			direction		= -m_avatar.gameObject.transform.forward;
			break;
		case Action_Info.eDirection.rightward:
			direction		= m_avatar.gameObject.transform.right;
			break;
		case Action_Info.eDirection.leftward:
			direction		= -m_avatar.gameObject.transform.right;
			break;
		default:
			// An unknown direction gives a zero vector, so the push does not move the avatar.
			direction		= Vector3.zero;
			break;
		}
		direction.Normalize();
		return direction;
	}
	
	// 해당 좌표에 아바타가 겹치는지 체크한다.
	protected bool Check_AvatarStand(Vector3 i_vPosition)
	{
		//-------------------------------------------------------------------
		// 유닛 충돌 체크를 하지 않는다.
		//-------------------------------------------------------------------
		if (m_isPassUnit) {
			return false;
		}
		
		GameObjectFacade.avatarSelectorSphereFromPosition.owner = m_avatar;
		GameObjectFacade.avatarSelectorSphereFromPosition.isIncludeOwner = false;
		GameObjectFacade.avatarSelectorSphereFromPosition.selectGroup = AvatarSelector.eSelectGroup.all;
		// Checks for overlap using this avatar's own figure radius, against units in all groups
		// except itself.
		GameObjectFacade.avatarSelectorSphereFromPosition.radius = m_avatar.figure.radius;
		GameObjectFacade.avatarSelectorSphereFromPosition.position = i_vPosition;
        collectAvatarList.Clear();
		GameObjectFacade.Collect<Avatar>(collectAvatarList, "Unit", GameObjectFacade.avatarSelectorSphereFromPosition, null);
		
		if (collectAvatarList.Count != 0) {
			return true;
		}
		
		return false;
	}
}
