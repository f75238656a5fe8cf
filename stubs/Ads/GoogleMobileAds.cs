// Stand-in for the Google Mobile Ads binding (Android.Gms.Ads): banner, interstitial and rewarded video.
// No ad network here: the banner loads and shows nothing; the interstitial reports loaded after LoadAd and its
// Show writes one console line; the rewarded video reports loaded after LoadAd and its Show plays nothing but calls
// its listener as a fully watched video does, so the game's reward code runs. A shown ad is used up (not loaded).
using System;
using Android.Content;
using Android.Gms.Ads.Reward;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdRequest : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize : Java.Lang.Object
    {
        public static AdSize Banner { get; } = new AdSize();
    }

    public class AdView : ViewGroup
    {
        public AdView(Context context)
        {
        }

        public AdSize AdSize { get; set; }

        public string AdUnitId { get; set; }

        public void LoadAd(AdRequest request)
        {
        }
    }

    public class InterstitialAd : Java.Lang.Object
    {
        public InterstitialAd(Context context)
        {
        }

        public string AdUnitId { get; set; }

        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request)
        {
            IsLoaded = true;
        }

        public void Show()
        {
            if (!IsLoaded)
                return;
            IsLoaded = false;
            Console.WriteLine("Interstitial ad: none on this host");
        }
    }

    public static class MobileAds
    {
        public static IRewardedVideoAd GetRewardedVideoAdInstance(Context context)
        {
            return new RewardedVideoAd();
        }
    }
}

namespace Android.Gms.Ads.Reward
{
    public interface IRewardedVideoAd
    {
        IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        bool IsLoaded { get; }
        void LoadAd(string adUnitId, AdRequest request);
        void Show();
        void Resume();
        void Pause();
        void Destroy();
    }

    public interface IRewardedVideoAdListener
    {
        void OnRewardedVideoAdOpened();
        void OnRewarded(IRewardItem reward);
        void OnRewardedVideoAdClosed();
    }

    public interface IRewardItem
    {
    }

    class RewardItem : Java.Lang.Object, IRewardItem
    {
    }

    class RewardedVideoAd : Java.Lang.Object, IRewardedVideoAd
    {
        public IRewardedVideoAdListener RewardedVideoAdListener { get; set; }

        public bool IsLoaded { get; private set; }

        public void LoadAd(string adUnitId, AdRequest request)
        {
            IsLoaded = true;
        }

        public void Show()
        {
            if (!IsLoaded)
                return;
            IsLoaded = false;
            if (RewardedVideoAdListener == null)
                return;
            RewardedVideoAdListener.OnRewardedVideoAdOpened();
            RewardedVideoAdListener.OnRewarded(new RewardItem());
            RewardedVideoAdListener.OnRewardedVideoAdClosed();
        }

        public void Resume()
        {
        }

        public void Pause()
        {
        }

        public void Destroy()
        {
        }
    }
}
