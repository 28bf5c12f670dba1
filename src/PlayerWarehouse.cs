public static class PlayerWarehouse
{
    public static int BestScoreRecord {
        get { return PlayerSettingRW.GetPlayerIntValue("BestScoreRecord", 0); }
        set { PlayerSettingRW.SetPlayerValue("BestScoreRecord", value); }
    }

    public static int PlayerMoney {
        get { return PlayerSettingRW.GetPlayerIntValue("PlayerMoney", 0); }
        set { PlayerSettingRW.SetPlayerValue("PlayerMoney", value); }
    }

    public static int PlayerTotalScore {
        get { return PlayerSettingRW.GetPlayerIntValue("PlayerTotalScore", 0); }
        set { PlayerSettingRW.SetPlayerValue("PlayerTotalScore", value); }
    }
}
