using System;
using System.Collections.Generic;

public partial class UIGenericEventHandler
{
	/// <summary>
	/// Runs callback once, on the next event of the type. It is added as a delayed entry, so the
	/// click that registers it (a button's own click) does not fire it. Without a handler in the
	/// scene nothing is registered.
	/// </summary>
	public static void AddHandler(eEventType type, Action callback)
	{
		if (instance == null)
			return;

		List<EventParameter> events;
		if (instance.m_EventHandler.TryGetValue(type, out events) == false || events == null)
		{
			events = new List<EventParameter>();
			instance.m_EventHandler[type] = events;
		}
		events.Add(new EventParameter { m_delayedEvent = true, m_callback = callback });
	}

	/// <summary>
	/// Drops the pending entries of the type that would run callback.
	/// </summary>
	public static void RemoveHandler(eEventType type, Action callback)
	{
		List<EventParameter> events;
		if (instance == null || instance.m_EventHandler.TryGetValue(type, out events) == false || events == null)
			return;

		events.RemoveAll(e => e != null && e.m_callback == callback);
	}
}
