/*
 * Tracks which event keys have fired and when, and runs the behaviours bound to each key. A key
 * enters through TryExecute, directly or via TryCheck, whose checkers turn a group name into a
 * key. The key's handlers are filtered by repeat mode against its history and queued in
 * executeQueue. They start one at a time, each next one only on NextStep. While reservations are
 * pending, new keys wait in reservedEvents until ExecuteAllReservation replays them in order.
 * History lives in eventHistory and is persisted as a bitset through ToBase64 and LoadFrom, with
 * uploads left to EventSaveAgent.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using GameKernel;

/// <summary>
/// Row of Table_EventKey; Index is the bit position of EventKey in the saved flag bitset, so it
/// must stay below MaxEvent.
/// </summary>
public class Record_EventKey : Record
{
	public readonly int Index;
	public readonly string EventKey = string.Empty;
};

internal class Record_EventHandler : GameKernel.IRecord
{
	public readonly int Index;
	public readonly string EventKey = string.Empty;		// unique string
	public readonly RepeatMode RepeatMode;
	
	public IEventBehaviour[] behaviours;
};

internal class EventManager
{
	/// <summary>
	/// Queue entry binding one behaviour instance to the repeat mode that decides when TryExecute
	/// enqueues it.
	/// </summary>
	private class EventHandler
	{
		public RepeatMode RepeatMode;
		public int UserLevelMin;
		public int UserLevelMax;
		public IEventBehaviour Behaviour;
	}

	/// <summary>
	/// Size of the bitset built in ToBase64; every Record_EventKey.Index must be below it, or
	/// BitArray.Set throws.
	/// </summary>
	public const int MaxEvent = 1024;
	
	/// <summary>
	/// Prototype behaviours keyed by BehaviourName, which CreateBehaviour uses to build new
	/// instances from XML.
	/// </summary>
	private Dictionary<string, IEventBehaviour> behaviours = new Dictionary<string, IEventBehaviour>();
	/// <summary>
	/// Last execution time per key in local time; the presence of a key alone means it has fired.
	/// </summary>
	private Dictionary<string, DateTime> eventHistory = new Dictionary<string, DateTime>();
	private Dictionary<string, List<EventHandler>> eventHandlers = new Dictionary<string, List<EventHandler>>();
	private Dictionary<string, List<IEventChecker>> eventCheckers = new Dictionary<string, List<IEventChecker>>();
	/// <summary>
	/// Keys held back while reservations are pending; HasHistory already counts them as fired.
	/// </summary>
	private Queue<string> reservedEvents = new Queue<string>();
	
	/// <summary>
	/// True while a dequeued behaviour is running and NextStep has not yet been called.
	/// </summary>
	private bool executing = false;
	private bool skipExecute = false;
	private Queue<EventHandler> executeQueue = new Queue<EventHandler>();

	/// <summary>
	/// Start of the current session; EveryLogin handlers fire again for keys last run before it.
	/// </summary>
	private DateTime loginTime;
	
	public EventManager()
	{
		loginTime = DateTime.Now;
	}

	/// <summary>
	/// Registers the built-in behaviour prototypes and the checkers for each lobby group; the
	/// AfterLobbyEvent checkers run in the order they are added here.
	/// </summary>
	private void initManager()
	{
		RegisterBehaviour(new EventBehaviourTutorialDialog());
		RegisterBehaviour(new EventBehaviourWaitClick());
		RegisterBehaviour(new EventBehaviourPopupShop());
		RegisterBehaviour(new EventBehaviourOpenWorldmap());
		RegisterBehaviour(new EventBehaviourCallEventKey());
		RegisterBehaviour(new EventBehaviourSaveEventKey());
		RegisterBehaviour(new EventBehaviourTopMenuDescription());
		RegisterBehaviour(new EventBehaviourReward());
		RegisterBehaviour(new EventBehaviourUIEventBlocker());

		RegisterChecker("BeforeLobbyEnter", new EventCheckerTutorialStep());
		RegisterChecker("AfterLobbyEnter", new EventCheckerTutorialStep());
		
		RegisterChecker("AfterLobbyEvent", new EventCheckerUserLevel());
		RegisterChecker("AfterLobbyEvent", new EventCheckerStageClear());
		RegisterChecker("AfterLobbyEvent", new EventCheckerTutorialStep());
	}
	
	/// <summary>
	/// Resets session state and re-registers defaults. The clears must come before initManager, or
	/// RegisterBehaviour would log every prototype as a duplicate and each checker would be added
	/// twice. Handlers in eventHandlers are kept.
	/// </summary>
	public void ClearMemory()
	{
		this.eventHistory.Clear();
		this.eventCheckers.Clear();
		this.behaviours.Clear();
		this.reservedEvents.Clear();
		this.executing = false;
		this.executeQueue.Clear();
		this.loginTime = DateTime.Now;
		this.initManager();
	}

	/// <summary>
	/// Restores history from a bitset produced by ToBase64: each set bit i is looked up as
	/// Table_EventKey row i, and its key is stamped without an upload. Null or empty input leaves
	/// history untouched and skips agent initialization.
	/// </summary>
	public void LoadFrom(string flagBase64)
	{	
		if (string.IsNullOrEmpty(flagBase64))
		{
			return;
		}

		TableBase table = GameDatabase.FindTable("Table_EventKey");
		
		byte[] bytes = Convert.FromBase64String(flagBase64);
		// BitArray reads each byte low bit first, the same layout CopyTo writes in ToBase64, so
		// bit i round-trips to index i; padding bits are zero and skipped.
		BitArray flags = new BitArray(bytes);
		
		for (int index = 0; index < flags.Length; index++)
		{
			if (flags[index] == false)
			{
				continue;
			}
			
			var record = table.Find(index) as Record_EventKey;
			if (record == null)
			{
				Debug.LogError("invalid event key " + index);
				continue;
			}
			// The flags carry no dates, so each loaded key is stamped with the current time and
			// counts as run today for EveryDay checks.
			this.saveEvent(record.EventKey, false);
		}

		// Runs after history is rebuilt, so the agent's baseline equals the loaded flags and an
		// unchanged state is not uploaded again.
		EventSaveAgent.Initialize();
	}

	public string ToBase64()
	{
		BitArray flags = new BitArray(EventManager.MaxEvent);

		int lastIndex = -1;
		TableBase table = GameDatabase.FindTable("Table_EventKey");
		foreach (var value in table.Values)
		{
			var record = value as Record_EventKey;
			// HasHistory also counts reserved keys, so pending reservations are saved as fired.
			if (HasHistory(record.EventKey) == false)
			{
				continue;
			}
			
			lastIndex = Mathf.Max(lastIndex, record.Index);
			flags.Set(record.Index, true);
		}
		
		// Worked sizes: no fired keys gives Length 1 and one zero byte; highest index 9 gives
		// Length 10 and 10 / 8 + 1 = 2 bytes; highest index 7 gives Length 8 and 2 bytes, the
		// second one all zero.
		if (lastIndex < 0)
		{
			flags.Length = 1;
		}
		else
		{
			flags.Length = lastIndex + 1;
		}
		
		byte[] bytes = new byte[flags.Length / 8 + 1];
		flags.CopyTo(bytes, 0);
		return Convert.ToBase64String(bytes);
	}

	/// <summary>
	/// Hands the current flags to EventSaveAgent, which uploads only when they differ from the last
	/// saved state. History is still updated in memory while skipExecute is set.
	/// </summary>
	private void save()
	{
		if (this.skipExecute)
		{
			return;
		}
		
		EventSaveAgent.TrySaveEvent();
	}

	#region register

	/// <summary>
	/// Keeps the first behaviour per BehaviourName; a later one with the same name is logged and
	/// dropped.
	/// </summary>
	public void RegisterBehaviour(IEventBehaviour behaviour)
	{
		if (this.behaviours.ContainsKey(behaviour.BehaviourName))
		{
			Debug.LogError("DUPLICATE EVENT KEY " + behaviour.BehaviourName);
			return;
		}
		this.behaviours.Add(behaviour.BehaviourName, behaviour);
	}

	/// <summary>
	/// Looks up the behaviour registry, so eventKey must be a BehaviourName. It returns a new
	/// instance built by the registered prototype, or null for an unknown name.
	/// </summary>
	public IEventBehaviour CreateBehaviour(string eventKey, XmlNode node)
	{
		IEventBehaviour value;
		if (this.behaviours.TryGetValue(eventKey, out value) == false)
		{
			return null;
		}
		return value.CreateFromNode(node);
	}

	/// <summary>
	/// Appends, so one key may have several handlers, queued in this order; registering the same
	/// behaviour twice queues it twice.
	/// </summary>
	public void RegisterHandler(string eventKey, RepeatMode repeatMode, IEventBehaviour behaviour)
	{
		List<EventHandler> handlers;
		if (this.eventHandlers.TryGetValue(eventKey, out handlers) == false)
		{
			handlers = new List<EventHandler>();
			this.eventHandlers.Add(eventKey, handlers);
		}

		handlers.Add(new EventHandler()
		             {
			RepeatMode = repeatMode,
			Behaviour = behaviour
		});
	}

	public void RegisterChecker(string eventGroup, IEventChecker checker)
	{
		List<IEventChecker> checkers;
		if (this.eventCheckers.TryGetValue(eventGroup, out checkers) == false)
		{
			checkers = new List<IEventChecker>();
			this.eventCheckers.Add(eventGroup, checkers);
		}

		checkers.Add(checker);
	}

	/// <summary>
	/// Asks each checker of the group in order, and every non-empty key returned goes through
	/// TryExecute, so one call may queue several keys. An unknown group does nothing.
	/// </summary>
	public void TryCheck(string eventGroup)
	{
		List<IEventChecker> checkers;
		if (this.eventCheckers.TryGetValue(eventGroup, out checkers) == false)
		{
			return;
		}

		foreach (IEventChecker checker in checkers)
		{
			string eventKey = checker.Check(eventGroup);
			if (string.IsNullOrEmpty(eventKey))
			{
				continue;
			}
			
			this.TryExecute(eventKey);
		}
	}

	public void ReserveEvent(string eventKey)
	{
		this.reservedEvents.Enqueue(eventKey);
	}

	public void ClearReservations()
	{
		this.reservedEvents.Clear();
	}

	/// <summary>
	/// Snapshots the queue and clears it before replaying, because TryExecute re-reserves while
	/// reservedEvents is non-empty; without the clear each key would only be put back. If a started
	/// behaviour reserves a key during the loop, the remaining backups are reserved behind it.
	/// </summary>
	public void ExecuteAllReservation()
	{
		string[] backups = this.reservedEvents.ToArray();
		this.reservedEvents.Clear();

		foreach (string backup in backups)
		{
			this.TryExecute(backup);
		}
	}

	public bool HasHistory(string eventKey)
	{
		foreach (string reservedKey in this.reservedEvents)
		{
			if (reservedKey == eventKey)
			{
				return true;
			}
		}
		
		return this.eventHistory.ContainsKey(eventKey);
	}
	
	public bool HasWorkToDo()
	{
		return this.executeQueue.Count > 0;
	}
	
	/// <summary>
	/// Filters the key's handlers by repeat mode, stamps history, and starts the queue if idle.
	/// Example: a key last run yesterday before this login enqueues EveryDay, EveryLogin and Always
	/// handlers. Run again in the same session, it enqueues only Always ones, plus ForcedOnly when
	/// forced. A key never run before enqueues every mode except ForcedOnly unless forced.
	/// </summary>
	public void TryExecute(string eventKey, bool forced = false)
	{
		if (this.skipExecute)
		{
			return;
		}
		
		// Any pending reservation holds this key back too, keeping keys in arrival order until
		// ExecuteAllReservation.
		if (this.reservedEvents.Count > 0)
		{
			this.ReserveEvent(eventKey);
			return;
		}
		
		DateTime lastExecuted;
		
		DateTime now = DateTime.Now;
		
		bool doNotRepeat = false;
		bool everyToday = false;
		bool everyLogin = false;

		if (this.eventHistory.TryGetValue(eventKey, out lastExecuted) == false)
		{
			doNotRepeat = true;
			everyToday = true;
			everyLogin = true;
		}
		else
		{
			if (!this.isSameDate(lastExecuted, now))
			{
				everyToday = true;
			}
			
			if (lastExecuted < this.loginTime)
			{
				everyLogin = true;
			}
		}	
		
		List<EventHandler> handlers;
		// A key with no handlers is still recorded and saved, so it works as a plain flag.
		if (this.eventHandlers.TryGetValue(eventKey, out handlers) == false)
		{
			this.saveEvent(eventKey);
			return;
		}
		
		foreach (var handler in handlers)
		{ 
			switch(handler.RepeatMode)
			{
			case RepeatMode.DoNotRepeat:
				if (doNotRepeat) this.executeQueue.Enqueue(handler);
				break;
				
			case RepeatMode.EveryDay:
				if (everyToday) this.executeQueue.Enqueue(handler);
				break;
				
			case RepeatMode.EveryLogin:
				if (everyLogin) this.executeQueue.Enqueue(handler);
				break;
				
			case RepeatMode.Always:
				this.executeQueue.Enqueue(handler);
				break;
				
			case RepeatMode.ForcedOnly:
				if (forced == true)
				{
					this.executeQueue.Enqueue(handler);
				}
				break;
			}
		}
		
		// Stamped only after filtering, because the checks above need the previous time.
		this.saveEvent(eventKey);
		
		// If a behaviour is already running, new handlers wait behind it and start through
		// NextStep.
		if (this.executing == false && this.executeQueue.Count > 0)
		{
			this.beginNextExecute();
		}
	}
	
	/// <summary>
	/// executing is set before Begin, so a TryExecute reached from inside Begin only queues and
	/// does not start a second behaviour.
	/// </summary>
	private void beginNextExecute()
	{
		if (this.executeQueue.Count <= 0)
		{
			this.executing = false;
			return;
		}
		
		this.executing = true;
		
		EventHandler handler = this.executeQueue.Dequeue();
		handler.Behaviour.Begin();
	}

	/// <summary>
	/// Returns the behaviour name of the handler NextStep would start, or an empty string when the
	/// queue is empty.
	/// </summary>
	public string GetNextStepBehaviourName()
	{
		if (this.executeQueue.Count <= 0)
		{
			return string.Empty;
		}

		EventHandler handler = this.executeQueue.Peek();
		return handler.Behaviour.BehaviourName;
	}
	
	/// <summary>
	/// Starts the next queued behaviour, or clears executing when the queue is empty.
	/// </summary>
	public void NextStep()
	{
		this.beginNextExecute();
	}

	/// <summary>
	/// Also ends the running step, whose NextStep may never come (its screen is hidden), so later
	/// keys start again.
	/// </summary>
	public void CancelAll()
	{
		// Reservations in reservedEvents are left in place.
		this.executeQueue.Clear();
		this.executing = false;
	}

	/// <summary>
	/// Compares calendar fields only, so 23:59 and 00:01 of the next day count as different dates.
	/// </summary>
	private bool isSameDate(DateTime date1, DateTime date2)
	{
		if (date1.Year != date2.Year) return false;
		if (date1.Month != date2.Month) return false;
		if (date1.Day != date2.Day) return false;
		return true;
	}

	private bool hasHistory(string eventKey)
	{
		return this.eventHistory.ContainsKey(eventKey);
	}

	private bool hasHistoryToday(string eventKey)
	{
		DateTime date;
		if (this.eventHistory.TryGetValue(eventKey, out date) == false)
		{
			return false;
		}

		DateTime now = DateTime.Now;

		if (date.Year != now.Year) return false;
		if (date.Month != now.Month) return false;
		if (date.Day != now.Day) return false;
		return true;
	}

	/// <summary>
	/// Overwrites any earlier stamp with the current time, and uploads only when saveAndSync is
	/// true.
	/// </summary>
	private void saveEvent(string eventKey, bool saveAndSync = true)
	{
		this.eventHistory[eventKey] = DateTime.Now;
		
		if (saveAndSync == false)
		{
			return;
		}
		
		this.save();
	}

	/// <summary>
	/// Stamps every key but uploads once, on the last index, and an empty array does nothing. With
	/// three keys, indexes 0 and 1 pass false and index 2 passes true.
	/// </summary>
	public void SaveEventKey(string[] eventKeys)
	{
		for (int index = 0; index < eventKeys.Length; index++)
		{
			this.saveEvent(eventKeys[index], index >= eventKeys.Length - 1);
		}
	}
	
	public void SaveEventKey(string eventKey)
	{
		this.saveEvent(eventKey);
	}

	#endregion
}
