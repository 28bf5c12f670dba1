// Stand-in for the device's share sheet: logs, and completes unless a caller set cancel.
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
