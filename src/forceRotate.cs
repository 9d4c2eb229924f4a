using UnityEngine;

public class forceRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sets the facing once at start; later rotation changes are not undone.
		this.transform.eulerAngles = new Vector3(0f, 270f, 0f);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
