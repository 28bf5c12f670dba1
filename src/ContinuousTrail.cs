/*
 * Doubles the trail's lifetime on each middle-line crossing and restores the starting lifetime
 * when the zig streak closes.
 */
using UnityEngine;

public class ContinuousTrail : MonoBehaviour
{
    TrailRenderer trailRenderer;
    float defaultTrailTime = 0.5f;

    void Awake()
    {
        trailRenderer = GetComponent<TrailRenderer>();
        defaultTrailTime = trailRenderer.time;
    }

    void OnBelowMiddleLine(GameObject player)
    {
        // Doubling a non-positive time would stay non-positive, so it restarts at 1 and becomes 2;
        // from 0.5, crossings give 1, 2, 4.
        if (trailRenderer.time <= 0) {
            trailRenderer.time = 1;
        }
        trailRenderer.time *= 2;
    }

    void OnOverMiddleLine(GameObject player)
    {
        if (trailRenderer.time <= 0) {
            trailRenderer.time = 1;
        }
        trailRenderer.time *= 2;
    }

    void OnContinuousZigClosed()
    {
        trailRenderer.time = defaultTrailTime;
    }
}
