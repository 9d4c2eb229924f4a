using UnityEngine;

public class moverScript : MonoBehaviour {
	public float scrollSpeed = 3f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// LateUpdate moves the Mover after everything has run Update, so recycle checks use last
		// frame's position.
		transform.Translate(0f, 0f, scrollSpeed * Time.deltaTime);
	}
}
