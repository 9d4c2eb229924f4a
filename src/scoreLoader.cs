/*
 * Builds the end screen. It checks whether all twelve costume pieces are collected and plays
 * either the win sequence or the music. It shows the saved score as minutes and seconds and
 * rewrites the five high score slots. Only a completed run changes the list: the new time goes
 * into the first slot that is empty or not lower than it, and the later entries shift down one
 * place.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class scoreLoader : MonoBehaviour {
	private Text timerText;
	private Text highscoreText;
	private int currentSeconds;
	private List<int> highScores = new List<int>();
	private string currentTimeString = string.Empty;
	private bool isCompleted;
	public GameObject continueButton;
	public GameObject restartButton;
	public GameObject canvasGO;
	private AudioSource musicSource;
	private AudioSource replikSource;
	public List<AudioClip> winAudio = new List<AudioClip>();
	public AudioClip winClip;
	private GameObject winText;

	void Start () {
		// The object is found while still active, because FindGameObjectWithTag does not return
		// inactive objects.
		winText = GameObject.FindGameObjectWithTag("WinText");
		//check if completed
		if(PlayerPrefs.GetInt("GangsterHat") == 1  && PlayerPrefs.GetInt("GangsterGun") == 1 && PlayerPrefs.GetInt("GangsterSuit") == 1
			&& PlayerPrefs.GetInt("RobinHat") == 1  && PlayerPrefs.GetInt("RobinTorso") == 1 && PlayerPrefs.GetInt("RobinBow") == 1
			&&	PlayerPrefs.GetInt("PrincessHat") == 1  && PlayerPrefs.GetInt("PrincessDress") == 1 && PlayerPrefs.GetInt("PrincessSword") == 1
			&& PlayerPrefs.GetInt("LimoHat") == 1  && PlayerPrefs.GetInt("LimoSign") == 1 && PlayerPrefs.GetInt("LimoJacket") == 1) 
		{
			isCompleted = true;
		}

		musicSource = canvasGO.GetComponent<AudioSource>();
		replikSource = this.GetComponent<AudioSource>();
		if(isCompleted == true) {
			//play win
			winText.SetActive(true);
			continueButton.SetActive(false);
			musicSource.PlayOneShot(winClip);
			// The music restarts when the win clip ends, and the voice line starts one second
			// before that.
			musicSource.PlayDelayed(winClip.length);
			// winAudio must hold at least one clip on a completed run.
			replikSource.clip = winAudio[Random.Range(0, winAudio.Count)];
			replikSource.PlayDelayed(winClip.length - 1f);
		} else {
			musicSource.Play();
			winText.SetActive(false);
		}

		// The scene needs objects tagged TimerText and highScoreText, each with a Text component.
		timerText = GameObject.FindGameObjectWithTag("TimerText").GetComponent<Text>();
		currentSeconds = PlayerPrefs.GetInt("score");
		// Example: a score of 125 shows as 02:05.
		currentTimeString = (currentSeconds / 60).ToString("D2") + ":" + (currentSeconds % 60).ToString("D2");
		timerText.text = currentTimeString;

		highscoreText = GameObject.FindGameObjectWithTag("highScoreText").GetComponent<Text>();
		string toDisplay = string.Empty;
		// A missing key reads as 0, which the loop treats as an empty slot.
		highScores.Insert(0, PlayerPrefs.GetInt("high0"));
		highScores.Insert(1, PlayerPrefs.GetInt("high1"));
		highScores.Insert(2, PlayerPrefs.GetInt("high2"));
		highScores.Insert(3, PlayerPrefs.GetInt("high3"));
		highScores.Insert(4, PlayerPrefs.GetInt("high4"));
		toDisplay = "HIGHSCORES \r\n";
		int offset = 0;
		bool pastCurrent = false;
		for(int i=0; i< highScores.Count; i++) {
			// Because a 0 slot counts as free, a time larger than every saved one still takes the
			// first empty slot.
			if(currentSeconds <= highScores[i] || highScores[i] == 0) { //instert
				if(!pastCurrent && isCompleted == true) {
					toDisplay = toDisplay + (i + 1) + ". " + currentTimeString + "! \r\n";
					// An offset of -1 makes each later row show and store the entry one slot
					// above. Example: saved 60, 90, 0, 0, 0 with a new 80 become 60, 80, 90, 0, 0,
					// and the old fifth entry is dropped.
					offset = -1;
					pastCurrent = true;
					PlayerPrefs.SetInt("high" + i, currentSeconds);
					continueButton.SetActive(false);
					continue;
				}
			}
			if((i + offset) <= highScores.Count - 1) { //cause not a new highscore
				string timeString = (highScores[i + offset] / 60).ToString("D2") + ":" + (highScores[i + offset] % 60).ToString("D2");
				toDisplay = toDisplay + (i+1) + ". " + timeString + "\r\n";
				// Without an insertion, offset stays 0 and each slot is written back with its own
				// value.
				PlayerPrefs.SetInt("high" + i, highScores[i + offset]);
			}

		}
		highscoreText.text = toDisplay;
	}
}
