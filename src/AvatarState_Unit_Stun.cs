/// <summary>
/// Reuses the skill sequence for the stun animation, but the stun ends on a timer instead of at the
/// end of the sequence.
/// </summary>
public class AvatarState_Unit_Stun : AvatarState_Unit_Skill
{
	public override string ToString(){return "stun";}

	#region public
	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState(i_listParams);
		// A stun given no skill of its own (the base then finishes) still lasts its time.
		m_isComplete = false;

		ParamReader pr = new ParamReader(i_listParams);
		// Parameter 2 is the stun length in seconds; it defaults to 1.
		float timeSec=pr.GetValue<float>(2, 1f);

		// Started after the base call, so the base StopAllCoroutines doesn't cancel the timer.
		StartCoroutine(Coroutine_CheckStunTime(timeSec));
	}

	public override void OnEnterState()
	{
		base.OnEnterState();
		m_isComplete = true;
	}

	System.Collections.IEnumerator Coroutine_CheckStunTime(float i_fTime)
	{
		yield return new UnityEngine.WaitForSeconds(i_fTime);
		m_isComplete = true;
	}

	/// <summary>
	/// Left empty so the animation ending doesn't end the stun early.
	/// </summary>
	public override void OnComplete_Skill()
	{
	}
	#endregion
}
