/*
 * Tracks one skill slot's cooldown and holds the skill record and auto-cast weight for it.
 * StartCoolTime sets the remaining time, and Update, called each frame, counts it down by the
 * frame time until isReady sees zero.
 */
using GameKernel;

public class Formula_Skill {

    public Avatar.eSkillSlot skillSlot { get; private set; }
    public Formula_Status formulaStatus { get; private set; }
    public Record_Skill_Info recordSkillInfo { get; private set; }
    public int autoCastWeight { get; private set; }

    private ClampValue<float> m_coolTime = new ClampValue<float>(0f, 0f, 1e+09f);
    public float coolTime {
        get { return m_coolTime.value; }
        set { m_coolTime.value = value; }
    }
    public float maxCoolTime { get; private set; }

    public bool isValid { get { return (recordSkillInfo != null); } }
    public bool isReady {
        get {
            if (isValid == false) {
                return false;
            }

            // The skill is ready only when the remaining time reads exactly 0, not merely when it
            // drops below 0.
            if (coolTime != 0f) {
                return false;
            }

            return true;
        }
    }

    public Formula_Skill(Avatar.eSkillSlot i_eSlot, Formula_Status i_formulaStatus, Record_Skill_Info i_recordSkillInfo, int i_iAutoCastWeight) {
        skillSlot = i_eSlot;
        formulaStatus = i_formulaStatus;
        recordSkillInfo = i_recordSkillInfo;
        autoCastWeight = i_iAutoCastWeight;
    }
    
    public void StartCoolTime() {
        // Slots ordered before Passive scale the record's cooldown by 1 + skillCoolTimeRate and
        // store the result as maxCoolTime, so 10 s with a rate of -0.2 gives 8 s. Other slots take
        // the raw cooldown and leave maxCoolTime unchanged.
        if (skillSlot < Avatar.eSkillSlot.Passive) {
            float rateVal = 1f + formulaStatus.skillCoolTimeRate;
            maxCoolTime = (float)recordSkillInfo.CoolTime * rateVal;
            coolTime = maxCoolTime;
        } else {
            coolTime = recordSkillInfo.CoolTime.Value;
        }
    }

    public void Update() {
        if (coolTime != 0f) {
            coolTime -= UnityEngine.Time.deltaTime;
        }
    }
}
