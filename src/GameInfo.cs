public static class GameInfo
{
    // Counted once per launch, when the class is first used.
    static GameInfo()
    {
        LaunchTimes++;
    }

    public static int LaunchTimes {
        get { return PlayerSettingRW.GetPlayerIntValue("LaunchTimes", 0); }
        private set { PlayerSettingRW.SetPlayerValue("LaunchTimes", value); }
    }
}
