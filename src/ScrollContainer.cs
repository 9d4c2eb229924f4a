/*
 * Parks an object once it is more than 19 units behind the object tagged Mover along z: it adds
 * itself to the SidewalkSpawner's spawnPool and deactivates so it can be reused.
 */
using UnityEngine;

public class ScrollContainer : MonoBehaviour {
	private Transform moverTransform;
	public SidewalkSpawner spawnScript;
	
	void Awake () {
		moverTransform = GameObject.FindGameObjectWithTag("Mover").transform;
		if(this.spawnScript != null) {
			if(transform.position.z < moverTransform.position.z - 19) {
				this.spawnScript.spawnPool.Add(this.gameObject);
				// Deactivating stops Update, so the object is added to the pool once per trip.
				this.gameObject.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.z < moverTransform.position.z - 19) {
			this.spawnScript.spawnPool.Add(this.gameObject);
			this.gameObject.SetActive(false);
		}
	}

}
