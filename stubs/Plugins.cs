// Stand-ins for the plug-ins the scripts use, which no registry serves: the ad services (AdsManager,
// StartApp, and the GoogleMobileAds namespace, only named in a `using` line) and the
// car controller's one field. Plain replacements that let the scripts run; they show no real ads.
using System;

namespace GoogleMobileAds.Api { }

public class RCCCarControllerV2
{
    public static bool SteeringDraw;
}

/// <summary>
/// Prints which ad was asked for.
/// </summary>
public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void HideBanner() => Console.WriteLine("Ad: banner hidden");
    public void ShowUnityAdd() => Console.WriteLine("Ad: Unity ad shown");
    public void ShowInterstitial() => Console.WriteLine("Ad: interstitial shown");
    public void ShowHeyzappUnityAndAdmob() => Console.WriteLine("Ad: Heyzap, Unity and AdMob ad shown");
}

namespace StartApp
{
    /// <summary>
    /// Holds at most one loaded exit ad; a back press shows it and is taken while one is loaded.
    /// </summary>
    public static class StartAppWrapper
    {
        static bool adLoaded;

        public static void loadAd()
        {
            adLoaded = true;
            Console.WriteLine("StartApp: exit ad loaded");
        }

        public static bool onBackPressed(string gameObjectName)
        {
            if (!adLoaded)
                return false;
            adLoaded = false;
            Console.WriteLine("StartApp: exit ad shown for " + gameObjectName);
            return true;
        }
    }
}
