using System;
using UnityEngine;

public static class RateShareHelper
{
    public static event Action<bool, object> onShareCompleted;

    public static bool Rated {
        get { return PlayerSettingRW.GetPlayerBoolValue("Rated", false); }
        private set { PlayerSettingRW.SetPlayerValue("Rated", value); }
    }

    public static void OpenRatePage()
    {
        Application.OpenURL(GameAppConfig.ratePageUrl);
        Rated = true;
    }

    public static void ShareScreenshot(string text)
    {
        var image = "Screenshot.png";
        ScreenCapture.CaptureScreenshot(image);
        ShareSheet.Share(text, image, suc => onShareCompleted?.Invoke(suc, text));
    }
}
