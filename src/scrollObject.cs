/*
 * Stops a spawnScript obstacle and returns it to that spawner's spawnPool once it is more than 19
 * units behind the Mover along z. The object does not move itself: isMoving only turns the check
 * on, so it falls behind as the Mover advances.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scrollObject : MonoBehaviour {
	private GameObject pointText;
	private hero heroScript;
	private AudioSource aSource;
	private Vector3 startPosition;
	private Transform moverTransform;
	public AudioClip deathSound;
	public float scrollSpeed = 0.05f;
	public float tileSize = 18f;
	public bool isMoving = true;
	public bool canDespawn;
	public spawnScript spawnScript;
	// Use this for initialization
	void Awake () {
		moverTransform = GameObject.FindGameObjectWithTag("Mover").transform;
		// Awake runs inside Instantiate, before spawnScript assigns itself, so this branch only
		// acts if the field was already set on the prefab.
		if(this.spawnScript != null) {
			if(transform.position.z < moverTransform.position.z - 19 && isMoving == true) {
				this.spawnScript.spawnPool.Add(this.gameObject);
				isMoving = false;
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isMoving) {
			if(transform.position.z < moverTransform.position.z - 19) {
				// Clearing isMoving first means the object is pooled once, until the spawner sets
				// it moving again.
				isMoving = false;
				// With no spawnScript set, the object simply stops checking and is never pooled.
				if(this.spawnScript != null) {
					this.spawnScript.spawnPool.Add(this.gameObject);
				}
			}
		}

	}

	void switchLevel() {
		SceneManager.LoadScene(0);
	}

}
