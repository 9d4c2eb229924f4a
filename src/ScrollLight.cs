using UnityEngine;

public class ScrollLight : MonoBehaviour
{
	private Transform moverTransform; // Stores the position of the player
	public spawnScript spawnScript;
	public bool isMoving = true; // If this platform should move this frame

	// Awake is called when the script instance is being loaded.
	void Awake()
	{
		moverTransform = GameObject.FindGameObjectWithTag("Mover").transform; // Get the moverTransform by searching for an object with the tag "Mover".
	}

	// Update is called once per frame.
	void Update()
	{
		if (isMoving)
		{
			// With the mover at z 50, this stops below z 31.
			if (transform.position.z < moverTransform.position.z - 19f) // If this platform is behind the player, it shouldn't move.
			{
				// Nothing here sets it back to true.
				isMoving = false;
			}
		}
	}
}
