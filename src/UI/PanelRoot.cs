using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Registry of the open screens, one per type. Show opens a screen from the prefab its
/// UIPanelPrefab attribute names, under the anchor it names; the screen's Awake registers it, so
/// Get, Contains and Hide find it by type. The root object and its anchors are made on first use.
/// </summary>
public class PanelRoot : MonoBehaviour
{
	static PanelRoot instance;
	static readonly Dictionary<Type, MonoBehaviour> panels = new Dictionary<Type, MonoBehaviour>();
	static readonly Dictionary<Type, ShowHidePanel> showHides = new Dictionary<Type, ShowHidePanel>();
	// The last screen of each type closed by Hide, which Get still gives until another opens: the
	// game reads a closed screen's answer (the resurrection's) after it hid itself.
	static readonly Dictionary<Type, MonoBehaviour> closed = new Dictionary<Type, MonoBehaviour>();

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	static PanelRoot Root
	{
		get
		{
			if (instance == null)
				new GameObject("PanelRoot").AddComponent<PanelRoot>();
			return instance;
		}
	}

	/// <summary>
	/// True once the root can place screens; the root is made here when the scene has none.
	/// </summary>
	public static bool Available()
	{
		return Root != null;
	}

	Transform FindAnchor(string anchorName)
	{
		Transform anchor = transform.Find(anchorName);
		if (anchor == null)
		{
			anchor = new GameObject(anchorName).transform;
			anchor.parent = transform;
		}
		return anchor;
	}

	public static void Register<T>(MonoBehaviour panel) where T : MonoBehaviour
	{
		Register<T>(panel, null);
	}

	/// <summary>
	/// showHidePanel plays the screen's show/hide; null means the one on the screen's own object.
	/// </summary>
	public static void Register<T>(MonoBehaviour panel, ShowHidePanel showHidePanel) where T : MonoBehaviour
	{
		Register(typeof(T), panel, showHidePanel);
	}

	public static void Register(MonoBehaviour panel)
	{
		Register(panel.GetType(), panel, null);
	}

	static void Register(Type type, MonoBehaviour panel, ShowHidePanel showHidePanel)
	{
		panels[type] = panel;
		showHides[type] = showHidePanel;
		closed.Remove(type);
	}

	public static T Get<T>() where T : MonoBehaviour
	{
		MonoBehaviour panel = Find(typeof(T));
		if (panel == null)
			closed.TryGetValue(typeof(T), out panel);
		return panel as T;
	}

	public static bool Contains<T>() where T : MonoBehaviour
	{
		return Find(typeof(T)) != null;
	}

	static MonoBehaviour Find(Type type)
	{
		MonoBehaviour panel;
		if (panels.TryGetValue(type, out panel) == false)
			return null;
		// A screen destroyed with its scene leaves the registry here.
		if (panel == null)
		{
			Unregister(type);
			return null;
		}
		return panel;
	}

	static void Unregister(Type type)
	{
		panels.Remove(type);
		showHides.Remove(type);
	}

	static ShowHidePanel ShowHideOf(Type type, MonoBehaviour panel)
	{
		ShowHidePanel showHide;
		if (showHides.TryGetValue(type, out showHide) && showHide != null)
			return showHide;
		return panel.GetComponent<ShowHidePanel>();
	}

	/// <summary>
	/// Returns the open screen of type T, or opens it: the prefab is instantiated under its anchor
	/// and the screen's Awake registers it. Returns null for a type with no UIPanelPrefab.
	/// </summary>
	public static T Show<T>() where T : MonoBehaviour
	{
		T panel = Find(typeof(T)) as T;
		if (panel == null)
		{
			UIPanelPrefabAttribute prefabInfo = Attribute.GetCustomAttribute(typeof(T), typeof(UIPanelPrefabAttribute)) as UIPanelPrefabAttribute;
			if (prefabInfo == null)
			{
				Debug.LogError("PanelRoot.Show: no UIPanelPrefab on " + typeof(T).Name);
				return null;
			}

			GameObject prefab = Resources.Load(prefabInfo.resPath, typeof(GameObject)) as GameObject;
			if (prefab == null)
			{
				Debug.LogError("PanelRoot.Show: no prefab " + prefabInfo.resPath);
				return null;
			}

			GameObject go = (GameObject)Instantiate(prefab);
			go.name = prefab.name;
			Transform anchor = Root.FindAnchor(prefabInfo.anchorName);
			go.transform.parent = anchor;
			go.transform.localPosition = prefab.transform.localPosition;
			go.transform.localScale = prefab.transform.localScale;

			panel = go.GetComponent<T>();
			if (Find(typeof(T)) == null)
				Register<T>(panel);
		}

		panel.gameObject.SetActive(true);
		ShowHidePanel showHide = ShowHideOf(typeof(T), panel);
		if (showHide != null)
			showHide.Show();
		return panel;
	}

	public static void Hide(MonoBehaviour panel)
	{
		Hide(panel.GetType(), panel, null);
	}

	/// <summary>
	/// Closes the screen of type T (or the given one): its hide plays, then the object is destroyed
	/// (a screen the scene holds is switched off) and onHideFinished runs. Hiding a screen that is
	/// not open does nothing.
	/// </summary>
	public static void Hide<T>(T panel = default(T), ShowHidePanel.onEventHandler onHideFinished = null) where T : MonoBehaviour
	{
		Hide(typeof(T), panel, onHideFinished);
	}

	static void Hide(Type type, MonoBehaviour panel, ShowHidePanel.onEventHandler onHideFinished)
	{
		MonoBehaviour registered = Find(type);
		if (panel == null)
			panel = registered;
		if (panel == null)
			return;

		ShowHidePanel showHide = ShowHideOf(type, panel);
		// A screen the scene holds (no UIPanelPrefab to open it again from) stays registered and is
		// only switched off, so that Show brings it back.
		bool sceneHeld = Attribute.GetCustomAttribute(type, typeof(UIPanelPrefabAttribute)) == null;
		if (sceneHeld && !panel.gameObject.activeSelf)
			return;
		if (registered == panel && !sceneHeld)
		{
			Unregister(type);
			closed[type] = panel;
		}

		GameObject go = panel.gameObject;
		ShowHidePanel.onEventHandler close = delegate
		{
			if (sceneHeld)
				go.SetActive(false);
			else
				Destroy(go);
			if (onHideFinished != null)
				onHideFinished();
		};

		if (showHide == null)
		{
			close();
			return;
		}
		showHide.onHideFinished += close;
		showHide.Hide();
	}
}
