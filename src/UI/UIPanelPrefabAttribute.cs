using System;

/// <summary>
/// Names the prefab a screen is made from (a path under Resources) and the anchor object of the UI
/// root it is placed under (Anchor_Center, Anchor_TopLeft, ...). PanelRoot.Show reads it.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
public class UIPanelPrefabAttribute : Attribute
{
	public readonly string resPath;
	public readonly string anchorName;

	public UIPanelPrefabAttribute(string resPath, string anchorName)
	{
		this.resPath = resPath;
		this.anchorName = anchorName;
	}
}
