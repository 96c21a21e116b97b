/*
 * Skill effect cool-time sprite that forwards its click to an optional delegate, passing itself so
 * one handler can serve several sprites.
 */
using UnityEngine;

public class UICoolTimeSprite_SkillEffect : UICoolTimeSprite
{
	public delegate void Event_OnClick(UICoolTimeSprite_SkillEffect i_spriteSkillEffect);

	public Event_OnClick delegateOnClickEvent = null;

	void OnClick_CoolTimeSprite()
	{
		if(null != delegateOnClickEvent)
			delegateOnClickEvent(this);
	}
}
