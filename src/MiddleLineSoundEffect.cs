/*
 * Plays a rising-pitch sound on each middle-line crossing and drops back to the base pitch when
 * the zig streak closes.
 */
using UnityEngine;

public class MiddleLineSoundEffect : MonoBehaviour
{
    AudioSource audioEffect;
    int pindex = 0;
    float[] pitches;
    int step = 1;

    void Awake()
    {
        audioEffect = GetComponent<AudioSource>();
        // The table holds 18 pitches, each 1.1 times the previous: 1, 1.1, 1.21, up to about 5.05.
        pitches = new float[18];
        pitches[0] = 1;
        for (int i = 1; i < pitches.Length; i++) {
            pitches[i] = 1.1f * pitches[i - 1];
        }
        pindex = 0;
        step = 1;
    }

    void OnBelowMiddleLine(GameObject player)
    {
        PlayMiddleLineSound();
    }

    void OnOverMiddleLine(GameObject player)
    {
        PlayMiddleLineSound();
    }

    void PlayMiddleLineSound()
    {
        if (AudioManager.IsSoundOn) {
            audioEffect.pitch = pitches[pindex];
            audioEffect.Play();
        }
        // The index stops at 17, so crossings beyond the eighteenth repeat the highest pitch; it
        // advances even while sound is off.
        if (pindex < pitches.Length - 1) pindex += step;
    }

    void OnContinuousZigClosed()
    {
        audioEffect.pitch = 1;
        pindex = 0;
        step = 1;
    }
}
