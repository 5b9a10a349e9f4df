/*
 * Counts rewarded video views of three kinds (death, ammo and power-up) at up to three scopes.
 * Totals are stored in PlayerPrefs across runs, session counts are kept in memory, and death and
 * ammo also have per-level counts that reset on each scene load. Each Increment method records one
 * view, and each SendOff method posts a Unity Analytics custom event with the counts as they
 * stand. A SendOff call therefore includes only views incremented before it, and power-up events
 * carry no level count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsManager : MonoBehaviour {

    public static AnalyticsManager Instance;

    public int m_DeathVideosWatchedTotal;
    public int m_DeathVideosWatchedSession;
    public int m_AmmoVideosWatchedTotal;
    public int m_AmmoVideosWatchedSession;
    public int m_PowerUpVideosWatchedTotal;
    public int m_PowerUpVideosWatchedSession;

    public int m_NumberOfDeaths;
    public int m_NumberOfDeathWatches;
    public int m_NumberOfAmmoWatches;


    // Use this for initialization
    private void Start ()
    {
        //Load previously watched videos count
        if (PlayerPrefs.HasKey("DVWTotal"))
        {
            // A missing key means no view was ever saved, so the total keeps its default of 0.
            m_DeathVideosWatchedTotal = PlayerPrefs.GetInt("DVWTotal");
        }
        if (PlayerPrefs.HasKey("AVWTotal"))
        {
            m_AmmoVideosWatchedTotal = PlayerPrefs.GetInt("AVWTotal");
        }
        if (PlayerPrefs.HasKey("PVWTotal"))
        {
            m_PowerUpVideosWatchedTotal = PlayerPrefs.GetInt("PVWTotal");
        }

        // Instance is set in Start, so it is null to code that reads it before this Start has run;
        // a later AnalyticsManager's Start replaces it.
        Instance = this;
        RestartAnalyticStats();

    }
	

    //Restart every value for analytics after a new level is started
    private void OnLevelWasLoaded(int level)
    {
        // Unity calls this after each scene load; only the per-level counts reset, while the
        // session and total counts are left as they are.
        RestartAnalyticStats();
    }
    private void RestartAnalyticStats()
    {
        m_NumberOfDeaths = 0;
        m_NumberOfDeathWatches = 0;
        m_NumberOfAmmoWatches = 0;
    }

    //Send off each added to total and session, and doesnt reset for each level
    public void SendOffDeathVideos()
    {
        string eventName = "DeathVideoWatched";

        var paramDict = new Dictionary<string, object>();
        // Example: with 7 saved in DVWTotal and two IncrementDeathWatches in the current level,
        // this sends Total 9, Session 2 and Level 2; after the next level loads, Level drops to 0
        // while Session stays 2.
        paramDict.Add("Total", m_DeathVideosWatchedTotal);
        paramDict.Add("Session", m_DeathVideosWatchedSession);
        paramDict.Add("Level", m_NumberOfDeathWatches);

        Analytics.CustomEvent(eventName, paramDict);
    }

    public void SendOffAmmoVideos()
    {
        string eventName = "AmmoVideoWatched";

        var paramDict = new Dictionary<string, object>();
        paramDict.Add("Total", m_AmmoVideosWatchedTotal);
        paramDict.Add("Session", m_AmmoVideosWatchedSession);
        paramDict.Add("Level", m_NumberOfAmmoWatches);

        Analytics.CustomEvent(eventName, paramDict);
    }

    public void SendOffPowerUpVideos()
    {
        string eventName = "PowerUpVideoWatched";

        var paramDict = new Dictionary<string, object>();
        paramDict.Add("Total", m_PowerUpVideosWatchedTotal);
        paramDict.Add("Session", m_PowerUpVideosWatchedSession);

        Analytics.CustomEvent(eventName, paramDict);
    }


    //Add to all the values of each time a player gets a video ad
    public void IncrementDeathWatches()
    {
        m_DeathVideosWatchedTotal++;
        m_DeathVideosWatchedSession++;
        m_NumberOfDeathWatches++;

        // Only the total is persisted, on every increment; session and level counts start from 0
        // each run.
        PlayerPrefs.SetInt("DVWTotal", m_DeathVideosWatchedTotal);
    }
    public void IncrementAmmoWatches()
    {
        m_AmmoVideosWatchedTotal++;
        m_AmmoVideosWatchedSession++;
        m_NumberOfAmmoWatches++;

        PlayerPrefs.SetInt("AVWTotal", m_AmmoVideosWatchedTotal);
    }
    public void IncrementPowerUpWatches()
    {
        m_PowerUpVideosWatchedTotal++;
        m_PowerUpVideosWatchedSession++;

        PlayerPrefs.SetInt("PVWTotal", m_PowerUpVideosWatchedTotal);
    }

}
