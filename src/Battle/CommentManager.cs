using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs comment triggers: every update each trigger not yet fired is asked whether its moment has
/// come, and fires once when it has.
/// </summary>
public class CommentManager : MonoBehaviour
{
	protected List<CommentEventTrigger> m_listCommentEventTrigger = new List<CommentEventTrigger>();

	protected virtual IEnumerator Start()
	{
		yield break;
	}

	/// <summary>
	/// A unit hit another: triggers waiting for a hit on the player's side may fire.
	/// </summary>
	public void OnDamage(Avatar i_avatarCaster, Avatar i_avatarTarget)
	{
		OnEvent(CommentEventTrigger_Info.eType.Damage, i_avatarCaster, i_avatarTarget);
	}

	public void OnCallFriend()
	{
		OnEvent(CommentEventTrigger_Info.eType.CallFriend, null, null);
	}

	public void OnLeaveFriend()
	{
		OnEvent(CommentEventTrigger_Info.eType.LeaveFriend, null, null);
	}

	protected void OnEvent(CommentEventTrigger_Info.eType i_eType, Avatar i_avatarCaster, Avatar i_avatarTarget)
	{
		for (int i = 0; i < m_listCommentEventTrigger.Count; ++i)
		{
			m_listCommentEventTrigger[i].OnEvent(i_eType, i_avatarCaster, i_avatarTarget);
		}
	}

	protected virtual void Update()
	{
		for (int i = 0; i < m_listCommentEventTrigger.Count; ++i)
		{
			CommentEventTrigger trigger = m_listCommentEventTrigger[i];
			if (false == trigger.isFired && trigger.Check())
			{
				trigger.Fire(this);
			}
		}
	}
}

/// <summary>
/// One comment moment, fired once.
/// </summary>
public abstract class CommentEventTrigger
{
	public bool isFired { get; protected set; }

	public abstract bool Check();

	/// <summary>
	/// Told of what happens in the level; a trigger waiting for it marks itself due.
	/// </summary>
	public virtual void OnEvent(CommentEventTrigger_Info.eType i_eType, Avatar i_avatarCaster, Avatar i_avatarTarget)
	{
	}

	public virtual void Fire(CommentManager i_commentManager)
	{
		isFired = true;
	}
}

/// <summary>
/// When a hero comment is due: at level start, once the player's current hero falls to the hp
/// share given as value, when the player's hero is hit, or when a friend is called or leaves.
/// </summary>
[Serializable]
public class CommentEventTrigger_Info
{
	public enum eType
	{
		LevelStart,
		HpRateBelow,
		Damage,
		CallFriend,
		LeaveFriend,
	}

	public eType type = eType.LevelStart;
	public float value = 0.0f;
}

/// <summary>
/// A level's hero comment set up in the level: when (trigger) and which comments (the prefix and
/// how many there are to pick from).
/// </summary>
[Serializable]
public class Builder_CommentEventTrigger_Level_Comment
{
	public CommentEventTrigger_Info trigger = new CommentEventTrigger_Info();
	public string commentPrefix = string.Empty;
	public int commentRange = 1;

	public CommentEventTrigger Build()
	{
		if (string.IsNullOrEmpty(commentPrefix)) return null;
		return new CommentEventTrigger_Level_Comment(trigger, commentPrefix, commentRange);
	}
}

/// <summary>
/// Queues a comment of the player's current hero on the level's comment manager.
/// </summary>
public class CommentEventTrigger_Level_Comment : CommentEventTrigger
{
	protected CommentEventTrigger_Info m_trigger;
	protected string m_stringCommentPrefix;
	protected int m_iCommentRange;
	protected bool m_isEventDue = false;

	public CommentEventTrigger_Level_Comment(CommentEventTrigger_Info i_trigger, string i_stringCommentPrefix, int i_iCommentRange)
	{
		m_trigger = i_trigger;
		m_stringCommentPrefix = i_stringCommentPrefix;
		m_iCommentRange = i_iCommentRange;
	}

	public override bool Check()
	{
		if (null == Level.instance || Level.instance.state != Level.eState.InLevel) return false;

		Avatar player = AvatarManager.instance.avatarPlayer;
		if (null == player || null == player.formula || player.formula.isDead) return false;

		switch (m_trigger.type)
		{
			case CommentEventTrigger_Info.eType.LevelStart:
				return true;
			case CommentEventTrigger_Info.eType.HpRateBelow:
				return player.formula.currentStatus.hpRate <= m_trigger.value;
		}
		return m_isEventDue;
	}

	public override void OnEvent(CommentEventTrigger_Info.eType i_eType, Avatar i_avatarCaster, Avatar i_avatarTarget)
	{
		if (i_eType != m_trigger.type) return;
		if (CommentEventTrigger_Info.eType.Damage == i_eType && false == AvatarManager.instance.IsPlayer(i_avatarTarget)) return;
		m_isEventDue = true;
	}

	public override void Fire(CommentManager i_commentManager)
	{
		base.Fire(i_commentManager);

		CommentManager_Level levelComments = i_commentManager as CommentManager_Level;
		if (null == levelComments) return;

		Play_Hero_Info hero = AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo;
		levelComments.AddHeroComment(new CommentManager_Level.HeroComment(hero, m_stringCommentPrefix, m_iCommentRange));
	}
}
