using UnityEngine;

/// <summary>
/// A label drawn inside a frame; callers set the text through Label.
/// </summary>
public class UIFramedLabel : MonoBehaviour
{
	public UILabel Label;
}
