// Stand-in for the AdMob ad plug-in (an ad service, not rebuilt): it loads and "shows"
// interstitials by writing what it did. It makes no reward or payment.
using System;

public class AdmobAd
{
    internal static AdmobAd instance;
    bool loaded;

    public static AdmobAd Instance()
    {
        if (instance == null) instance = new AdmobAd();
        return instance;
    }

    public void LoadInterstitialAd(bool autoShow)
    {
        loaded = true;
    }

    public void ShowInterstitialAd()
    {
        if (loaded)
        {
            Console.WriteLine("AdmobAd: interstitial ad shown");
            loaded = false;
        }
        else
        {
            Console.WriteLine("AdmobAd: no interstitial ad was ready");
        }
    }
}
