// Plays the engine's part: loads the scripts, builds the scene that would hold them and runs the game loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
    static void Main()
    {
        Engine.Load();

        var ddna = DeltaDNA.Singleton<DeltaDNA.DDNA>.Instance;
        ddna.Campaigns["logoScreenShowed"] = new Dictionary<string, object> { { "geometry_isBiggerLevel1", true } };
        ddna.StartSDK();

        new GameObject("ABTest").AddComponent<ABTest_BiggerLevel>();
        new GameObject("Analytics").AddComponent<AnalyticsManager>();

        var agent = new GameObject("Agent");
        var spawner = new GameObject("Spawner").AddComponent<AgentSpawner>();
        spawner.agentPrefab = agent;
        for (int i = 0; i < 2; i++)
        {
            var spawnPoint = new GameObject("SpawnPoint" + i).transform;
            spawnPoint.position = new Vector3(i * 10, 0, 0);
            spawnPoint.parent = spawner.transform;
        }

        new GameObject("Character").AddComponent<BaseCharacterController>().GetComponent<Animator>().Play("Base Layer.Idle");
        var limb = new GameObject("Hand").AddComponent<AttackLimb>();
        limb.gameObject.AddComponent<CapsuleCollider>();
        limb.Enable(false);

        for (int step = 0; step < 600; step++)
            Engine.Step(0.02f);

        Console.WriteLine("IsBiggerLevel1: " + ABTest_BiggerLevel.instance.IsBiggerLevel1);
        Console.WriteLine("Agents spawned: " + spawner.transform.Cast<Transform>().Count(child => child.gameObject.name == "Agent(Clone)"));
    }
}
