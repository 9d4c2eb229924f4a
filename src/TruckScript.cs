/*
 * Reacts to the Space key. On each press, if this vehicle is ahead of a point 15 units behind the
 * Mover along z, its own AudioSource plays. A police vehicle also hands a random clip from
 * policeAudio to the Player's bilScript.
 */
using UnityEngine;
using System.Collections.Generic;

public class TruckScript : MonoBehaviour {
	private Transform moverTransform;
	private AudioSource auSource;
	private bilScript bilScript;
	public bool isPolice;
	public List<AudioClip> policeAudio = new List<AudioClip>();
	// Use this for initialization
	void Start () {
		// Start looks up the Player and the Mover by tag, so both must exist in the scene at that
		// point.
		this.bilScript = GameObject.FindGameObjectWithTag("Player").GetComponent<bilScript>();
		moverTransform = GameObject.FindGameObjectWithTag("Mover").transform;
		auSource = this.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space)) {
			if(this.transform.position.z > moverTransform.position.z - 15) {
				playAudio();
				if(isPolice == true) {
					// This guard keeps Random.Range(0, 0) from indexing an empty list.
					if(this.policeAudio.Count > 0) {
						this.bilScript.InvokeOtherReplik(policeAudio[Random.Range(0, policeAudio.Count)]);
					}
				}
			}
		}
	}

	void playAudio () {
		// A press while the clip is still playing is ignored rather than restarting it.
		if(!auSource.isPlaying) {
			auSource.Play();
		}
	}
}
