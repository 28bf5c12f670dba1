using UnityEngine;

public class DreamloSocialPlatform
{
    public static DreamloSocialPlatform Instance { get; } = new DreamloSocialPlatform();

    public void ShowLeaderboardUI(string leaderboardId)
    {
        Application.OpenURL(string.Format(GameAppConfig.dreamloLeaderboardUrl, leaderboardId));
    }
}
