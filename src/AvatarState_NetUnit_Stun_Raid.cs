/*
 * Stun builds on the skill state's entry, which loads the record and starts its actions. It then
 * ends at once when IsNetLocal() is true, and otherwise only when a timer expires.
 * OnComplete_Skill is emptied, so finishing the action sequence does not end the stun early.
 */
using UnityEngine;
using System.Collections;

public class AvatarState_NetUnit_Stun_Raid : AvatarState_NetUnit_Skill_Raid {

	public override string ToString() {
		return "stun";
	}

	public override void OnEnterState(params object[] i_listParams) {
		base.OnEnterState(i_listParams);

		if(IsNetLocal() == true)
		{
			m_isComplete = true;
		}
		else
		{
			ParamReader paramReader = new ParamReader(i_listParams);		
			// Parameter 2 gives the stun length in seconds, defaulting to 1.0.
			float stunTime = paramReader.GetValue<float>(2, 1.0f);
			
			StartCoroutine(Coroutine_CheckStunTime(stunTime));
		}
	}
	
	public override void OnEnterState() {
		base.OnEnterState(new object[]{});
		
		m_isComplete = true;
	}
	
	private	IEnumerator	Coroutine_CheckStunTime(float i_fTime) {
		yield return new WaitForSeconds(i_fTime);
		m_isComplete = true;
		
	}	

	//더이상 animation이벤트에 의존하지 않고 Enter state에서 잡아서 use슬로우가 되지 않도록함.
	public override void OnComplete_Skill() {
	}
}
