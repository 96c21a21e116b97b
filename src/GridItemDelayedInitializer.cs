/*
 * Postpones instantiating a prefab under this object until the object's position falls inside an
 * active rectangle, then calls a callback with the new instance. SetCallback must supply the
 * prefab before Start runs; with no prefab, the component disables itself. Start records the
 * transform chain up to the nearest UIAnchor. The summed local positions are then tested in Start
 * and in every Update until the prefab is created once.
 */
using UnityEngine;

public class GridItemDelayedInitializer : MonoBehaviour
{
	public delegate void InitializeCallback(GameObject newObject, object[] parameters);
	

	private InitializeCallback callback;
	private object[] parameters;

	public GameObject prefab { get; private set; }

	//부모 어디에서 부터 position 검사를 시작할지...
	private System.Collections.Generic.List<Transform> references = new System.Collections.Generic.List<Transform>();
	/// <summary>
	/// Active window in the coordinate space of the summed positions; the Vector3 defaults are
	/// narrowed to Vector2, dropping z.
	/// </summary>
	[SerializeField] private Vector2	maxActive = new Vector3(640f, 400f);
	[SerializeField] private Vector2	minActive = new Vector3(-640f, -400f);
	public Vector2 min { get; private set; }
	public Vector2 max { get; private set; }

	private bool initialized;






	public void SetCallback(InitializeCallback callback, object[] parameters, GameObject prefab)
	{
		this.callback = callback;
		this.parameters = parameters;
		this.prefab = prefab;
	}




	/// <summary>
	/// Takes max first, then min; only x and y are kept.
	/// </summary>
	public void SetActiveArea(Vector3 max, Vector3 min)
	{
		maxActive = new Vector2(max.x, max.y);
		minActive = new Vector2(min.x, min.y);
	}







	private void Start()
	{
		if (prefab == null)
		{
			enabled = false;
			return;
		}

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
			return;

		createObject();
	}



	private void OnDestroy()
	{
		prefab = null;
	}




	private void createObject()
	{
		if (prefab == null)
		{
			enabled = false;
			return;
		}

		var o = NGUITools.AddChild(gameObject, prefab);
		// Places the child at this holder's origin.
		o.transform.localPosition = Vector3.zero;
		initialized = true;

		// Disabling the component stops Update polling after the single creation.
		enabled = false;

		if (callback == null)
		{
			return;
		}

		callback(o, parameters);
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

	/// <summary>
	/// Out of view when the item's span, from position plus min to position plus max, misses the
	/// active window on either axis. min and max are zero unless set, so the point itself is
	/// tested; for example, a y of -450 against a minActive.y of -400 is out.
	/// </summary>
	private bool checkOutOfView(Vector3 position)
	{
		//아예 안보이는 경우는 처리하지 않는다.
		if (position.y + max.y < minActive.y)
			return true;

		if (position.y + min.y > maxActive.y)
			return true;

		if (position.x + max.x < minActive.x)
			return true;

		if (position.x + min.x > maxActive.x)
			return true;

		return false;
	}



	



	
	private void Update()
	{
		if (initialized)
			return;

		var position = getPanelPosition();
		if (checkOutOfView(position))
			return;

		createObject();
	}
}
