// Stand-in for the device's share sheet: logs what is shared and reports the share completed,
// unless a caller has set cancel.
using System;
using UnityEngine;

public static class ShareSheet
{
    public static bool cancel;

    public static void Share(string text, string imagePath, Action<bool> onResult)
    {
        Debug.Log($"Share: \"{text}\" with {imagePath}" + (cancel ? ", cancelled" : ""));
        onResult(!cancel);
    }
}
