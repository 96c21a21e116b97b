using UnityEngine;

/// <summary>
/// The named tints the screens give their labels and sprites.
/// </summary>
public static class ColorPackage
{
	// Ranks 1 to 3, then the rest.
	public static readonly Color color_gold = new Color(1f, 0.871f, 0.416f, 1f);
	public static readonly Color color_default = new Color(1f, 1f, 1f, 1f);
	public static readonly Color color_copper = new Color(0.78f, 0.49f, 0.11f, 1f);
	public static readonly Color color_warm_gray = new Color(0.392f, 0.337f, 0.302f, 1f);
	public static readonly Color color_bright_gray = new Color(0.7f, 0.7f, 0.7f, 1f);

	// Tabs: the chosen one and the others.
	public static readonly Color color_latte = new Color(0.78f, 0.612f, 0.322f, 1f);
	public static readonly Color color_soba = new Color(0.439f, 0.373f, 0.259f, 1f);

	// Buttons that can and cannot be used.
	public static readonly Color color_vermilion = new Color(0.89f, 0.259f, 0.204f, 1f);
	public static readonly Color color_deactivate = new Color(0.5f, 0.5f, 0.5f, 1f);

	public static readonly Color color_equipitem_piece_text = new Color(1f, 0.82f, 0.412f, 1f);
}
