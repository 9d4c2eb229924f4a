/*
 * Sends obstacles onto a sidewalk every five seconds after startDelay, each rotated spawnAngle
 * degrees about the y axis. While the pool holds fewer than three, it instantiates a new obstacle
 * at the spawner and gives its ScrollContainer a reference back to this script. Once the pool
 * holds three, it instead removes a random pooled obstacle and reactivates it at the spawner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SidewalkSpawner : MonoBehaviour
{
public List<GameObject> obstaclePrefab = new List<GameObject>();
public List<GameObject> spawnPool = new List<GameObject>();
public float startDelay = 1f;
public int spawnAngle = 270;
private Vector3 spawnPosition;
public float bumpAngle;
private bilScript bilScript;


void Start()
{
spawnPosition = transform.position;
spawnPosition.z=spawnPosition.z-25;

bilScript= GameObject.FindGameObjectWithTag("Player").GetComponent<bilScript>();

// The first obstacle is placed 25 units behind the spawner, added to the pool and disabled, so it
// counts toward the pool from the start.
GameObject firstObstacle = Instantiate(obstaclePrefab[Random.Range(0, obstaclePrefab.Count)],
spawnPosition,
(Quaternion.identity *
Quaternion.Euler(0f, spawnAngle, 0f)));
firstObstacle.GetComponent<ScrollContainer>().spawnScript = this;
spawnPool.Add(firstObstacle);

firstObstacle.SetActive(false);
StartCoroutine("MakeObstacle");
}

private IEnumerator MakeObstacle()
{
yield return new WaitForSeconds(startDelay);
WaitForSeconds wait = new WaitForSeconds(5f);
int index=0;

while(true)
    {
    if (spawnPool.Count<3)
        {
        GameObject go = Instantiate
        (obstaclePrefab[Random.Range(0, obstaclePrefab.Count)],
        transform.position,
        (Quaternion.identity *
        Quaternion.Euler(0f, spawnAngle, 0f)));
        go.GetComponent<ScrollContainer>().spawnScript = this;
        }
    else
        {
        // Only the first three pool entries are ever picked, since Random.Range(0, 3) gives 0, 1
        // or 2.
        index = Random.Range(0, 3);
        GameObject spawnedPrefab = spawnPool[index];
        spawnPool.RemoveAt(index);
        
        spawnedPrefab.transform.position = transform.position;
        spawnedPrefab.transform.eulerAngles = new Vector3(0f,spawnAngle,0f);
        spawnedPrefab.SetActive(true);
        }

    yield return wait;
    }

}
}
