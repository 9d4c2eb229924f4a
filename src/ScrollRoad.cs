/*
 * Recycles a road tile: while isMoving is true, a tile more than 20 units behind the Mover along z
 * is moved up to the Mover's z, keeping its x and y.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScrollRoad : MonoBehaviour {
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

	void Awake () {
		moverTransform = GameObject.FindGameObjectWithTag("Mover").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(isMoving) {
			if(transform.position.z < moverTransform.position.z - 20) {
				Vector3 pos = transform.position;
				// Example: with the Mover at z 100, a tile at 79 is below 80 and jumps to 100,
				// while one at 81 stays.
				pos.z = moverTransform.position.z;
				transform.position = pos;
			}
		}
	}

	/// <summary>
	/// Loads the scene at build index 0.
	/// </summary>
	void switchLevel() {
		SceneManager.LoadScene(0);
	}

}
