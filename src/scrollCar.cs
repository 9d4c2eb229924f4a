using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scrollCar : MonoBehaviour {
	private GameObject pointText;
	private AudioSource aSource;
	private Transform moverTransform;
	public AudioClip deathSound;
	public float scrollSpeed = 0.05f;
	public bool isMoving = true;
	public roadSpawnerScript spawnScript;

	void Awake () {
		moverTransform = GameObject.FindGameObjectWithTag("Mover").transform;

		if(this.spawnScript != null) {
			if(transform.position.z < moverTransform.position.z - 19 && isMoving == true) {
				isMoving = false;
				this.spawnScript.spawnPool.Add(this.gameObject);
			} 
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isMoving) {
			// Moves forward along local z, so a car turned 180 degrees drives the opposite way.
			transform.Translate(0f, 0f, scrollSpeed * Time.deltaTime);
			// A car falling more than 19 behind the Mover stops and returns to the spawner's pool
			// for reuse.
			if(transform.position.z < moverTransform.position.z - 19) {
				isMoving = false;
				this.spawnScript.spawnPool.Add(this.gameObject);
			}
		}
	}

	void switchLevel() {
		SceneManager.LoadScene(0);
	}


}
