// Stand-in for the Google Mobile Ads SDK and its Vungle mediation adapter: no ad service is reached.
// Loading an ad fills it at once, unless Ad.FailingLoads asks the next loads to fail as with no network;
// showing a loaded ad raises what a watched ad raises and empties it. An interstitial is used only once.
using System;
using GoogleMobileAds.Api.Mediation;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddMediationExtras(MediationExtras extras) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    // What both kinds of ad share: loading fills the ad, showing a loaded one plays it and empties it.
    public abstract class Ad
    {
        bool loaded;

        public static int FailingLoads;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        protected void Fill()
        {
            if (FailingLoads > 0)
            {
                FailingLoads--;
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Network Error" });
                return;
            }
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Play();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Play() { }
    }

    public class InterstitialAd : Ad
    {
        bool used;

        public InterstitialAd(string adUnitId) { OnAdOpening += (sender, args) => used = true; }

        public void LoadAd(AdRequest request) { if (!used) Fill(); }

        public void Destroy() { used = true; }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) { Fill(); }

        protected override void Play()
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
        }
    }
}

namespace GoogleMobileAds.Api.Mediation
{
    public abstract class MediationExtras { }
}

namespace GoogleMobileAds.Api.Mediation.Vungle
{
    public class VungleInterstitialMediationExtras : MediationExtras
    {
        public void SetAllPlacements(string[] placements) { }
    }

    public class VungleRewardedVideoMediationExtras : MediationExtras
    {
        public void SetAllPlacements(string[] placements) { }
    }
}
