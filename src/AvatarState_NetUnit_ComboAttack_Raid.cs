/*
 * Runs a combo attack as a skill state whose animation speed follows the avatar's current attack
 * speed. Entry reads the skill index and caster, stops any running skill coroutines, then plays
 * the actions in one of two ways. The local avatar plays them from a given action index and touch
 * position; a remote avatar replays the whole action list. Local action starts are reported to the
 * network avatar as combo attack starts.
 */
using UnityEngine;

public class AvatarState_NetUnit_ComboAttack_Raid : AvatarState_NetUnit_Skill_Raid
{
    public override string ToString()
    {
        return "ComboAttack";
    }

    protected override float GetAnimationSpeed()
    {
        return m_avatar.formula.currentStatus.attackSpeed;
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        InitEnterState();

        ParamReader reader = new ParamReader(i_listParams);

        CurrentSkillIndex = reader.GetValue<int>(0, 0);

        bool isValidSkillInfo = SetRecordSkillInfo(CurrentSkillIndex); 

        // An unknown skill index leaves the state without starting any routine or locking
        // movement.
        if (!isValidSkillInfo) return;

        m_avatarCaster = (Avatar)i_listParams.GetValue(1);

        // 실행중인 모든 스킬 루틴을 정지시키고 새로이 실행한다.
        StopAllCoroutines();

        if (IsNetLocal())
        {
            // The local path runs only when exactly four parameters arrive: skill index, caster,
            // action index and touch position.
            if (i_listParams.Length == 4)
            {
                int actionIndex = (int)i_listParams.GetValue(2);
                Vector3 touchPosition = (Vector3)i_listParams.GetValue(3);

                StartCoroutine(Coroutine_LocalAction(m_recordSkillInfo.ActionList, actionIndex, touchPosition));
            }
        }
        else
        {
            StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
        }

        if (IsNetLocal() && OwnerNetAvatar != null)
            OwnerNetAvatar.LocalImmoveable();
    }

    public override void OnExitState()
    {
        StopAllCoroutines();

        m_avatar.StopActionAll();
    }

    protected override void SendActionStart(int skillIndex, int actionIndex,  Vector3 skillTouchPosition)
    {
        if (null != OwnerNetAvatar)
            OwnerNetAvatar.SendComboAttackStart(skillIndex, actionIndex, skillTouchPosition);
    }
}
