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

    public static void StopBGM()
    {
        MainGameController.Instance.bgm.Stop();
    }
}
