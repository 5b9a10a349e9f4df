/*
 * Makes every direct child transform a spawn point at Start and, if there is at least one, runs an
 * endless coroutine. It places agentPrefab at a random point, turned at random about the vertical
 * axis, once more than spawnInterval seconds have passed, and parents each agent to this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AgentSpawner : MonoBehaviour
{
    public GameObject agentPrefab;
    public float spawnInterval = 5.0f;
    float timeAtLastSpawn;
    public float destroyDelay = 10.0f;

    List<Transform> spawnPoints = new List<Transform>();

    void Start()
    {
        // Children are collected only once here, so agents parented to this object later never
        // become spawn points.
        foreach (Transform child in transform)
        {
            spawnPoints.Add(child);
        }

        timeAtLastSpawn = Time.time;
      
        // Only spawn if we have at least one spawn point
        if (spawnPoints.Count > 0)
        {
            StartCoroutine("SpawnNewAgents");
        }
    }

    IEnumerator SpawnNewAgents()
    {
        for (;;)
        {
            // Checked once per second, so with spawnInterval 5 the gap is not yet greater than 5
            // at the fifth check, and a spawn usually comes about 6 seconds after the last.
            if (Time.time - timeAtLastSpawn > spawnInterval)
            {
                // Pick a spawn point at random
                Transform spawnPoint = spawnPoints[Random.Range(0, spawnPoints.Count)];
                if (spawnPoint)
                {
                    Quaternion randomRotation = Quaternion.AngleAxis(Random.Range(0.0f, 360.0f), Vector3.up);

                    GameObject newAgent = Instantiate(agentPrefab, spawnPoint.position, randomRotation);
                    newAgent.transform.parent = transform;
                    timeAtLastSpawn = Time.time;
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

}
