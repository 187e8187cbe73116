// Stand-in for the NativeShare plug-in (global NativeShare): the share sheet is the phone's, so
// the share logs the file and the text.
using UnityEngine;

public class NativeShare
{
    string file, text;

    public NativeShare AddFile(string filePath)
    {
        file = filePath;
        return this;
    }

    public NativeShare SetText(string value)
    {
        text = value;
        return this;
    }

    public void Share() => Debug.Log("Share " + file + " \"" + text + "\"");
}
