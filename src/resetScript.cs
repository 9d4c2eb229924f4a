using UnityEngine;

public class resetScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Clears all five high-score slots as soon as this object starts.
		for(int i=0; i< 5; i++) {
			PlayerPrefs.SetInt("high" + i, 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
