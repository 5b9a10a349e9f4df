/*
 * Shows AdMob rewarded and interstitial video ads with Vungle mediation, keeping all of its state
 * in static fields. Initialize runs once on load: it reads the Android IDs and the placements from
 * AdMobSettings and VungleSettings, starts the SDK, subscribes the event handlers and begins
 * loading one ad of each kind. PlayAd and the two Play methods show an ad only if it has finished
 * loading, and their return value says whether it was shown. The handlers keep an ad ready: a
 * failed load is requested again, a closed rewarded video is reloaded on the same shared object,
 * and a closed interstitial is destroyed and replaced by a new object that is rewired and loading.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.Vungle;




//DOCUMENTATION: https://googlemobileadssdk.firebaseapp.com/unity/api/




public static class AdMobAdNetwork
{
    private static string appID;
    private static string adUnitIdR;
    private static string adUnitIdI;
    /// <summary>
    /// Taken from RewardBasedVideoAd.Instance, one shared object for the app, so its handlers are
    /// subscribed once and the unit ID is passed on each LoadAd.
    /// </summary>
    private static RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Replaced by a new object after every close, so its handlers must be subscribed again on each
    /// replacement.
    /// </summary>
    private static InterstitialAd interstitial;

    /// <summary>
    /// Built once in Initialize and reused by every later request of the matching kind.
    /// </summary>
    private static VungleInterstitialMediationExtras extrasInterstitialVungle;
    private static VungleRewardedVideoMediationExtras extrasRewardedVungle;

    private static string vungleInterstitialPlacement;
    private static string vungleRewardedPlacement;

    /// <summary>
    /// Unity calls this without any MonoBehaviour in the scene; with no argument it runs once,
    /// after the first scene has loaded.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    static void Initialize()
    {

        // Only the Android IDs are read; if no settings asset is found, the field defaults of a
        // new AdMobSettings are used.
        appID = AdMobSettings.Instance.androidAppID;
        adUnitIdR = AdMobSettings.Instance.adUnitIdRewardedAndroid;
        adUnitIdI = AdMobSettings.Instance.adUnitIdInterstitialAndroid;

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appID);


        rewardBasedVideo = RewardBasedVideoAd.Instance;


        interstitial = new InterstitialAd(adUnitIdI);

        //Loading Vungle Placements
        vungleInterstitialPlacement = VungleSettings.Instance.interstitialPlacement;
        vungleRewardedPlacement = VungleSettings.Instance.rewardedPlacement;
        Debug.LogFormat("Admob vungle placements: {0}, {1}", vungleInterstitialPlacement, vungleRewardedPlacement);
       
        extrasInterstitialVungle = new VungleInterstitialMediationExtras();
        extrasInterstitialVungle.SetAllPlacements(new[] { vungleInterstitialPlacement, vungleRewardedPlacement });

        extrasRewardedVungle = new VungleRewardedVideoMediationExtras();
        extrasRewardedVungle.SetAllPlacements(new[] { vungleInterstitialPlacement, vungleRewardedPlacement });

        //Events handler
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        // These handlers belong to this interstitial object; HandleOnAdClosed repeats the same
        // five subscriptions on each replacement.
        interstitial.OnAdLoaded +=             HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad +=       HandleOnAdFailedToLoad;
        interstitial.OnAdOpening +=            HandleOnAdOpened;
        interstitial.OnAdClosed +=             HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeftApplication;

        //Caching
        AdRequest requestR = new AdRequest.Builder().
           AddMediationExtras(extrasRewardedVungle).
            Build();

        // Loading is asynchronous: the outcome arrives later through OnAdLoaded or
        // OnAdFailedToLoad, and until a load succeeds IsLoaded stays false and PlayIncentivizedAd
        // returns false.
        rewardBasedVideo.LoadAd(requestR, adUnitIdR);

        AdRequest requestI = new AdRequest.Builder().
            AddMediationExtras(extrasInterstitialVungle).
            Build();

        interstitial.LoadAd(requestI);

    }


    



    /// <summary>
    /// Returns true only when an ad was loaded and Show was called; false means nothing was shown,
    /// and no load is started here.
    /// </summary>
    public static bool PlayAd(bool isIncentivized)
    {
        if (isIncentivized)
        {
            return PlayIncentivizedAd();
        }
        else
        {
            return PlayNormalAd();
        }

    }







    public static bool PlayNormalAd()
    {
       
            // A false result covers a load still in flight, or one that failed and is being
            // retried by HandleOnAdFailedToLoad.
            if (interstitial.IsLoaded())
            {
                interstitial.Show();

                return true;
            }
        else
        {
            return false;
        }
    }


    public static bool PlayIncentivizedAd()
    {

         
            if (rewardBasedVideo.IsLoaded())
            {
                rewardBasedVideo.Show();

                return true;
            }
        else
        {
            return false;
        }
    }






    public static void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public static void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);


        // Requests again at once with the same unit ID and extras, so each failure starts a new
        // load.
        AdRequest requestR = new AdRequest.Builder().
            AddMediationExtras(extrasRewardedVungle).
             Build();

        rewardBasedVideo.LoadAd(requestR, adUnitIdR);
    }

    public static void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public static void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public static void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");

        //When the incentivized ad has ended, we cache a new one
        AdRequest requestR = new AdRequest.Builder().
             AddMediationExtras(extrasRewardedVungle).
             Build();

        // The shared rewarded object is reused: a fresh load after closing lets IsLoaded turn true
        // again for the next PlayIncentivizedAd.
        rewardBasedVideo.LoadAd(requestR, adUnitIdR);



    }

    /// <summary>
    /// Only logs the reward's type and amount; this handler grants nothing in the game.
    /// </summary>
    public static void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public static void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }



 




    public static void HandleOnAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public static void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);

        AdRequest requestI = new AdRequest.Builder().
            AddMediationExtras(extrasInterstitialVungle).
            Build();

        // Retries on the same interstitial object, which is still the one holding the subscribed
        // handlers.
        interstitial.LoadAd(requestI);
    }

    public static void HandleOnAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public static void HandleOnAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");

        //An interstitial is used only once: when it has ended, we cache a new one
        interstitial.Destroy();
        // The old object was destroyed just above; the new one starts with no handlers, so the
        // subscriptions below must come before LoadAd for the outcome of this load to be caught.
        interstitial = new InterstitialAd(adUnitIdI);

        interstitial.OnAdLoaded +=             HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad +=       HandleOnAdFailedToLoad;
        interstitial.OnAdOpening +=            HandleOnAdOpened;
        interstitial.OnAdClosed +=             HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeftApplication;

        AdRequest requestI = new AdRequest.Builder().
            AddMediationExtras(extrasInterstitialVungle).
            Build();

        interstitial.LoadAd(requestI);
    }

    public static void HandleOnAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }











}
