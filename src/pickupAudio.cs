/*
 * An empty component; its attribute makes Unity add an AudioSource to its object.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class pickupAudio : MonoBehaviour {

	
}
