// Stand-in for the DeltaDNA SDK and its engagement server: no server is reached. An engagement is
// answered with the campaign set in Campaigns for its decision point, standing in for the server's.
using System;
using System.Collections.Generic;

namespace DeltaDNA
{
    public class Singleton<T> where T : new()
    {
        public static readonly T Instance = new T();
    }

    public class Engagement
    {
        public readonly string DecisionPoint;
        public readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();

        public Engagement(string decisionPoint) { DecisionPoint = decisionPoint; }

        public Engagement AddParam(string key, object value) { Parameters[key] = value; return this; }
    }

    public class DDNA : Singleton<DDNA>
    {
        public readonly Dictionary<string, Dictionary<string, object>> Campaigns = new Dictionary<string, Dictionary<string, object>>();

        public bool HasStarted { get; private set; }

        public void StartSDK() { HasStarted = true; }

        public void RequestEngagement(Engagement engagement, Action<Dictionary<string, object>> callback)
        {
            Dictionary<string, object> parameters;
            Campaigns.TryGetValue(engagement.DecisionPoint, out parameters);
            callback(new Dictionary<string, object>
            {
                { "decisionPoint", engagement.DecisionPoint },
                { "parameters", parameters ?? new Dictionary<string, object>() },
            });
        }
    }
}
