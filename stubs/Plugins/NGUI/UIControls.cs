// Stand-in of the NGUI plug-in: UIGrid, UISlider, UIInput and UIPopupList.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its children out in cells, row by row (or column by column), on Reposition.</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	/// <summary>Cells per row (per column when vertical); 0 for one line.</summary>
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow = false;
	/// <summary>Children in the order of their names instead of their order under the grid.</summary>
	public bool sorted = false;
	public bool hideInactive = true;

	bool mStarted = false;

	void Start()
	{
		mStarted = true;
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	/// <summary>Before Start the layout waits for the first frame.</summary>
	public void Reposition()
	{
		if (!mStarted)
		{
			repositionNow = true;
			return;
		}
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
			children.Add(transform.GetChild(i));
		if (sorted) children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		int x = 0, y = 0;
		foreach (Transform t in children)
		{
			if (hideInactive && !t.gameObject.activeSelf) continue;
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}

/// <summary>
/// Holds a value from 0 to 1 and shows it by scaling its foreground. A change calls
/// onValueChange and sends functionName to eventReceiver, with UISlider.current set meanwhile.
/// </summary>
public class UISlider : MonoBehaviour
{
	public delegate void OnValueChange(float val);

	public static UISlider current;

	public Transform foreground;
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	public OnValueChange onValueChange;

	[SerializeField] float rawValue = 1f;
	Vector3 mFullSize = Vector3.zero;

	public float sliderValue
	{
		get { return rawValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == rawValue) return;
			rawValue = v;
			UpdateForeground();
			UISlider previous = current;
			current = this;
			if (onValueChange != null) onValueChange(v);
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
			current = previous;
		}
	}

	void UpdateForeground()
	{
		if (foreground == null) return;
		if (mFullSize == Vector3.zero) mFullSize = foreground.localScale;
		Vector3 scale = mFullSize;
		scale.x = mFullSize.x * rawValue;
		foreground.localScale = scale;
	}
}

/// <summary>
/// A text field: holds its text and, on Submit (the Enter key), calls onSubmit and sends
/// functionName with the text to eventReceiver (its own object when none is set).
/// </summary>
public class UIInput : MonoBehaviour
{
	public delegate void OnSubmit(string inputString);

	public static UIInput current;

	public UILabel label;
	/// <summary>The most characters typing may enter; 0 for no limit.</summary>
	public int maxChars = 0;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";
	public OnSubmit onSubmit;

	[SerializeField] string mText = "";
	bool mSelected = false;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			if (label != null) label.text = mText;
		}
	}

	/// <summary>Whether the field has the keyboard focus.</summary>
	public bool selected
	{
		get { return mSelected; }
		set { mSelected = value; }
	}

	/// <summary>The Enter key: hands the text over and gives up the focus.</summary>
	public void Submit()
	{
		UIInput previous = current;
		current = this;
		if (onSubmit != null) onSubmit(mText);
		GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
		if (!string.IsNullOrEmpty(functionName))
			receiver.SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
		current = previous;
		selected = false;
	}
}

/// <summary>
/// Holds its items and the selected one; a new selection shows on textLabel, calls
/// onSelectionChange and sends functionName to eventReceiver.
/// </summary>
public class UIPopupList : MonoBehaviour
{
	public delegate void OnSelectionChange(string item);

	public static UIPopupList current;

	public List<string> items = new List<string>();
	public UILabel textLabel;
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";
	public OnSelectionChange onSelectionChange;

	[SerializeField] string mSelectedItem;

	public string selection
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			if (textLabel != null) textLabel.text = value;
			UIPopupList previous = current;
			current = this;
			if (onSelectionChange != null) onSelectionChange(value);
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
			current = previous;
		}
	}
}
