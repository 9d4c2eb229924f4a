/*
 * Awards `point` to a text-based score counter and plays a sound the first time a Player-tagged
 * collider enters this trigger; Start caches the tagged object's AudioSource and TextMesh for that
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;
public class pointScript : MonoBehaviour {
    GameObject pointText;
    AudioSource audioSource;
    TextMesh tM;
	public int point=1;
	bool gotPoints=true;
	// Use this for initialization
	void Start () {
        pointText = GameObject.FindGameObjectWithTag("pointText");
        audioSource = pointText.GetComponent<AudioSource>();
        tM = pointText.GetComponent<TextMesh>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == ("Player")&&gotPoints) {
            // Cleared first so later entries award nothing.
            gotPoints = false;
            audioSource.Play();
            // The score lives only as text, so "4" with point 1 becomes "5".
            int x=int.Parse(tM.text);
            x+=point;
            tM.text=x.ToString();
            
        }
    }
}
