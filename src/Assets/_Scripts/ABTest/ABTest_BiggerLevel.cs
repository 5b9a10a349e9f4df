using System;
using System.Collections.Generic;
using UnityEngine;
using DeltaDNA;
 

/// <summary>
/// Keeps one instance alive across scene loads and holds the A/B test values. The serialized fields
/// keep their Inspector values unless something else assigns them.
/// </summary>
public class ABTest_BiggerLevel : MonoBehaviour
{
    public static ABTest_BiggerLevel instance;

    //A/B testing fields update initial values if A/B test not working
    [SerializeField] private int numberOfEnemies;
    [SerializeField] private int secondsToBeat;
    [SerializeField] private int minutesToBeat;

    /// <summary>
    /// Stays false until the engagement callback sets it. The request is asynchronous, so anything
    /// that reads this earlier sees false.
    /// </summary>
    bool isBiggerLevel1 = false;

    public bool IsBiggerLevel1{ get { return isBiggerLevel1; } }
    public int NumberOfEnemies { get { return numberOfEnemies; }}
    public int SecondsToBeat { get { return secondsToBeat; } }
    public int MinutesToBeat { get { return minutesToBeat; } }


    // Use this for initialization
    void Awake()
    {
        // ensure only a single instance of the player profile; if an instance already exists, destroy self
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }


    // Use this for initialization
    void Start ()
    {
        LoadTest();
    }
	

    private void LoadTest()
    {
        // If DDNA has not started yet, no request is made and the defaults stay in place.
        if (Singleton<DDNA>.Instance.HasStarted)
        {
            Engagement engagement = new Engagement("logoScreenShowed");
            engagement.AddParam("decision_logoScreenNumber", 2);


            Singleton<DDNA>.Instance.RequestEngagement(engagement, response =>
            {
                Debug.Log("GAMEPLAY: " + MiniJSON.Json.Serialize(response));




                //Check engagement is not null and exists in the project
                var result = MiniJSON.Json.Serialize(response);
                if (result != null)
                {
                    // The response is serialized and then parsed back so that its top-level keys
                    // can be walked as a dictionary.
                    var dic = MiniJSON.Json.Deserialize(result) as Dictionary<string, object>;

                    string parameters = String.Empty;




                    //To get the test value we need here in the game!!
                    //From  ""variantParameters":{"geometry_isBiggerLevel1":false
                    //we get "parameters": {
                    //                                                                        "geometry_isBiggerLevel1": false
                    //                                                                                                         }
                    foreach (var element in dic)
                    {

                        if (element.Key == "parameters")
                        {


                            // Only the "parameters" entry is kept. If it is absent, parameters
                            // stays String.Empty when passed on.
                            parameters = MiniJSON.Json.Serialize(element.Value);
                           Debug.Log(parameters);

                        }



                    }


                    GetTestValue(parameters);



                }
                //If there is no such engagement we get the default value
                else
                {
                    this.isBiggerLevel1 = false;
                }



                return;


            });
        }
    }

    /// <summary>
    /// //This method read the argument of the result serialized from the engagement
    /// </summary>
    /// <param name="jsonTxt"></param>
    void GetTestValue(string jsonTxt)
    {


        // A parse that does not produce a dictionary returns early and leaves isBiggerLevel1
        // unchanged.
        var dic = MiniJSON.Json.Deserialize(jsonTxt) as Dictionary<string, object>;
        if (dic == null)
        {
            return;
        }
        foreach (KeyValuePair<string, object> pair in dic)
        {
            // Keys are matched case-insensitively by upper-casing them. The value must be a
            // boolean, or the cast throws inside the callback.
            switch (pair.Key.ToUpper())
            {
                case "GEOMETRY_ISBIGGERLEVEL1":
                    this.isBiggerLevel1 = (bool)pair.Value;
                    break;
            }
        }
    }

}
