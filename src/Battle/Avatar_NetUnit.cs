using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A unit of an arena net match. It moves and casts like a unit, and its move, combo and skill
/// components replay what the match reports for it: moves toward a reported destination, combo
/// attacks on a reported target (by user number), and skills cut short locally that the match
/// later reports as done.
/// </summary>
public class Avatar_NetUnit : Avatar_Net
{
	/// <summary>
	/// Set when the match has this unit loaded and ready.
	/// </summary>
	public bool netReady = false;

	/// <summary>
	/// Seconds the move component waits before it corrects the position after a thrust.
	/// </summary>
	public float interpolationThrustDelay = 0.0f;

	protected NetUnitMoveComponent moveComponent = null;
	protected NetUnitComboAttckComponent comboAttackComponent = null;
	protected NetUnitSkillComponent skillComponent = null;

	public override void InitializeAvatar()
	{
		base.InitializeAvatar();

		moveComponent = GetOrAddComponent<NetUnitMoveComponent>();
		moveComponent.Initialize(this);
		comboAttackComponent = GetOrAddComponent<NetUnitComboAttckComponent>();
		comboAttackComponent.Initialize(this);
		skillComponent = GetOrAddComponent<NetUnitSkillComponent>();
		skillComponent.Initialize(this);
	}

	private T GetOrAddComponent<T>() where T : Component
	{
		T component = GetComponent<T>();
		if (null == component)
		{
			component = gameObject.AddComponent<T>();
		}
		return component;
	}

	public void Immoveable()
	{
		if (null != moveComponent) moveComponent.Immoveable();
	}

	public void Moveable()
	{
		if (null != moveComponent) moveComponent.Moveable();
	}

	/// <summary>
	/// Keeps a skill left before it hit, so that a later "done" report replays it.
	/// </summary>
	public void RegistCancelSkillInfo(Record_Skill_Info i_recordSkillInfo)
	{
		if (null != skillComponent) skillComponent.RegistCanceledSkillInfo(i_recordSkillInfo);
	}

	/// <summary>
	/// Casts the combo attack of that number at the unit whose user number is given; with no such
	/// unit the attack goes at whatever is in reach.
	/// </summary>
	public void CastComboAttackSetTarget(int i_iComboAttackIndex, long i_lTargetUserNo)
	{
		Avatar target = FindNetAvatar(i_lTargetUserNo);
		if (null != target)
		{
			SetTargetAvatar(target, true);
			skillTouchPosition = target.transform.position;
		}
		CastComboAttack(i_iComboAttackIndex);
	}

	/// <summary>
	/// Casts a skill on this side only, without reporting it to the match.
	/// </summary>
	public void LocalCastSkill(int i_iSkillIndex, Avatar i_avatarCaster)
	{
		if (i_iSkillIndex == 0) return;
		ChangeState("Skill", new object[] { i_iSkillIndex, i_avatarCaster, true });
	}

	/// <summary>
	/// The living net avatar of the user number, or null.
	/// </summary>
	public static Avatar_Net FindNetAvatar(long i_lUserNo)
	{
		Dictionary<GameObject, Avatar>.Enumerator iter = AvatarManager.instance.avatarEnumerator;
		while (iter.MoveNext())
		{
			Avatar_Net netAvatar = iter.Current.Value as Avatar_Net;
			if (null != netAvatar && (long)netAvatar.user_no == i_lUserNo)
			{
				return netAvatar;
			}
		}
		return null;
	}
}
