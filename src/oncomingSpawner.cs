/*
 * Spawns an oncoming object every 2 to 3 seconds at this spawner's starting position. Each one is
 * shifted left by 0.5 to 3 units, turned 180 degrees about y and given oncomingSpeed. MakeObstacle
 * reschedules itself with Invoke, so the single call in Start keeps the loop going.
 */
using UnityEngine;
using System.Collections.Generic;

public class oncomingSpawner : MonoBehaviour {
	private Vector3 spawnPosition; 
	public List<Transform> obstaclePrefab = new List<Transform>();
	public List<Transform> rarePrefab = new List<Transform>();
	public float oncomingSpeed = 4.5f;

	// Use this for initialization
	void Start () {
		// The position is captured once, so moving this spawner later does not move the spawns.
		this.spawnPosition = this.transform.position;
		MakeObstacle();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void MakeObstacle() {
		Vector3 xOffset = new Vector3(Random.Range(-3.0f, -0.5f), 0f, 0.0f);
		Transform currentObject;
		// Random.Range(0,11) yields 0 to 10 and only 10 passes, giving a 1 in 11 chance of a rare
		// prefab.
		if(Random.Range(0,11) > 9) { //spawn rare pickup 
			currentObject = Instantiate(rarePrefab[Random.Range(0, rarePrefab.Count)], spawnPosition + xOffset, Quaternion.identity *  Quaternion.Euler(0f, 180f, 0f)); 
		} else { //spawn obstace
			currentObject = Instantiate(obstaclePrefab[Random.Range(0, obstaclePrefab.Count)], spawnPosition + xOffset, Quaternion.identity *  Quaternion.Euler(0f, 180f, 0f)); 
		}
		// Every prefab in both lists must carry a scrollObject component.
		currentObject.GetComponent<scrollObject>().scrollSpeed = oncomingSpeed;
		Invoke("MakeObstacle", Random.Range(2.0f, 3.0f));
	}
}
