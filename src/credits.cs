/*
 * Credits button: a click plays its sound, saves the current scene's name under lastScene and
 * loads the Credits scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; 

public class credits : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Button>().onClick.AddListener(Click);
	}
	
	void Click () {
		GetComponent<AudioSource>().Play();
		// The name is read before LoadScene, while the old scene is still active.
		PlayerPrefs.SetString("lastScene", SceneManager.GetActiveScene().name);
		SceneManager.LoadScene("Credits");
	}

}
