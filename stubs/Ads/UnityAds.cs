// Stand-in for the Unity Ads 1.x Android binding (Com.Unity3d.Ads.Android). No ad network here:
// there is never an ad to show (CanShow is false) and Init/SetZone/Show do nothing and return false.
namespace Com.Unity3d.Ads.Android
{
    public interface IUnityAdsListener
    {
    }

    public static class UnityAds
    {
        public static string Zone { get; }

        public static bool Init(global::Android.App.Activity activity, string gameId, IUnityAdsListener listener)
        {
            return false;
        }

        public static bool CanShow()
        {
            return false;
        }

        public static bool SetZone(string zoneId)
        {
            return false;
        }

        public static bool Show()
        {
            return false;
        }
    }
}
