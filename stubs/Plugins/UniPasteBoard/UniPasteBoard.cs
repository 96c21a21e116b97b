// Stand-in for the UniPasteBoard plug-in (the device clipboard): the text is kept in this process.
public static class UniPasteBoard
{
    static string clipBoard = string.Empty;

    public static string GetClipBoardString()
    {
        return clipBoard;
    }

    public static void SetClipBoardString(string text)
    {
        clipBoard = text ?? string.Empty;
    }
}
