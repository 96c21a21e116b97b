/*
 * Extends CommentManager for levels: Start adds event triggers built from
 * heroCommentEventBuilderList, and Update dispatches at most one queued HeroComment per frame,
 * holding the queue while AudioManager.IsPlaying(2) is true. Arena levels skip all of this update
 * work, including the base update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommentManager_Level : CommentManager
{
	public class HeroComment
	{
		private Play_Hero_Info m_playHeroInfo;
		private int m_iCommentRange;
		private string m_stringCommentPrefix = string.Empty;

		public HeroComment(Play_Hero_Info i_playHeroInfo, string i_stringCommentPrefix, int i_iCommentRange)
		{
			this.m_playHeroInfo = i_playHeroInfo;
			this.m_stringCommentPrefix = i_stringCommentPrefix;
			this.m_iCommentRange = i_iCommentRange;
		}

		public void Dispath()
		{
			// Outside InLevel the comment is simply dropped, because Update has already dequeued
			// it.
			if (Level.instance.state != Level.eState.InLevel)
			{
				return;
			}
			if (this.m_playHeroInfo == null)
			{
				return;
			}
			// Random.Range with int arguments excludes the upper bound, so a range of 5 yields an
			// index from 1 to 5.
			int num = UnityEngine.Random.Range(0, this.m_iCommentRange) + 1;
			string text = CommentManager_Level.GenerateCommentIndex(this.m_stringCommentPrefix, num, this.m_playHeroInfo.recordHeroInfo.Sex);
			SceneState_Level.instance.mainPanel.playerPanel.HeroComment(this.m_playHeroInfo, text);
		}
	}

	public List<Builder_CommentEventTrigger_Level_Comment> heroCommentEventBuilderList = new List<Builder_CommentEventTrigger_Level_Comment>();
	private Queue<CommentManager_Level.HeroComment> m_queueHeroComment = new Queue<CommentManager_Level.HeroComment>();

	/// <summary>
	/// Builds a comment key; for example, prefix "Hit", index 3 and sex "M" give "Hit3.M".
	/// </summary>
	public static string GenerateCommentIndex(string commentPrefix, int index, string sex)
	{
		return commentPrefix + index.ToString() + "." + sex;
	}

	public void AddHeroComment(CommentManager_Level.HeroComment i_heroComment)
	{
		if (i_heroComment == null)
		{
			return;
		}
		this.m_queueHeroComment.Enqueue(i_heroComment);
	}

	protected override IEnumerator Start()
	{
		// Waits for the base Start to finish, so its setup completes before these triggers are
		// appended; builders that return null are logged and skipped.
		yield return base.StartCoroutine(base.Start());
		List<Builder_CommentEventTrigger_Level_Comment>.Enumerator enumerator = this.heroCommentEventBuilderList.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				Builder_CommentEventTrigger_Level_Comment current = enumerator.Current;
				CommentEventTrigger heroCommentEvent = current.Build();
				if (heroCommentEvent == null)
				{
					Debug.LogWarning("heroCommentEvent is null - " + current.trigger.type);
				}
				else
				{
					this.m_listCommentEventTrigger.Add(heroCommentEvent);
				}
			}
		}
		finally
		{
			((IDisposable)enumerator).Dispose();
		}
		yield break;
	}

	protected override void Update()
	{
		if (Level.instance != null && 
			Level.instance is Level_Arena)
		{
			return;
		}
		base.Update();
		if (this.m_queueHeroComment.Count == 0)
		{
			return;
		}
		// Leaving the queue untouched here means comments wait their turn rather than being lost.
		if (AudioManager.instance.IsPlaying(2))
		{
			return;
		}
		CommentManager_Level.HeroComment heroComment = this.m_queueHeroComment.Dequeue();
		heroComment.Dispath();
	}
}
