/*
 * Sets up an avatar driven by network messages: initialisation rebuilds its state and action
 * tables from the state components on the object and a fixed set of five actions, then attaches a
 * network HUD and the hero. The two Net_ChangeState overloads switch states by name from those
 * tables, exiting and disabling the current state before entering and enabling the new one. State
 * names are the ToString results of the state components, such as "Skill", "stun" or
 * "SpecialIdle".
 */
using UnityEngine;
using GameKernel;

public class Avatar_Net : Avatar_Unit
{
    #region public static
    public const int ignoreGap = 1500;
    public static float ignoreGapDuration;
    #endregion
    #region public
    /// <summary>
    /// Set only by subclasses; the marionette subclass sets it true.
    /// </summary>
    public bool LocalControlNetUnit { get; protected set; }
    public SecureLong user_no = 0L;
    public NetFormula netFormula;

    //------------------------------------------------------------------------------------------
    public override void InitializeAvatar()
    {
        // network moving through custom path
        stateLock = false;

        // Clearing first lets InitializeAvatar run again on the same object without duplicate
        // keys.
        m_dictionaryState.Clear();
        m_dictionaryAction.Clear();
        m_dictionaryCurrentActions.Clear();

        // Each state component is keyed by its ToString name, so two components with the same name
        // would make Add throw; each starts disabled until chosen.
        AvatarState[] arrayState = gameObject.GetComponents<AvatarState>();
        AvatarState i_avatarState = null;

        for (int index = 0; index < arrayState.Length; ++index)
        {
            i_avatarState = arrayState[index];
            m_dictionaryState.Add(i_avatarState.ToString(), i_avatarState);
            i_avatarState.InitializeAvatarState();
            i_avatarState.enabled = false;
        }

        //for simple network avatar move
        seeker = GetComponent<Seeker>();

        // Actions are keyed by their own ToString names; the indexer replaces any earlier entry of
        // the same name.
        AvatarAction action = null;
        action = new AvatarAction_Animation();
        action.InitializeAvatarAction(this);
        m_dictionaryAction[action.ToString()] = action;

        action = new AvatarAction_ThrustToPosition();
        action.InitializeAvatarAction(this);
        m_dictionaryAction[action.ToString()] = action;

        action = new AvatarAction_TargetGoAround();
        action.InitializeAvatarAction(this);
        m_dictionaryAction[action.ToString()] = action;

        action = new AvatarAction_NetThrustToPosition();
        action.InitializeAvatarAction(this);
        m_dictionaryAction[action.ToString()] = action;

        action = new AvatarAction_RappelToTarget();
        action.InitializeAvatarAction(this);
        m_dictionaryAction[action.ToString()] = action;

        // The HUD is created only while a level exists.
        if (null != Level.instance)
        {
            avatarHUD = UI_HUD_Facade.Create_UI_AvatarHUD("Prefabs/UI/UI_NetAvatarHUD", this);
            (avatarHUD as UI_NetAvatarHUD).avatarNet = this;
        }

        //temp code
        TagHero(formula.currentStatus.playHeroInfo, false);

        //temp set
        netFormula = formula as NetFormula;
    }

    //------------------------------------------------------------------------------------------
    public virtual void Net_ChangeState(string i_stringState)
    {
        // A locked avatar ignores every network state change.
        if (true == stateLock)
        {
            return;
        }

        // isChangeState may refuse the change; unknown names are also dropped without a message.
        if (!isChangeState(i_stringState))
        {
            return;
        }

        AvatarState avatarState = null;
        if (m_dictionaryState.TryGetValue(i_stringState, out avatarState) == false)
        {
            return;
        }

        // The old state exits and is disabled before the new one enters, so only one state is
        // enabled at a time.
        if (m_stateCurrent)
        {
            m_stateCurrent.OnExitState();
            m_stateCurrent.enabled = false;
        }

        m_stateCurrent = avatarState;
        // The parameterless entry is used here, so a skill or stun state entered this way finishes
        // at once.
        m_stateCurrent.OnEnterState();
        m_stateCurrent.enabled = true;
    }

    //------------------------------------------------------------------------------------------
    public virtual void Net_ChangeState(string i_stringState, params object[] i_listParams)
    {
        if (true == stateLock)
        {
            return;
        }

        if (!isChangeState(i_stringState))
        {
            return;
        }

        AvatarState avatarState = null;
        if (m_dictionaryState.TryGetValue(i_stringState, out avatarState) == false)
        {
            return;
        }

        if (m_stateCurrent)
        {
            m_stateCurrent.OnExitState();
            m_stateCurrent.enabled = false;
        }

        m_stateCurrent = avatarState;
        // Parameters go to the state unchanged: for skill states element 0 is the skill index and
        // element 1 the caster, and stun reads element 2 as seconds.
        m_stateCurrent.OnEnterState(i_listParams);
        m_stateCurrent.enabled = true;
    }
    #endregion
}
