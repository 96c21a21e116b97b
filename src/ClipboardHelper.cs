/// <summary>
/// Reads and writes the system clipboard text through UniPasteBoard as one static property.
/// </summary>
public class ClipboardHelper
{
    public static string Text
    {
        get
        {
            return UniPasteBoard.GetClipBoardString();
        }
        set
        {
            UniPasteBoard.SetClipBoardString(value);
        }
    }
}
