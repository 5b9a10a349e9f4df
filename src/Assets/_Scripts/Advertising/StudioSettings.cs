/*
 * A ScriptableObject whose Name, Email and ContactEmail are chosen by a switch on the studio enum;
 * Instance loads the StudioSettings asset from Resources once and caches it, or creates a default
 * instance.
 */
using UnityEngine;





public class StudioSettings : ScriptableObject
{
    private static StudioSettings instance;

    /// <summary>
    /// The only member has value 0, so a newly created instance, whose studio field defaults to 0,
    /// selects it.
    /// </summary>
    public enum Studio
    {
        A_Zenvovo = 0,
    }


    public Studio studio;
    /// <summary>
    /// Both branches return the same string, so every studio value yields the same result; Email
    /// and ContactEmail work the same way.
    /// </summary>
    public string Name
    {
        get
        {
            switch (this.studio)
            {
                case Studio.A_Zenvovo:
                    return "Example Games";
              


                default:

                    return "Example Games";
                   
            }
        }
    }



    public string Email
    {
        get
        {
            switch (this.studio)
            {
                case Studio.A_Zenvovo:
                    return "contact@studio.example";                 

                default:
                    return "contact@studio.example";
                   
            }
        }
    }
    public string ContactEmail
    {
        get
        {
            switch (this.studio)
            {
                case Studio.A_Zenvovo:
                    return "contact@studio.example";
                   

                default:
                    return "contact@studio.example";
                  
            }
        }
    }


    public static StudioSettings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = AdNetworkSettingsHelper.GetResourceInstance<StudioSettings>(
                   "_Scripts/Advertising", "Resources", typeof(StudioSettings).Name, "asset");

               
            }

            return instance;
        }
    }



}
