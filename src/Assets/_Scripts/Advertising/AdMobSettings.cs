/*
 * Stores AdMob app and ad unit IDs in a ScriptableObject; Instance loads the asset named
 * AdMobSettings from Resources on first use and caches it, or falls back to a new instance holding
 * these field initializers.
 */
using UnityEngine;

public class AdMobSettings : ScriptableObject
{
    private static AdMobSettings instance;

    /// <summary>
    /// Being static, userID is not saved with the asset and keeps this initializer unless code
    /// assigns it.
    /// </summary>
    public static string userID = "Android UserID";
    public string androidAppID = "Android AppID";
    public string iOSAppID = "iOS AppID";
    public string adUnitIdRewardedAndroid = "ca-app-pub-3940256099942544/5224354917";
    public string adUnitIdInterstitialAndroid = "ca-app-pub-3940256099942544/1033173712";
    public string adUnitIdRewardediOS = "ca-app-pub-3940256099942544/1712485313";
    public string adUnitIdInterstitialiOS = "ca-app-pub-3940256099942544/4411468910";



    public static AdMobSettings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = AdNetworkSettingsHelper.GetResourceInstance<AdMobSettings>(
                   "_FPSProject/Scripts/Advertisements", "Resources", typeof(AdMobSettings).Name, "asset");
            }

            return instance;
        }
    }



}
