public static class GameInfo
{
    /// <summary>
    /// Counted once per launch, when the class is first used.
    /// </summary>
    static GameInfo()
    {
        LaunchTimes++;
    }

    public static int LaunchTimes {
        get { return PlayerSettingRW.GetPlayerIntValue("LaunchTimes", 0); }
        private set { PlayerSettingRW.SetPlayerValue("LaunchTimes", value); }
    }
}
