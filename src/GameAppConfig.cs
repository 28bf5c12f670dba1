public static class GameAppConfig
{
    public const string shareText = "Can you beat my score?";
    public const string DreamloTopScoreLeaderboardId = "top-score";
    public const string ratePageUrl = "market://details?id=com.example.onetouch";
    public const string dreamloLeaderboardUrl = "http://dreamlo.com/lb/{0}/pipe";
}
