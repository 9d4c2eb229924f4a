/*
 * Drives road traffic from one pool of scrollCar objects that both directions share, and also
 * places a street light and pickups. Start makes three cars parked 25 units behind this spawner
 * and launches four endless coroutines. MakeObstacle and MakeOncoming each take a random car out
 * of spawnPool and send it off in their own lane. scrollCar puts a car back into spawnPool once it
 * falls behind the Mover. MakePickup draws from pickupPool, and MakeStreetLight keeps moving one
 * light back to the spawner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class roadSpawnerScript : MonoBehaviour {
	public GameObject StreetLightPrefab;
	private Vector3 spawnPosition;
	public List<GameObject> obstaclePrefab = new List<GameObject>();
	public List<GameObject> rarePrefab = new List<GameObject>();
	public List<GameObject> spawnPool = new List<GameObject>();
	public List<GameObject> pickupPool = new List<GameObject>();
	public float moveSpeed = 1.5f;
	public float oncomingSpeed = 4.5f;
	// Use this for initialization
	void Start () {
		this.spawnPosition = this.transform.position;
		// Starting 25 units back along z keeps the parked cars behind the spawner.
		spawnPosition.z -= 25;
		for (int i = 0; i < 3; i++) {
			GameObject currentObject;
			// As in oncomingSpawner, only a roll of 10 out of 0 to 10 picks a rare prefab.
			if(Random.Range(0,11) > 9) { //spawn rare pickup 
				currentObject = Instantiate(rarePrefab[Random.Range(0, rarePrefab.Count)], spawnPosition, Quaternion.identity *  Quaternion.Euler(0f, 0f, 0f)); 
			} else { //spawn obstace
				currentObject = Instantiate(obstaclePrefab[Random.Range(0, obstaclePrefab.Count)], spawnPosition, Quaternion.identity *  Quaternion.Euler(0f, 0f, 0f)); 
			}
			// Every prefab in both lists needs a scrollCar component.
			scrollCar scrollCar = currentObject.GetComponent<scrollCar>();
			scrollCar.spawnScript = this;
			// Parked as not moving; scrollCar.Awake ran inside Instantiate before spawnScript was
			// set here, so the car is pooled here.
			scrollCar.isMoving = false;
			spawnPool.Add(currentObject);

		}
		StartCoroutine("MakeStreetLight");
		StartCoroutine("MakePickup");
		StartCoroutine("MakeOncoming");
		StartCoroutine("MakeObstacle");
	}

	IEnumerator MakeObstacle () {
		// An x of 0.7 to 3 puts same-direction cars to the right of the spawner, while
		// MakeOncoming uses -3 to -0.7 for the other lane.
		Vector3 xOffset = new Vector3(Random.Range(0.7f, 3f), 0f, 0.0f);
		int index = 0;
		while (true) {
			xOffset.x = Random.Range(0.7f, 3f);
			// An empty pool is skipped until the next wait.
			if(spawnPool.Count > 0) {
				index = Random.Range(0, spawnPool.Count);
				GameObject spawnedPrefab = spawnPool[index];
				// Removing the car from the pool stops the other coroutine from taking it while it
				// drives.
				spawnPool.RemoveAt(index);
				spawnedPrefab.transform.position = this.transform.position + xOffset;
				spawnedPrefab.transform.eulerAngles = new Vector3(0f, 0f, 0);
				scrollCar scrollCar = spawnedPrefab.GetComponent<scrollCar>();
				// Speed and heading are set on every launch because the same pooled car can serve
				// either direction.
				scrollCar.scrollSpeed = moveSpeed;
				scrollCar.isMoving = true;
			}
			// A float Random.Range can return any value in the range, so a car launches every 6 to
			// 10 seconds.
			yield return new WaitForSeconds(Random.Range(6f, 10f));
		}
	}

	IEnumerator MakeOncoming () {
		Vector3 xOffset = new Vector3(Random.Range(-3f, -0.7f), 0f, 0f);
		int index = 0;
		while (true) {
			xOffset.x = Random.Range(-3f, -0.7f);
			if(spawnPool.Count > 0) {
				index = Random.Range(0, spawnPool.Count);
				GameObject spawnedPrefab = spawnPool[index];
				spawnPool.RemoveAt(index);
				spawnedPrefab.transform.position = this.transform.position + xOffset;
				spawnedPrefab.transform.eulerAngles = new Vector3(0f, 180f, 0); //TURN THE CAR AROUND
				scrollCar scrollCar = spawnedPrefab.GetComponent<scrollCar>();
				scrollCar.scrollSpeed = oncomingSpeed;
				scrollCar.isMoving = true;
			}
			// Oncoming cars launch every 2 to 3 seconds, so they take from the shared pool more
			// often than same-direction cars.
			yield return new WaitForSeconds(Random.Range(2f, 3f));
		}
	}

	IEnumerator MakeStreetLight () {
		WaitForSeconds wait = new WaitForSeconds(10f);
		while (true) {
			// The one existing light is moved back to the spawner every 10 seconds instead of a
			// new one being created.
			StreetLightPrefab.transform.position = this.transform.position;
			yield return wait;
		}
	}

	IEnumerator MakePickup () {
		int count = 0;
		int index = 0;
		Vector3 offset = new Vector3(0f, 0.4f, 0f);
		while(true) {
			count = pickupPool.Count;
			if(count > 0) {
				index = Random.Range(0, count);
				GameObject poolObject = pickupPool[index];
				// The pickup keeps its own height, takes an x from -4.4 to 4.4 and takes the
				// spawner's z.
				offset.y = poolObject.transform.position.y;
				offset.x = Random.Range(-4.4f, 4.4f);
				offset.z = this.transform.position.z;
				poolObject.transform.position = offset;
				// Each pooled pickup needs a CostumeScript component, whose isMoving is set to
				// true here.
				poolObject.GetComponent<CostumeScript>().isMoving = true;
				pickupPool.RemoveAt(index);
			}
			// An integer Random.Range excludes the max, so the wait is 4, 5 or 6 seconds.
			yield return new WaitForSeconds(Random.Range(4,7));
		}
	}

}
