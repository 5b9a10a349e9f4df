/*
 * Holds the Vungle placement IDs that AdMobAdNetwork.Initialize reads; Instance caches the
 * VungleSettings asset loaded from Resources, or a new instance carrying these field initializers
 * when no such asset exists.
 */
using UnityEngine;

public class VungleSettings : ScriptableObject
{
    private static VungleSettings instance;

  
    private string appID = string.Empty;
    public string androidAppID = "YOUR_VUNGLE_APP_ID";


    public string interstitialPlacement = "YOUR_INTERSTITIAL_PLACEMENT_ID";

    public string rewardedPlacement = "YOUR_REWARDED_PLACEMENT_ID";
   


    public static VungleSettings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = AdNetworkSettingsHelper.GetResourceInstance<VungleSettings>(
                   "_FPSProject/Scripts/Advertisements", "Resources", typeof(VungleSettings).Name, "asset");
            }

            return instance;
        }
    }
}
