/*
 * Keeps a grid item's content shown only while its position lies inside an active rectangle, and
 * optionally shrinks it toward a hiding scale near the edges. Start records the transforms from
 * this object up to the nearest UIAnchor. Each LateUpdate sums their local positions, hides
 * nodeDynamicHide outside the window, shows it inside, and applies scaling. The first time the
 * node is shown, every component on this object implementing Listener is initialized once.
 */
using UnityEngine;

public class GridItemShowHideSupport : MonoBehaviour
{
	public interface Listener
	{
		void Initialize();
	}

	[SerializeField] private GameObject nodeDynamicHide;
	[SerializeField] private GameObject[] nodeScaleEffected;
	[SerializeField] private bool useScale;


	//부모 어디에서 부터 position 검사를 시작할지...
	private System.Collections.Generic.List<Transform> references = new System.Collections.Generic.List<Transform>();

	/// <summary>
	/// Window for showing the node; a position exactly on an edge counts as inside.
	/// </summary>
	[SerializeField] private Vector3	maxActive = new Vector3(640f, 400f);
	[SerializeField] private Vector3	minActive = new Vector3(-640f, -400f);

	
	/// <summary>
	/// Inner band where scaling starts; beyond it, the scale moves from scaleNormal toward
	/// scaleHiding over scaleLimit units.
	/// </summary>
	[SerializeField] private Vector3	maxScale = new Vector3(640f, 200f);
	[SerializeField] private Vector3	minScale = new Vector3(-640f, -200f);
	[SerializeField] private float scaleLimit = 400f;
	[SerializeField] private Vector3 scaleNormal = new Vector3(1f, 1f, 1f);
	[SerializeField] private Vector3 scaleHiding = new Vector3(1f, 1f, 1f);

	public Vector3 MaxActive { get {return this.maxActive;} }
	public Vector3 MinActive { get {return this.minActive;} }


	private void Start()
	{
		for (Transform objectCandidate = this.transform; objectCandidate != null; objectCandidate = objectCandidate.parent)
		{
			references.Add(objectCandidate);
			if (objectCandidate.GetComponent<UIAnchor>() != null)
			{
				break;
			}//보여질수 있는 구간을 최대한 보여주기 위해
		}

		Vector3 position = this.getPanelPosition();
		if (checkOutOfView(position))
		{//처음엔 hide 상태로 출발
			tryHide();
			return;
		}

		tryShow();
	}

	void OnDestroy()
	{
		references = null;
		nodeDynamicHide = null;
		nodeScaleEffected = null;
	}


	private Vector3	getPanelPosition()	
	{
		var position = Vector3.zero;
		foreach (var reference in references)
		{
			position += reference.transform.localPosition;
		}

		return position;
	}

	private bool checkOutOfView(Vector3 position)
	{
		if (position.y < minActive.y)
			return true;

		if (position.y > maxActive.y)
			return true;

		if (position.x < minActive.x)
			return true;

		if (position.x > maxActive.x)
			return true;

		return false;
	}


	/// <summary>
	/// Writes the scale only where it differs, to nodeDynamicHide if set and to each node in
	/// nodeScaleEffected.
	/// </summary>
	private void setScales(Vector3 newScale)
	{
		if (nodeDynamicHide != null)
		{
			if (nodeDynamicHide.transform.localScale != newScale)
				nodeDynamicHide.transform.localScale = newScale;
		}

		foreach (var reference in nodeScaleEffected)
		{
			if (reference.transform.localScale != newScale)
				reference.transform.localScale = newScale;
		}
	}



	/// <summary>
	/// Does nothing when no node is assigned or the node is already inactive.
	/// </summary>
	private void tryHide()
	{
		if (nodeDynamicHide == null)
			return;

		if (nodeDynamicHide.activeSelf == true)
		{
			NGUITools.SetActive(this.nodeDynamicHide, false);
			nodeDynamicHide.SetActive(false);
		}
	}


	/// <summary>
	/// Guards the one-time Listener initialization in tryShow.
	/// </summary>
	private bool firstActivate = true;
	private void tryShow()
	{
		if (nodeDynamicHide == null)
			return;

		if (nodeDynamicHide.activeSelf == false)
		{
			nodeDynamicHide.SetActive(true);
		}

		if (firstActivate == true)
		{
			firstActivate = false;
			// Only components on this same GameObject are searched, not its children.
			var listeners = transform.GetComponents(typeof(Listener));
			foreach (var reference in listeners)
			{
				var listener = reference as Listener;
				if (listener == null)
				{
					Debug.LogError("BBBBB");
					continue;
				}

				listener.Initialize();
			}
		}
	} 

	private void LateUpdate()
	{//툭툭 튀지 않도록 LateUpdate로 처리 해보자...
		Vector3 position = this.getPanelPosition();
		if (checkOutOfView(position))
		{
			tryHide();
			return;
		}

		tryShow();

		if (this.useScale == false)
			return;

		// Axes are checked in the order low y, high y, low x, high x, and the first band crossed
		// sets the scale. For example, a y of 400 with maxScale.y 200 and scaleLimit 400 gives
		// 0.5, halfway from normal to hiding; at 600 or beyond it clamps to 1.
		if (position.y < this.minScale.y)
		{
			var newScale = Vector3.Lerp(this.scaleNormal, this.scaleHiding, Mathf.Clamp01((minScale.y - position.y) / this.scaleLimit));
			this.setScales(newScale);
			return;
		}

		if (position.y > this.maxScale.y)
		{
			var newScale = Vector3.Lerp(this.scaleNormal, this.scaleHiding, Mathf.Clamp01((position.y - this.maxScale.y) / this.scaleLimit));
			this.setScales(newScale);
			return;
		}

		if (position.x < this.minScale.x)
		{
			var newScale = Vector3.Lerp(this.scaleNormal, this.scaleHiding, Mathf.Clamp01((minScale.x - position.x) / this.scaleLimit));
			this.setScales(newScale);
			return;
		}

		if (position.x > this.maxScale.x)
		{
			var newScale = Vector3.Lerp(this.scaleNormal, this.scaleHiding, Mathf.Clamp01((position.x - this.maxScale.x) / this.scaleLimit));
			this.setScales(newScale);
			return;
		}

		// Inside the scale band, the normal scale is restored.
		this.setScales(this.scaleNormal);
	}
}
