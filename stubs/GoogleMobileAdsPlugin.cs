// Stand-in for the GoogleMobileAdsPlugin ad plugin: an ad service is not rebuilt here,
// so showing the banner prints one line.
using System;

public static class GoogleMobileAdsPlugin
{
    public static void ShowBannerView() => Console.WriteLine("ShowBannerView");
}
