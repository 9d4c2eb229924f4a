/*
 * Animates a limo character by swapping local positions among itself and two spawned copies, a
 * second frame and a wave frame, on a 1.5 second coroutine. While its parent is less than 15 units
 * behind the Mover, a single Space press starts a wave and takes 5 seconds off the player's
 * cumulative time. Half a second later it asks the player to greet the limo. Leaving that zone
 * rearms the press.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LimoGuy : MonoBehaviour
{

public GameObject frame2Prefab;
public GameObject wavePrefab;
private GameObject frame2Ref;
private GameObject waveRef;
private GameObject currentFrame;
public bool canWave = true;
private int aniIterator;
private Vector3 tempPosition;
private Vector3 currentPosition;

public bool isWaving;
private bool isSecondFrame;
private bool hasGivenPoint;

private Transform moverTransform;
public List<AudioClip> limoAudio = new List<AudioClip>();
private bilScript bilScript;
private AudioSource replikSource;
public float replikVolume = 1.0f;

void Awake()
{
    if (frame2Prefab != null)
        {
        // The copies start 25 and 30 units behind this object and share its parent, so they travel
        // with it until AniDriver swaps them into place.
        frame2Ref = Instantiate(frame2Prefab, transform.position + new Vector3(0f, 0f, -25f), transform.rotation,      transform.parent);
        }

    if (wavePrefab != null)
        {
        waveRef = Instantiate(wavePrefab, transform.position + new Vector3(0f, 0f, -30f), transform.rotation,      transform.parent);
        }



}

void Start()
{
moverTransform =GameObject.FindGameObjectWithTag("Mover").transform;
currentPosition = transform.localPosition;
StartCoroutine("AniDriver");
bilScript = GameObject.FindGameObjectWithTag("Player").GetComponent<bilScript>();

replikSource = gameObject.AddComponent<AudioSource>();
replikSource.volume = replikVolume;
}

void Update()
{

if((transform.parent.position.z)>(moverTransform.position.z-15f))
    {
    if (Input.GetKeyDown(KeyCode.Space))
        {
        if(!hasGivenPoint)
            {
            isWaving=true;
            canWave=true;
            hasGivenPoint=true;
            // Lowering cumulativeTime lowers the player's displayed timer and the score it later
            // saves; for example, 40 seconds becomes 35.
            bilScript.cumulativeTime= bilScript.cumulativeTime - 5;
           
            Invoke("PlayReplik", 0.5f);
            }
                
        
        }


    }
else
    {
    hasGivenPoint=false;

    }

}

private IEnumerator AniDriver()
{
WaitForSeconds wait = new WaitForSeconds(1.5f);

while(true)
    {
        // When idle, it swaps places with the second frame on each tick, and isSecondFrame tracks
        // whether that frame now holds the spot this object started from.
        if(!isWaving){
        tempPosition = frame2Ref.transform.localPosition;
        frame2Ref.transform.localPosition = transform.localPosition;
        transform.localPosition = tempPosition;
            if(isSecondFrame)
            {
            isSecondFrame = false;
            }
            else
            {
            isSecondFrame = true;
            }
        }
        else if(canWave)
        {
        tempPosition = waveRef.transform.localPosition;
            if(!isSecondFrame)
            {
            waveRef.transform.localPosition = transform.localPosition;
            }
            else
            {
            waveRef.transform.localPosition = frame2Ref.transform.localPosition;
            }
        transform.localPosition = tempPosition;
        frame2Ref.transform.localPosition = tempPosition;
        canWave = false;
        }
        else
        {
       
        tempPosition = transform.localPosition;
        isWaving=false;
        transform.localPosition = waveRef.transform.localPosition;
        waveRef.transform.localPosition = tempPosition;
        isSecondFrame=false;
        }
    yield return wait;
    }

}

void PlayReplik()
{
bilScript.GreetLimo();
}

}
