/*
 * Plays a named clip on the avatar's figure and reports when it ends through the completion
 * delegate. Either start overload first cancels an unfinished earlier run. It then reads up to
 * five parameters: name, speed, exit time, fade length and immediate stop. It plays or cross-fades
 * the clip, and completes at once if there is no figure or no such clip. Update ends the run in
 * one of three ways: a positive exit time counts down to zero, a non-ClampForever clip stops
 * playing, or a ClampForever clip reaches its end. OnEndAction still fires the completion delegate
 * for a run that was ended early.
 */
using UnityEngine;
using System;
using Define;

/// <summary>
/// Animation 을 구동한다.
/// </summary>
public class AvatarAction_Animation : AvatarAction
{
	///////////////////////////////////////////////////////////////////////
	/// Private 변수
	///////////////////////////////////////////////////////////////////////
    private Boolean     m_isCheckExitTime = false;      // ExitTime 이 되었는지 체크 여부
    /// <summary>
    /// Update indexes the animation state by this name every frame, so it must stay the name of a
    /// clip that exists.
    /// </summary>
    private string		m_stringAnimationName;			// 인자로 넘어온 애니메이션의 이름
    /// <summary>
    /// Seconds left before the action ends on its own. It only counts when positive; for example,
    /// 1.0 at 60 frames per second ends after about 60 frames, whatever the clip length.
    /// </summary>
    private float       m_fExitTime = 0;                // ExitTime, 이 만큼 대기하고 끝낸다.

	///////////////////////////////////////////////////////////////////////
	/// Public 함수
	///////////////////////////////////////////////////////////////////////
	//Public Methods----------------------------------------------------------

	/// <summary>
	/// 디버그 정보를 출력한다.
	/// </summary>
	public override string ToString()
	{
		return "Animation";
	}

	/// <summary>
	/// Animation 을 시작한다.
	/// </summary>
	public override void OnStartAction(delegateOnComplete i_delegateOnComplete, params System.Object[] i_listParams)
	{
        // An earlier run that never completed gets its cancel callback here, before the new start.
        // The callback is cleared so it fires at most once from this path.
        if (m_isComplete == false && m_delegateOnCancel != null) {
            m_delegateOnCancel();
            m_delegateOnCancel = null;
        }

		base.OnStartAction(i_delegateOnComplete, i_listParams);

        // The countdown is reset so a reused action does not keep the previous run's timer.
        m_fExitTime = 0;
        m_isCheckExitTime = false;
		
		ParamReader	tempParamReader = new ParamReader(i_listParams);
		m_stringAnimationName	= tempParamReader.GetValue<string>(0, "IDLE001");
		
		float fAnimationSpeed	= tempParamReader.GetValue<float>(1, 1.0f);
        m_fExitTime             = tempParamReader.GetValue<float>(2, 0.0f);
        // A zero or negative exit time leaves the countdown off, so the clip's own end decides
        // completion.
        if (m_fExitTime > 0.0f) m_isCheckExitTime = true;

        float fFadeLength       = tempParamReader.GetValue<float>(3, 0.0f);
        Boolean isImmediately   = tempParamReader.GetValue<bool>(4, false);

		// With no figure the action completes without playing, and Update returns at its first
		// check.
		if (null == m_avatar.figure) {
			m_isComplete = true;
			return;
		}

		// Comparing the clip to true uses Unity's object-to-bool conversion, which is false for a
		// null or destroyed clip.
		if (m_avatar.figure.animation.GetClip(m_stringAnimationName) == true) {

            if (isImmediately) m_avatar.figure.animation.Stop();

            // 타입이 지정되어 있지않으면, 결과화면에서 savers 의 경우 반복되는 애니메이션의 경우에도 한번만 play되는 현상이 있음
            if (m_avatar.figure.animation[m_stringAnimationName].wrapMode == WrapMode.Loop) { /*DO NOTHING*/ }
            else m_avatar.figure.animation[m_stringAnimationName].wrapMode = WrapMode.ClampForever;

            m_avatar.figure.animation[m_stringAnimationName].speed = fAnimationSpeed;
            // A fade length of 0 switches instantly; any other value cross-fades over that many
            // seconds. StopAll ends the other clips in both cases.
            if (fFadeLength == 0.0f) m_avatar.figure.animation.Play(m_stringAnimationName, PlayMode.StopAll);
            else m_avatar.figure.animation.CrossFade(m_stringAnimationName, fFadeLength, PlayMode.StopAll);
		} else {
			// For an unknown clip name the action completes without calling the completion
			// delegate.
			Debug.LogWarning(string.Format("AvatarAction_Animation OnStartAction - GetClip failed!! : {0} {1}", m_avatar.figure.name, m_stringAnimationName));
			m_isComplete = true;
			return;
		}
	}

