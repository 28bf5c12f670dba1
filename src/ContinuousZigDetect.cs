/*
 * Counts zigs since the last middle-line crossing and broadcasts OnContinuousZigClosed once two
 * zigs pass without another crossing.
 */
using UnityEngine;

public class ContinuousZigDetect : MonoBehaviour
{
    int needClearZig = 0;

    void OnBelowMiddleLine(GameObject player)
    {
        needClearZig = 2;
    }

    void OnOverMiddleLine(GameObject player)
    {
        needClearZig = 2;  
    }

    void OnZig()
    {
        needClearZig--;
        if (needClearZig <= 0) {
            BroadcastMessage("OnContinuousZigClosed");
        }
    }

    /// <summary>
    /// This empty handler gives the broadcast a receiver on this object under Unity's default
    /// RequireReceiver option.
    /// </summary>
    void OnContinuousZigClosed()
    {
    }
}
