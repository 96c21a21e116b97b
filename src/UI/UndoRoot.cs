using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The back key: screens stack what it should do (close themselves, or a command of their own),
/// and the back key runs the newest entry; with nothing stacked it runs the exit command. An
/// entry leaves the stack when its owner's object is destroyed. An entry stacked with
/// enableTimeSync runs only when UITouchBlocker lets a tap through, as a button would.
/// </summary>
public class UndoRoot : MonoBehaviour
{
	public delegate void UndoCommand();

	class Entry
	{
		public UndoCommand command;
		public Type panelType;
		public bool enableTimeSync;
	}

	static UndoRoot instance;
	static readonly List<Entry> entries = new List<Entry>();
	static UndoCommand exitCommand;

	/// <summary>
	/// While false the back key does nothing (a screen in the middle of an effect).
	/// </summary>
	public static bool UndoEnable = true;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			Undo();
	}

	static void EnsureRoot()
	{
		if (instance == null)
			new GameObject("UndoRoot").AddComponent<UndoRoot>();
	}

	public static void StackCommand(MonoBehaviour owner, UndoCommand command, bool enableTimeSync = true)
	{
		EnsureRoot();
		entries.Add(new Entry { command = command, enableTimeSync = enableTimeSync });
		owner.gameObject.AddComponent<AutoDeleteUndoCommand>().SetCommand(command);
	}

	public static void StackPanel<T>(MonoBehaviour panel, bool enableTimeSync = true) where T : MonoBehaviour
	{
		StackPanel(typeof(T), panel, enableTimeSync);
	}

	public static void StackPanel(MonoBehaviour panel, bool enableTimeSync = true)
	{
		StackPanel(panel.GetType(), panel, enableTimeSync);
	}

	static void StackPanel(Type type, MonoBehaviour panel, bool enableTimeSync)
	{
		EnsureRoot();
		entries.Add(new Entry { command = delegate { PanelRoot.Hide(panel); }, panelType = type, enableTimeSync = enableTimeSync });
		panel.gameObject.AddComponent<AutoDeleteUndoPanel>().SetPanel(type, panel);
	}

	public static void RemoveCommandFromStack(UndoCommand command)
	{
		entries.RemoveAll(entry => entry.panelType == null && entry.command == command);
	}

	public static void RemovePanelFromStack(Type panelType)
	{
		entries.RemoveAll(entry => entry.panelType == panelType);
	}

	public static void RegisterExitCommand(UndoCommand command)
	{
		EnsureRoot();
		exitCommand = command;
	}

	/// <summary>
	/// What the back key does: the newest entry runs (and leaves the stack), or the exit command.
	/// </summary>
	public static void Undo()
	{
		if (UndoEnable == false)
			return;
		if (entries.Count == 0)
		{
			if (exitCommand != null)
				exitCommand();
			return;
		}

		Entry entry = entries[entries.Count - 1];
		if (entry.enableTimeSync && UITouchBlocker.TryLock() == false)
			return;
		entries.RemoveAt(entries.Count - 1);
		entry.command();
	}
}
