// Stand-in of the NGUI plug-in: UICamera, the event path that turns a touch on an object into OnPress/OnDrag/OnClick messages.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the camera that sees the UI. There is no screen to pick from here: Press/Drag/Release
/// (or Click) name the object under the finger, as NGUI's raycast would have found it, and the
/// events then go out as NGUI sends them (Notify: the object, then the generic handler).
/// </summary>
public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always, BasedOnDelta }

	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public Vector2 totalDelta;
		/// <summary>The object under the finger now.</summary>
		public GameObject current;
		/// <summary>The object the press began on; it gets the drag, release and click.</summary>
		public GameObject pressed;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	static readonly List<UICamera> list = new List<UICamera>();

	public static MouseOrTouch currentTouch = null;
	public static int currentTouchID = -1;
	public static Camera currentCamera = null;
	public static GameObject hoveredObject = null;
	/// <summary>Gets a copy of every event sent to any object.</summary>
	public static GameObject genericEventHandler = null;
	/// <summary>Gets the events of touches that hit no object.</summary>
	public static GameObject fallThrough = null;
	/// <summary>A drag longer than this (pixels) is no click any more.</summary>
	const float mouseClickThreshold = 10f;

	public bool useMouse = true;
	public bool useTouch = true;

	static MouseOrTouch mTouch;

	/// <summary>The camera of the first UICamera, the one the UI is drawn with.</summary>
	public static Camera mainCamera
	{
		get { return list.Count > 0 ? list[0].GetComponent<Camera>() : null; }
	}

	void Awake() { if (!list.Contains(this)) list.Add(this); }
	void OnDestroy() { list.Remove(this); }

	/// <summary>Sends the event to the object and a copy to the generic handler.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null) return;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		if (genericEventHandler != null && genericEventHandler != go)
			genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>True while a finger is down on an object (then hoveredObject); the position is not looked at.</summary>
	public static bool Raycast(Vector3 inPos, out RaycastHit hit)
	{
		hit = new RaycastHit();
		return Hittable(hoveredObject);
	}

	/// <summary>Input goes through while the first UICamera takes mouse or touch input.</summary>
	public static bool InputOn()
	{
		return list.Count == 0 || list[0].useMouse || list[0].useTouch;
	}

	/// <summary>An object a touch can land on: active, and not a button switched off.</summary>
	static bool Hittable(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		UIButton[] buttons = go.GetComponents<UIButton>();
		return buttons.Length == 0 || buttons[0].isEnabled;
	}

	static void Begin(Vector2 pos)
	{
		currentTouch = mTouch;
		currentTouchID = -1;
		currentCamera = mainCamera;
		mTouch.delta = pos - mTouch.pos;
		mTouch.pos = pos;
	}

	static void End()
	{
		currentTouch = null;
		currentCamera = null;
	}

	/// <summary>The finger goes down on target (null: on nothing).</summary>
	public static void Press(GameObject target, Vector2 pos)
	{
		if (!InputOn()) return;
		mTouch = new MouseOrTouch();
		mTouch.pos = pos;
		hoveredObject = Hittable(target) ? target : null;
		GameObject hit = hoveredObject != null ? hoveredObject : fallThrough;
		mTouch.current = hit;
		mTouch.pressed = hit;
		Begin(pos);
		Notify(hit, "OnPress", true);
		End();
	}

	/// <summary>The pressed finger moves by delta.</summary>
	public static void Drag(Vector2 delta)
	{
		if (mTouch == null || mTouch.pressed == null) return;
		Begin(mTouch.pos + delta);
		mTouch.totalDelta += delta;
		if (mTouch.clickNotification == ClickNotification.BasedOnDelta || mTouch.totalDelta.magnitude > mouseClickThreshold)
			mTouch.clickNotification = ClickNotification.None;
		Notify(mTouch.pressed, "OnDrag", delta);
		End();
	}

	/// <summary>The finger comes up; a release on the pressed object, with no long drag, is a click.</summary>
	public static void Release()
	{
		if (mTouch == null) return;
		Begin(mTouch.pos);
		GameObject pressed = mTouch.pressed;
		Notify(pressed, "OnPress", false);
		if (pressed != null && pressed == mTouch.current && mTouch.clickNotification != ClickNotification.None)
			Notify(pressed, "OnClick", null);
		End();
		mTouch = null;
		hoveredObject = null;
	}

	/// <summary>A tap on target: press and release at the same point.</summary>
	public static void Click(GameObject target)
	{
		Press(target, Vector2.zero);
		Release();
	}
}
