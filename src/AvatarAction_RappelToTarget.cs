/*
 * Freezes a named clip, waits a set time, then places the avatar on an enemy and lets the clip run
 * again. Start requires an active pathfinding graph and an existing clip; otherwise it completes
 * at once. It stores the clip's current speed and sets the speed to zero. Update accumulates time,
 * and once the wait is over it calls StartToRappel exactly once. StartToRappel takes the position
 * of an enemy selected within the move length, or keeps the avatar's own position, and restores
 * the stored speed.
 */
using UnityEngine;
using System;
using Define;

//! 아바타 통합 액션 - Rappel To Target
/*!
    사거리 내의 타겟에게로 가까이 이동하는 Thrust 액션(도착수렴모드)
*/
internal class AvatarAction_RappelToTarget : AvatarAction
{
	///////////////////////////////////////////////////////////////////////
	/// Private 변수
	///////////////////////////////////////////////////////////////////////
	// Member variables ======================================================
	protected float				m_fMoveLength				= 0;
	/// <summary>
	/// Wait in seconds before the jump. The default of 0 makes the first Update perform it.
	/// </summary>
	protected float				m_fMoveTime					= 0;
	protected float				m_fLifeTime					= 0;
    /// <summary>
    /// Set before ReadyToRappel zeroes the speed; StartToRappel writes it back.
    /// </summary>
    protected float             m_fCurAnimationSpeed        = 0;
	protected string            m_stringAnimationName       = string.Empty; // 인자로 넘어온 애니메이션의 이름

	///////////////////////////////////////////////////////////////////////
	/// Public 함수
	///////////////////////////////////////////////////////////////////////
	//Public Methods----------------------------------------------------------
	/// <summary>
	/// 디버그 정보를 출력한다.
	/// </summary>
	public override string ToString()
	{
		return "RappelToTarget";
	}

	/// <summary>
	/// RappelToTarget 을 시작한다.
	/// </summary>
	public override void OnStartAction(delegateOnComplete i_delegateOnComplete, params System.Object[] i_listParams)
	{
		base.OnStartAction(i_delegateOnComplete, i_listParams);

		//-------------------------------------------------------------------
		// 종료 조건 : 액티브패스 획득 실패
		//-------------------------------------------------------------------
		if (null == AstarPath.active) {
			// Without an active graph, no parameters are read and the clip is not frozen.
			m_isComplete = true;
			return;
		}
		ParamReader	tempParamReader = new ParamReader(i_listParams);
		// Also used as the search radius for the enemy in TargetSelectPosition.
		m_fMoveLength                   = tempParamReader.GetValue<float>(0, 1.0f);
		m_fMoveTime                     = tempParamReader.GetValue<float>(1, 0);
		m_stringAnimationName			= tempParamReader.GetValue<string>(2, "IDLE001");
		
		AnimationClip tempClip = m_avatar.figure.animation.GetClip(m_stringAnimationName);
		// Unity's bool conversion is false for a missing clip.
		if( tempClip == true ) {
			m_fCurAnimationSpeed = m_avatar.figure.animation[m_stringAnimationName].speed;
		}
		else {
			Debug.LogWarning(string.Format("AvatarAction_Animation OnStartAction - GetClip failed!! : {0} {1}", m_avatar.figure.name, m_stringAnimationName));
			m_isComplete = true;
			return;
		}

		//-------------------------------------------------------------------
		// 시간 초기화
		//-------------------------------------------------------------------
		m_fLifeTime	= 0;
        //-------------------------------------------------------------------
        // Move Hide
        //-------------------------------------------------------------------
        ReadyToRappel();
		//-------------------------------------------------------------------
		// Thrust 작업
		//-------------------------------------------------------------------
        if (m_fMoveLength == 0) { 
			// A zero length ends the action after the clip has already been frozen, and
			// StartToRappel does not run.
			m_isComplete = true;
			return;
		}
	}
	
    /// <summary>
    /// RappelToTarget 을 종료한다.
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
        // 시간이끝났는가? 끝났으면 종료
        //-------------------------------------------------------------------
        if (m_fLifeTime >= m_fMoveTime) {
            // Runs on the first frame where accumulated time reaches the wait. For example, a 0.5
            // s wait fires on the first frame at or past 0.5 s.
            StartToRappel();
            m_isComplete = true;
            return;
        }
	}
	
    protected void ReadyToRappel()
    {
        // A speed of zero holds the clip on its current frame for the whole wait.
        m_avatar.figure.animation[m_stringAnimationName].speed = 0f;
    }

    // 타겟 위치로 이동하고 애니메이션 속도를 복원한다.
    protected void StartToRappel()
    {
        m_avatar.gameObject.transform.position = TargetSelectPosition();
        m_avatar.figure.animation[m_stringAnimationName].speed = m_fCurAnimationSpeed;
    }

    // 타겟 검색 좌표 반환
    protected Vector3 TargetSelectPosition()
    {
        Avatar targetAvatar = null;
        targetAvatar = m_avatar.SelectAvatar(m_fMoveLength, Action_Info.eGroup.enemy);
        if (null != targetAvatar) {
            // The avatar turns toward the target before taking its position.
            m_avatar.LookAt(targetAvatar);
            return targetAvatar.transform.position;
        }
        // If no enemy is found, the avatar stays where it is, but the clip speed is still
        // restored.
        return m_avatar.gameObject.transform.position;
    }
}
