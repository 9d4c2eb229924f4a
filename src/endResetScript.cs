/*
 * Reset button: a click zeroes the saved score and every costume flag, then loads scene build
 * index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 
using UnityEngine.UI;

public class endResetScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Button>().onClick.AddListener(OnStartClick);
	}
	
	void OnStartClick () {
		// This is the same score key that continueScript adds to and scoreLoader shows as a time.
		PlayerPrefs.SetInt("score", 0);
		//costumes
		PlayerPrefs.SetInt("GangsterHat", 0);
		PlayerPrefs.SetInt("GangsterGun", 0);
		PlayerPrefs.SetInt("GangsterSuit", 0);
		PlayerPrefs.SetInt("RobinHat", 0);
		PlayerPrefs.SetInt("RobinTorso", 0);
		PlayerPrefs.SetInt("RobinBow", 0);
		PlayerPrefs.SetInt("PrincessHat", 0);
		PlayerPrefs.SetInt("PrincessDress", 0);
		PlayerPrefs.SetInt("PrincessSword", 0);
		PlayerPrefs.SetInt("LimoHat", 0);
		PlayerPrefs.SetInt("LimoSign", 0);
		PlayerPrefs.SetInt("LimoJacket", 0);
		// costumeDele is cleared along with the twelve piece flags that scoreLoader checks for
		// completion.
		PlayerPrefs.SetInt("costumeDele", 0);

		// Reloading scene 1 starts a run with the cleared values.
		SceneManager.LoadScene(1);
	}
}
