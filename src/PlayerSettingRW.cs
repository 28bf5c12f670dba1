using UnityEngine;

public static class PlayerSettingRW
{
    public static bool GetPlayerBoolValue(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
    }

    public static int GetPlayerIntValue(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetPlayerValue(string key, bool value)
    {
        SetPlayerValue(key, value ? 1 : 0);
    }

    public static void SetPlayerValue(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }
}
