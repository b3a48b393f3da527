// Stand-in for the MarcTron.Admob package (Plugin.MtAdmob): ads load on request and show by printing on standard output.
using System;
using Xamarin.Forms;

namespace MarcTron.Plugin
{
    public interface IMTAdmob
    {
        bool UserPersonalizedAds { get; set; }
        void LoadInterstitial(string adUnit);
        bool IsInterstitialLoaded();
        void ShowInterstitial();
        void LoadRewarded(string adUnit, object options = null);
        void ShowRewarded();
        event EventHandler OnRewardedLoaded;
        event EventHandler OnRewardedFailedToLoad;
        event EventHandler OnRewardedOpened;
        event EventHandler OnUserEarnedReward;
        event EventHandler OnRewardedClosed;
    }

    public static class CrossMTAdmob
    {
        public static IMTAdmob Current { get; } = new MTAdmobImplementation();
    }

    internal class MTAdmobImplementation : IMTAdmob
    {
        string interstitial, rewarded;

        public bool UserPersonalizedAds { get; set; }
        public event EventHandler OnRewardedLoaded;
#pragma warning disable CS0067 // no load fails here
        public event EventHandler OnRewardedFailedToLoad;
#pragma warning restore CS0067
        public event EventHandler OnRewardedOpened;
        public event EventHandler OnUserEarnedReward;
        public event EventHandler OnRewardedClosed;

        /// <summary>
        /// Loading only records the ad unit on the main thread, with no network, so
        /// IsInterstitialLoaded stays false until that posted step runs.
        /// </summary>
        public void LoadInterstitial(string adUnit) => Device.BeginInvokeOnMainThread(() => interstitial = adUnit);
        public bool IsInterstitialLoaded() => interstitial != null;

        public void ShowInterstitial()
        {
            if (interstitial == null) return;
            Console.WriteLine("Ad: interstitial " + interstitial);
            interstitial = null;
        }

        public void LoadRewarded(string adUnit, object options = null) => Device.BeginInvokeOnMainThread(() =>
        {
            rewarded = adUnit;
            OnRewardedLoaded?.Invoke(this, EventArgs.Empty);
        });

        public void ShowRewarded()
        {
            if (rewarded == null) return;
            Console.WriteLine("Ad: rewarded " + rewarded);
            rewarded = null;
            OnRewardedOpened?.Invoke(this, EventArgs.Empty);
            OnUserEarnedReward?.Invoke(this, EventArgs.Empty);
            // Opened, reward and closed are raised together in that order before ShowRewarded
            // returns; the real ad raises them as the user watches.
            OnRewardedClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : ContentView { }
}
