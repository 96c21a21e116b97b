using UnityEngine;

/// <summary>
/// The formula of an avatar of a network match. Besides the local rules it takes effects that the
/// match reports (Net_CreateFormula_Effect), keeps the mana share the match shows
/// (mpRate) and the damage this side has taken (arenaNetModeAccDamageValue), and syncs hp and mana
/// from the match (SyncHpNMana).
/// </summary>
public class NetFormula : Formula
{
	/// <summary>
	/// Mana as a share of the maximum, 0..1, as sent to and received from the match.
	/// </summary>
	public float mpRate = 1.0f;

	/// <summary>
	/// Damage taken in an arena match, summed as a positive amount.
	/// </summary>
	public GameKernel.SecureFloat arenaNetModeAccDamageValue = 0.0f;

	public NetFormula(Avatar i_avatar, Play_Hero_Info[] i_playHeroInfos) : base(i_avatar, i_playHeroInfos)
	{
	}

	public NetFormula(Play_Hero_Info i_playHeroInfo) : base(i_playHeroInfo)
	{
	}

	public override bool IsNetFormula()
	{
		return true;
	}

	/// <summary>
	/// Applies an effect by the local rules, past any network filter a subclass puts on
	/// CreateFormula_Effect.
	/// </summary>
	public bool Local_CreateFormula_Effect(Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster)
	{
		return base.CreateFormula_Effect(i_effectinfo, i_iDeadSkillIndex, i_avatarCaster);
	}

	/// <summary>
	/// An effect the match reports; the subclasses build it with the reported life time and value.
	/// </summary>
	public virtual bool Net_CreateFormula_Effect(Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, float lifeTime, float value = 0f, bool critical = false)
	{
		return Local_CreateFormula_Effect(i_effectinfo, i_iDeadSkillIndex, i_avatarCaster);
	}

	/// <summary>
	/// Told by a net effect when it starts; the subclasses pass it on to the match.
	/// </summary>
	public virtual void OnCreateNetFormula_Event(NetFormula_Effect formulaEffect)
	{
	}

	/// <summary>
	/// Takes the hp of one hero (by its hero record index) and the mana share from the match.
	/// </summary>
	public virtual void SyncHpNMana(int heroIndex, int hp, float mpRate)
	{
		this.mpRate = mpRate;
		mp = maxMp * mpRate;

		System.Collections.Generic.List<Formula_Status> statuses = statusList;
		for (int i = 0; i < statuses.Count; ++i)
		{
			if ((int)statuses[i].playHeroInfo.recordHeroInfo.Index == heroIndex)
			{
				statuses[i].hp = hp;
			}
		}
	}
}