    /// <summary>
    /// Animation 을 시작한다.
    /// </summary>
    public override void OnStartAction(delegateOnComplete onComplete, delegateOnCancel onCancel, params object[] parameters)
    {
        // Same flow as the other overload, but the cancel delegate passed in goes to the base
        // start and is used by the next restart.
        if (m_isComplete == false && m_delegateOnCancel != null) {
            m_delegateOnCancel();
            m_delegateOnCancel = null;
        }

        base.OnStartAction(onComplete, onCancel, parameters);

        m_fExitTime = 0;
        m_isCheckExitTime = false;
        
        ParamReader tempParamReader = new ParamReader(parameters);
        m_stringAnimationName   = tempParamReader.GetValue<string>(0, "IDLE001");
        
        float fAnimationSpeed   = tempParamReader.GetValue<float>(1, 1.0f);
        m_fExitTime             = tempParamReader.GetValue<float>(2, 0.0f);
        if (m_fExitTime > 0.0f) m_isCheckExitTime = true;

        float fFadeLength       = tempParamReader.GetValue<float>(3, 0.0f);
        Boolean isImmediately   = tempParamReader.GetValue<bool>(4, false);

        if (null == m_avatar.figure) {
            m_isComplete = true;
            return;
        }

        if (m_avatar.figure.animation.GetClip(m_stringAnimationName) == true) {
            
            if (isImmediately) m_avatar.figure.animation.Stop();
            
            // 타입이 지정되어 있지않으면, 결과화면에서 savers 의 경우 반복되는 애니메이션의 경우에도 한번만 play되는 현상이 있음
            if (m_avatar.figure.animation[m_stringAnimationName].wrapMode == WrapMode.Loop) { /*DO NOTHING*/ }
            else m_avatar.figure.animation[m_stringAnimationName].wrapMode = WrapMode.ClampForever;
            
            m_avatar.figure.animation[m_stringAnimationName].speed = fAnimationSpeed;
            if (fFadeLength == 0.0f) m_avatar.figure.animation.Play(m_stringAnimationName, PlayMode.StopAll);
            else m_avatar.figure.animation.CrossFade(m_stringAnimationName, fFadeLength, PlayMode.StopAll);
        } else {
            Debug.LogWarning(string.Format("AvatarAction_Animation OnStartAction - GetClip failed!! : {0} {1}", m_avatar.figure.name, m_stringAnimationName));
            m_isComplete = true;
            return;
        }
    }


	/// <summary>
	/// Animation 을 종료한다.
	/// </summary>
	public override void OnEndAction()
	{
        // CancelAction 시 Callback 호출로 인한 문제 (AIModuleTauntingProcess 내에서 발생)
        if (m_isComplete == false && m_delegateOnComplete != null) {
            // If the action is ended before it completes, the completion delegate is still called
            // once, then cleared so it cannot fire again.
            m_delegateOnComplete(this);
            m_delegateOnComplete = null;
        }

        // The cancel delegate is dropped so a later start does not cancel a run that has already
        // ended.
        m_delegateOnCancel = null;

		base.OnEndAction();
	}
	
	/// <summary>
	/// 액션을 처리한다.
	/// </summary>
	public override void Update()
	{
		// Once complete, Update does nothing, so the completion delegate fires at most once per
		// run from here.
		if (m_isComplete) return;

        if (m_isCheckExitTime) {
            m_fExitTime -= Time.deltaTime;
            if (m_fExitTime <= 0.0f) {
                m_isComplete = true;
                if (m_delegateOnComplete != null) m_delegateOnComplete(this);
                return;
            }
        } 
        else if (m_avatar.figure.animation[m_stringAnimationName].wrapMode != WrapMode.ClampForever) {
            // isPlaying covers the whole animation component. A Loop clip keeps it true, so in
            // that mode only an exit time ends the action.
            if (m_avatar.figure.animation.isPlaying == false) {
                m_isComplete = true;
                if (m_delegateOnComplete != null) m_delegateOnComplete(this);
                return;
            }
        } 
        else if (m_avatar.figure.animation[m_stringAnimationName].normalizedTime >= 1.0f) {
            // A ClampForever clip holds its last frame and keeps playing, so its end is detected
            // by normalizedTime reaching 1.
            m_isComplete = true;
            if (m_delegateOnComplete != null) m_delegateOnComplete(this);
            return;
        }
	}
}
