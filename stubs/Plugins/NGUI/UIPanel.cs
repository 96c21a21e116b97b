// Stand-in of the NGUI plug-in: UIPanel, UIDraggablePanel, SpringPanel, UICenterOnChild and UIAnchor; panels hold alpha, clipping and scroll position, drawing does nothing.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	/// <summary>Set when no widget under the panel moves, so NGUI may skip checking them.</summary>
	public bool widgetsAreStatic = false;

	[SerializeField] float mAlpha = 1f;
	[SerializeField] Vector4 mClipRange = Vector4.zero;
	Transform mTrans;

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	/// <summary>The clipped area: centre x, y and size z (width), w (height), in the panel's space.</summary>
	public Vector4 clipRange
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	/// <summary>Rebuilds what the panel draws; nothing is drawn here.</summary>
	public void Refresh() { }

	/// <summary>
	/// How far to move content spanning min..max (panel space) so that it stays in the clipped area:
	/// content larger than the area must cover it; smaller content stays inside it, and with
	/// alignFromBottom sits on the area's bottom edge.
	/// </summary>
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max, bool alignFromBottom)
	{
		Vector2 areaMin = new Vector2(mClipRange.x - mClipRange.z * 0.5f, mClipRange.y - mClipRange.w * 0.5f);
		Vector2 areaMax = new Vector2(mClipRange.x + mClipRange.z * 0.5f, mClipRange.y + mClipRange.w * 0.5f);
		float x = Constrain(min.x, max.x, areaMin.x, areaMax.x, false);
		float y = Constrain(min.y, max.y, areaMin.y, areaMax.y, alignFromBottom);
		return new Vector3(x, y, 0f);
	}

	static float Constrain(float min, float max, float areaMin, float areaMax, bool toMin)
	{
		if (max - min > areaMax - areaMin)
		{
			if (min > areaMin) return areaMin - min;
			if (max < areaMax) return areaMax - max;
			return 0f;
		}
		if (toMin) return areaMin - min;
		if (min < areaMin) return areaMin - min;
		if (max > areaMax) return areaMax - max;
		return 0f;
	}
}

/// <summary>
/// Scrolls its panel: moving the panel's object by an offset moves the clipped area the other
/// way, so the content appears to scroll while the window stays still.
/// </summary>
public class UIDraggablePanel : MonoBehaviour
{
	/// <summary>Shorter content sits on the bottom of the area instead of the top.</summary>
	public bool allignFromBottom = false;

	Vector3 mMomentum = Vector3.zero;
	UIPanel mPanel;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	/// <summary>The bounds of the content in the panel's space.</summary>
	public Bounds bounds
	{
		get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
	}

	/// <summary>The scroll speed per second still to be spent; it dies away frame by frame.</summary>
	public Vector3 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null)
		{
			Vector4 cr = p.clipRange;
			cr.x -= relative.x;
			cr.y -= relative.y;
			p.clipRange = cr;
		}
	}

	/// <summary>Scrolls back so the content's top-left corner (bottom-left with allignFromBottom) meets the area's.</summary>
	public void ResetPosition()
	{
		mMomentum = Vector3.zero;
		UIPanel p = panel;
		if (p == null) return;
		Bounds b = bounds;
		Vector4 cr = p.clipRange;
		float left = cr.x - cr.z * 0.5f;
		float edgeY = allignFromBottom ? cr.y - cr.w * 0.5f : cr.y + cr.w * 0.5f;
		float contentY = allignFromBottom ? b.min.y : b.max.y;
		MoveRelative(new Vector3(left - b.min.x, edgeY - contentY, 0f));
	}

	void LateUpdate()
	{
		if (mMomentum.sqrMagnitude < 0.0001f) { mMomentum = Vector3.zero; return; }
		MoveRelative(mMomentum * Time.deltaTime);
		mMomentum = NGUIMath.SpringLerp(mMomentum, Vector3.zero, 9f, Time.deltaTime);
	}
}

/// <summary>Moves a panel's object to a target over the frames, keeping its clipped area in place on screen.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		return Begin(go, pos, strength, null);
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength, OnFinished onFinished)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = onFinished;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		if (mPanel == null)
		{
			UIPanel[] panels = GetComponents<UIPanel>();
			if (panels.Length > 0) mPanel = panels[0];
		}
		Vector3 before = transform.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, Time.deltaTime);
		bool done = (after - target).sqrMagnitude < 0.0001f;
		if (done) after = target;
		transform.localPosition = after;
		if (mPanel != null)
		{
			// The clipped area stays where it was on screen.
			Vector4 cr = mPanel.clipRange;
			cr.x -= after.x - before.x;
			cr.y -= after.y - before.y;
			mPanel.clipRange = cr;
		}
		if (done)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}
}

/// <summary>Springs the draggable panel above it so that the child nearest its centre is centred.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnFinished();

	public float springStrength = 8f;
	public OnFinished onFinished;

	void OnEnable() { Recenter(); }

	void Recenter()
	{
		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (drag == null || drag.panel == null) return;
		Transform panelTrans = drag.transform;
		Vector4 cr = drag.panel.clipRange;
		Vector3 center = new Vector3(cr.x, cr.y, 0f);
		float best = float.MaxValue;
		Transform closest = null;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			Vector3 local = panelTrans.InverseTransformPoint(t.position);
			float d = (local - center).sqrMagnitude;
			if (d < best) { best = d; closest = t; }
		}
		if (closest == null) return;
		Vector3 offset = panelTrans.InverseTransformPoint(closest.position) - center;
		offset.z = 0f;
		SpringPanel.Begin(drag.gameObject, panelTrans.localPosition - offset, springStrength, delegate { if (onFinished != null) onFinished(); });
	}
}

/// <summary>Marks an object kept at a side or corner of the screen (the screen is not laid out here).</summary>
public class UIAnchor : MonoBehaviour
{
}
