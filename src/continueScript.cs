/*
 * Continue button: a click plays its sound, adds 10 to the saved score and loads scene build index
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; 

public class continueScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Button>().onClick.AddListener(OnStartClick);
	}
	
	void OnStartClick () {
		GetComponent<AudioSource>().Play();
		// GetInt returns 0 when no score is saved, so the first continue stores 10.
		int score = PlayerPrefs.GetInt("score");
		PlayerPrefs.SetInt("score", score + 10);
		SceneManager.LoadScene(1);
	}
}
