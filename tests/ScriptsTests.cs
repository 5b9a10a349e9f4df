using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DeltaDNA;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptsTests
{
    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f)
            Engine.Step(0.02f);
    }

    static bool BiggerLevelAfterStart()
    {
        ABTest_BiggerLevel.instance = null;
        var test = new GameObject("ABTest").AddComponent<ABTest_BiggerLevel>();
        Run(0.02f);
        return test.IsBiggerLevel1;
    }

    [Fact]
    public void BiggerLevelTestKeepsOneInstanceAndReadsTheEngagement()
    {
        var ddna = Singleton<DDNA>.Instance;
        ddna.Campaigns["logoScreenShowed"] = new Dictionary<string, object> { { "geometry_isBiggerLevel1", true } };
        Assert.False(BiggerLevelAfterStart());

        ddna.StartSDK();
        Assert.True(BiggerLevelAfterStart());
        var second = new GameObject("ABTest").AddComponent<ABTest_BiggerLevel>();
        Assert.False(second);
        Assert.False(second.gameObject);
        Assert.True(ABTest_BiggerLevel.instance);

        ddna.Campaigns["logoScreenShowed"] = new Dictionary<string, object> { { "other", 1 } };
        Assert.False(BiggerLevelAfterStart());
    }

    [Fact]
    public void AdsPlayWhenLoadedAndReloadAfterEachShowOrFailedLoad()
    {
        Engine.Load();
        Assert.True(AdMobAdNetwork.PlayAd(true));
        Assert.True(AdMobAdNetwork.PlayAd(true));
        Assert.True(AdMobAdNetwork.PlayAd(false));
        Assert.True(AdMobAdNetwork.PlayAd(false));

        GoogleMobileAds.Api.Ad.FailingLoads = 1;
        Assert.True(AdMobAdNetwork.PlayAd(false));
        Assert.True(AdMobAdNetwork.PlayAd(false));
    }

    [Fact]
    public void SettingsAreCreatedOnceWithTheirDefaults()
    {
        Assert.Same(AdMobSettings.Instance, AdMobSettings.Instance);
        Assert.Equal("ca-app-pub-3940256099942544/5224354917", AdMobSettings.Instance.adUnitIdRewardedAndroid);
        Assert.Equal("YOUR_REWARDED_PLACEMENT_ID", VungleSettings.Instance.rewardedPlacement);
        Assert.Same(SwitcherSettings.Instance, SwitcherSettings.Instance);
        Assert.Equal("Example Games", StudioSettings.Instance.Name);
        Assert.Equal("contact@studio.example", StudioSettings.Instance.ContactEmail);
    }

    [Fact]
    public void SpawnerSpawnsAtItsChildrenAndNotWithoutThem()
    {
        var prefab = new GameObject("Agent");
        var spawner = new GameObject("Spawner").AddComponent<AgentSpawner>();
        spawner.agentPrefab = prefab;
        spawner.spawnInterval = 2.5f;
        var points = new List<Vector3>();
        for (int i = 0; i < 2; i++)
        {
            var point = new GameObject("Point").transform;
            point.position = new Vector3(i * 10, 0, 5);
            point.parent = spawner.transform;
            points.Add(point.position);
        }
        var empty = new GameObject("Empty").AddComponent<AgentSpawner>();
        empty.agentPrefab = prefab;
        empty.spawnInterval = 2f;

        Run(7.5f);

        var agents = spawner.transform.Cast<Transform>().Skip(2).ToList();
        Assert.Equal(2, agents.Count);
        Assert.All(agents, agent =>
        {
            Assert.Equal("Agent(Clone)", agent.gameObject.name);
            Assert.Contains(agent.position, points);
            Assert.Equal(0f, agent.forward.y, 4);
        });
        Assert.Empty(empty.transform.Cast<Transform>());
    }

    [Fact]
    public void AnalyticsCountWatchesAndSendThem()
    {
        PlayerPrefs.SetInt("DVWTotal", 4);
        var analytics = new GameObject("Analytics").AddComponent<AnalyticsManager>();
        Run(0.02f);
        analytics.IncrementDeathWatches();
        analytics.IncrementAmmoWatches();
        analytics.IncrementPowerUpWatches();
        Assert.Equal(5, PlayerPrefs.GetInt("DVWTotal"));
        Assert.Equal(1, PlayerPrefs.GetInt("PVWTotal"));

        var log = new StringWriter();
        Console.SetOut(log);
        analytics.SendOffDeathVideos();
        analytics.SendOffPowerUpVideos();
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Equal("Analytics DeathVideoWatched: Total=5, Session=1, Level=1" + Environment.NewLine
            + "Analytics PowerUpVideoWatched: Total=1, Session=1" + Environment.NewLine, log.ToString());

        Engine.LoadLevel(1);
        Assert.Equal(0, analytics.m_NumberOfDeathWatches);
        Assert.Equal(0, analytics.m_NumberOfAmmoWatches);
        Assert.Equal(1, analytics.m_AmmoVideosWatchedSession);
    }

    [Fact]
    public void AttackLimbSwitchesItsColliderIfItHasOne()
    {
        var limb = new GameObject("Hand").AddComponent<AttackLimb>();
        limb.Enable(true);
        var collider = limb.gameObject.AddComponent<CapsuleCollider>();
        limb.Enable(false);
        Assert.False(collider.enabled);
        limb.Enable(true);
        Assert.True(collider.enabled);
    }

    class Fighter : BaseCharacterController
    {
        public readonly List<string> calls = new List<string>();
        public GameObject Target { set { targetEnemy = value; } }

        public Fighter()
        {
            EnterState[idleStateHash] = previous => calls.Add("enter idle");
            UpdateState[idleStateHash] = time => calls.Add("update idle " + time);
            LeaveState[idleStateHash] = next => calls.Add("leave idle for " + (next.fullPathHash == punchStateHash ? "punch" : "?"));
            EnterState[punchStateHash] = previous => calls.Add("enter punch from " + (previous.fullPathHash == idleStateHash ? "idle" : "?"));
        }
    }

    [Fact]
    public void CharacterRunsStateHandlersAndBlendsTowardsItsTarget()
    {
        var fighter = new GameObject("Fighter").AddComponent<Fighter>();
        var animator = fighter.GetComponent<Animator>();
        Assert.NotNull(fighter.GetComponent<CapsuleCollider>());

        animator.Play("Base Layer.Idle");
        Run(0.04f);
        animator.Play("Combat.Punch");
        Run(0.02f);
        Assert.Equal(new[] { "enter idle", "update idle 0.02", "update idle 0.02", "leave idle for punch", "enter punch from idle" }, fighter.calls);
        Assert.Equal(0f, animator.GetFloat("MotionType"));

        var enemy = new GameObject("Enemy");
        enemy.transform.position = new Vector3(1, 0, 2);
        fighter.Target = enemy;
        Run(1f);
        Assert.InRange(animator.GetFloat("MotionType"), 0.8f, 1f);
        Assert.InRange(animator.lookAtWeight, 0.8f, 1f);
        Assert.Equal(new Vector3(1, 1.7f, 2), animator.lookAtPosition);

        fighter.Target = null;
        Run(1f);
        Assert.InRange(animator.GetFloat("MotionType"), 0f, 0.2f);
        Assert.InRange(animator.lookAtWeight, 0f, 0.2f);
    }
}
