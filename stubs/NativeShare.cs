// Stand-in for the NativeShare plug-in (share sheet): logs the text it would share.
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    public void ShareScreenshotWithText(string text)
    {
        Debug.Log("Share: " + text);
    }
}
