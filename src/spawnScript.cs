/*
 * Keeps a pool of three obstacles, which scrollObject returns as they fall behind the Mover. Start
 * builds them 35 units behind this spawner, each with a random quarter-turn about y, then parks
 * and pools them. MakeObstacle then moves a random pooled obstacle to the spawner every 1.3
 * seconds and sets it moving.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class spawnScript : MonoBehaviour {
	private Vector3 spawnPosition;
	public List<GameObject> obstaclePrefab = new List<GameObject>();
	public List<GameObject> spawnPool = new List<GameObject>();
	// Use this for initialization
	void Start () {
		this.spawnPosition = this.transform.position;
		spawnPosition.z -= 35;
		for (int i = 0; i < 3; i++) {
			// Random.Range(0,4) gives 0 to 3, so theta is 0, 90, 180 or 270.
			int theta = Random.Range(0,4) * 90;
			GameObject currentObject = Instantiate(obstaclePrefab[Random.Range(0, obstaclePrefab.Count)], spawnPosition, Quaternion.identity *  Quaternion.Euler(0f, theta, 0f)); 
			currentObject.GetComponent<scrollObject>().spawnScript = this;
			// The obstacle is parked here because scrollObject.Awake ran before spawnScript was
			// set.
			currentObject.GetComponent<scrollObject>().isMoving = false;
			spawnPool.Add(currentObject);
		}
		StartCoroutine("MakeObstacle");
	}

	IEnumerator MakeObstacle () {
		// A single WaitForSeconds is reused on every pass of the loop.
		WaitForSeconds wait = new WaitForSeconds(1.3f);
		int index = 0;
		while (true) {
			// An empty pool is skipped until the next wait.
			if(spawnPool.Count > 0) {
				index = Random.Range(0, spawnPool.Count);
				GameObject go = spawnPool[index];
				// Taking the obstacle out of the pool stops it from being handed out twice while
				// in play.
				spawnPool.RemoveAt(index);
				// The obstacle keeps the rotation it was given in Start.
				go.transform.position = this.transform.position;
				go.GetComponent<scrollObject>().isMoving = true;
			}
			yield return wait;
		}
	}
}
