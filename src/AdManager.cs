using GoogleMobileAds.Api;

public class AdManager
{
    public static AdManager Instance { get; } = new AdManager();

    BannerView      banner;
    InsertTypeAdHub insertTypeAdHub = new InsertTypeAdHub();

    public InsertTypeAdHub GetInsertTypeAdHub()
    {
        return insertTypeAdHub;
    }

    public void ShowAdmobBanner(AdPosition position)
    {
        banner = banner ?? new BannerView(position);
        banner.Show();
    }

    public void CloseAdmobBanner()
    {
        banner?.Hide();
    }

    public bool ShowNormalInsertAd(int interval, int offset)
    {
        return HomePanel.startedGames % interval == offset && insertTypeAdHub.ShowInsertAd();
    }
}
