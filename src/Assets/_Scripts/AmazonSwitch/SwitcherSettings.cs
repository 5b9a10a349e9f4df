/*
 * Stores two groups of manifest paths, a base origin with Amazon and Google destinations and a
 * Google Play origin with the same pair, as a Resources-loaded ScriptableObject cached by
 * Instance.
 */
using UnityEngine;


public class SwitcherSettings : ScriptableObject
{
    [Header("Base Android Manifest.")]
    public string originPath;
    public string destinationAmazonPath;
    public string destinationGooglePath;

   
    [Header("GooglePlay Android Manifest.")]
    public string originPathGoogle;
    public string destinationAmazonPathGoogle;
    public string destinationGooglePathGoogle;
   

    private static SwitcherSettings instance;

    public static SwitcherSettings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = AdNetworkSettingsHelper.GetResourceInstance<SwitcherSettings>(
                   "_FPSProject/Scripts/AmazonSwitch",
                   "Resources",
                   typeof(SwitcherSettings).Name,
                   "asset");
            }

            return instance;
        }
    }
}
