using UnityEngine;

public static class AudioManager
{
    public static bool IsSoundOn {
        get { return PlayerSettingRW.GetPlayerBoolValue("IsSoundOn", true); }
        set { PlayerSettingRW.SetPlayerValue("IsSoundOn", value); }
    }

    public static void PlayEffect(AudioSource audio)
    {
        if (IsSoundOn) {
            audio.Play();
        }
    }

    // The music that MainGameController.Play started.
    public static void StopBGM()
    {
        MainGameController.Instance.bgm.Stop();
    }
}
