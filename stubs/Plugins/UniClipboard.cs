// Stand-in for UniClipboard: the system clipboard, kept as a string in memory.
using UnityEngine;

public static class UniClipboard
{
    static string text = "";

    public static void SetText(string str)
    {
        text = str ?? "";
        Debug.Log("Clipboard: " + text);
    }

    public static string GetText()
    {
        return text;
    }
}
