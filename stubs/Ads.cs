// Stand-ins for the two ad services, Chartboost (ChartboostSDK) and AppLovin: not their SDKs. They
// contact nothing; they print that an interstitial would show.
using System;

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) => Console.WriteLine($"Chartboost: an interstitial would show at {location}");
    }
}

public static class AppLovin
{
    static string key;
    static bool initialised;

    public static void SetSdkKey(string sdkKey) => key = sdkKey;
    public static void InitializeSdk() => initialised = key != null;

    /// <summary>Shows only once the SDK was initialised with a key set.</summary>
    public static void ShowInterstitial()
    {
        if (initialised) Console.WriteLine($"AppLovin ({key}): an interstitial would show");
    }
}
