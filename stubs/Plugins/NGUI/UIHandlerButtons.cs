// Stand-in of the NGUI plug-in's part of a prefab: the buttons and checkboxes a screen's prefab holds
// for its handlers, made on a placeholder object (the engine stand-in calls Wire as it fills one).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A game component on a placeholder object gets a tappable object for each of its button handlers
/// (the methods its game classes declare named OnClick..., OnCkick..., OnPress..., OnBtn...,
/// OnButton..., OnCheck..., OnRadio..., OnTab..., OnSubmit..., taking nothing or the pressed
/// object), sending the handler to the component's object through a UIButtonMessage; a handler
/// taking a bool gets a checkbox, starting unchecked, sending its state. The object is the
/// component's field of the handler's name less its prefix (ignoring case and underscores), or of
/// that name after its kind, or after Button for an OnBtnClick handler's button or a field named
/// m_Button_..., where it holds one (a held button's leading m_ aside: m_Button_X is Button_X and
/// m_Btn_X is Btn_X, while m_X is not X), else a child named after the handler. A button or
/// checkbox already sending a message is left as it is.
/// </summary>
public static class UIHandlerButtons
{
	const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	// Longer prefixes first, so that a handler's rest is what follows its whole prefix.
	static readonly string[] Prefixes = { "OnBtnClick", "OnButton", "OnBtn", "OnClick", "OnCkick", "OnPress", "OnCheck", "OnRadio", "OnTab", "OnSubmit" };
	// The kind of object a prefix names, which a field's name may carry before the rest.
	static readonly string[] Kinds = { "btn", "button", "btn", "", "", "", "check", "radio", "tab", "" };
	// NGUI's own events, which the object itself receives: no button of their own.
	static readonly string[] Events = { "OnClick", "OnPress", "OnDoubleClick", "OnSelect", "OnHover", "OnDrag", "OnDrop", "OnScroll", "OnKey", "OnTooltip", "OnInput" };

	public static void Wire(Component c)
	{
		// A prefab's checkbox is a choice of its own until it is wired into one.
		UICheckbox checkbox = c as UICheckbox;
		if (checkbox != null) checkbox.radioButtonRoot = null;
		Type type = c.GetType();
		if (!(c is MonoBehaviour) || type.Assembly == typeof(UIButton).Assembly || type.Assembly == typeof(GameObject).Assembly) return;
		HashSet<string> seen = new HashSet<string>();
		for (Type t = type; t != null && t.Assembly == type.Assembly; t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(Flags))
			{
				if (m.IsGenericMethodDefinition || !seen.Add(m.Name)) continue;
				int prefix = PrefixOf(m.Name);
				if (prefix < 0 || Array.IndexOf(Events, m.Name) >= 0) continue;
				ParameterInfo[] ps = m.GetParameters();
				bool box = ps.Length == 1 && ps[0].ParameterType == typeof(bool);
				if (!box && ps.Length != 0 && !(ps.Length == 1 && ps[0].ParameterType == typeof(GameObject))) continue;
				string rest = m.Name.Substring(Prefixes[prefix].Length);
				string held = box ? null : Key("button" + rest);
				GameObject button = FieldObject(c, Key(rest), Key(Kinds[prefix] + rest), Prefixes[prefix] == "OnBtnClick" ? held : null, held) ?? c.transform.Find(m.Name).gameObject;
				if (box) WireCheckbox(button, c.gameObject, m.Name);
				else WireButton(button, c.gameObject, m.Name);
			}
		}
	}

	static int PrefixOf(string name)
	{
		for (int i = 0; i < Prefixes.Length; i++)
			if (name.StartsWith(Prefixes[i], StringComparison.Ordinal)) return i;
		return -1;
	}

	static string Key(string name)
	{
		return name.Replace("_", "").ToLowerInvariant();
	}

	/// <summary>The object the component's field of that name holds, null where it holds none.</summary>
	static GameObject FieldObject(Component c, string key, string kindKey, string buttonKey, string heldButtonKey)
	{
		for (Type t = c.GetType(); t != null && t.Assembly == c.GetType().Assembly; t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(Flags))
			{
				// Only a held button's name (m_Button_..., m_Btn_...) is matched with its m_ dropped.
				bool held = f.Name.StartsWith("m_", StringComparison.Ordinal) && (Key(f.Name).StartsWith("mbutton", StringComparison.Ordinal) || Key(f.Name).StartsWith("mbtn", StringComparison.Ordinal));
				string name = Key(held ? f.Name.Substring(2) : f.Name);
				if (name != key && name != kindKey && name != buttonKey && !(held && name == heldButtonKey)) continue;
				object value = f.GetValue(c);
				GameObject go = value as GameObject;
				if (go == null && value is Component && (Component)value != null) go = ((Component)value).gameObject;
				if (go != null) return go;
			}
		}
		return null;
	}

	static void WireButton(GameObject button, GameObject receiver, string handler)
	{
		foreach (UIButtonMessage sent in button.GetComponents<UIButtonMessage>())
			if (!string.IsNullOrEmpty(sent.functionName)) return;
		UIButtonMessage message = button.GetComponent<UIButtonMessage>();
		message.target = receiver;
		message.functionName = handler;
	}

	static void WireCheckbox(GameObject button, GameObject receiver, string handler)
	{
		UICheckbox[] boxes = button.GetComponents<UICheckbox>();
		if (boxes.Length > 0 && boxes[0].functionName != "OnActivate") return;
		UICheckbox box = button.GetComponent<UICheckbox>();
		box.startsChecked = false;
		box.eventReceiver = receiver;
		box.functionName = handler;
	}
}
