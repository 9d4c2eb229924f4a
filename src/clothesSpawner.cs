/*
 * Spawns a random obstacle prefab at a random x offset of up to ±4.4 from the spawner, then
 * reschedules itself 4 to 6 seconds later, indefinitely.
 */
using UnityEngine;
using System.Collections.Generic;

public class clothesSpawner : MonoBehaviour
{
public List<Transform> obstaclePrefab = new List<Transform>();
private Vector3 spawnPosition;

void Start()
{
    spawnPosition = transform.position;
    MakeObstacle();
}

void Update()
{
}

void MakeObstacle()
{
Vector3 xOffset = new Vector3(Random.Range(-4.4f, 4.4f),0f,0f);
Instantiate(obstaclePrefab[Random.Range(0, obstaclePrefab.Count)], spawnPosition+xOffset, Quaternion.identity);  
Invoke("MakeObstacle", Random.Range(4f,6f));
}


}
