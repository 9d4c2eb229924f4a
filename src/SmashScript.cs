/*
 * Handles a smashable roadside object. A player collision tips it 45 degrees, pushes it forward
 * and may schedule a costume pickup; it then plays its smash sound and, once per use, hands a
 * random line to the player's voice. spawnPickup takes a random pickup from the road spawner's
 * pool and moves it to this object's x and z, keeping the pickup's own height. It then sets the
 * pickup moving so that CostumeScript can return it to the pool later.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmashScript : MonoBehaviour
{
private new Rigidbody rigidbody;
public List<Transform> pickupPrefab = new List<Transform>();
public bool canSpawn = true;
private Vector3 startPosition;
private bool hasBeenHit;
private AudioSource auSource;
private bool canTalk = true;
public List<AudioClip> smashAudio = new List<AudioClip>();
private bool canMakeSound;
private roadSpawnerScript roadSpawner;
private AudioSource replikSource;
private bilScript bilScript;
public float replikVolume = 1.0f;


void Awake()
{
rigidbody = GetComponent<Rigidbody>();
startPosition = transform.position;
auSource = GetComponent<AudioSource>();
replikSource = gameObject.AddComponent<AudioSource>();
replikSource.volume = replikVolume;
roadSpawner = GameObject.FindGameObjectWithTag("RoadSpawner").GetComponent<roadSpawnerScript>();
bilScript= GameObject.FindGameObjectWithTag("Player").GetComponent<bilScript>();
}

void OnCollisionEnter(Collision other)
{
if (other.gameObject.tag == "Player")
    {
    transform.Rotate(new Vector3(45f, 0f, 0f));
    rigidbody.AddForce(new Vector3(0f, 0f, 5f));
    
    // Drops a piece only on the first hit of each use, half the time, since Random.Range(0,4) is
    // above 1 for 2 or 3.
    if(!hasBeenHit && canSpawn && Random.Range(0,4)>1)
        {
        Invoke("spawnPickup", Random.Range(0.5f,1f));
        }
    hasBeenHit=true;
    canMakeSound = true;

    }

// canMakeSound stays true after the first player hit, so later collisions with anything replay the
// sound, provided it isn't already playing.
if (canMakeSound)
    {
    
    playAudio();
        if(canTalk)
        {
        // Only the first collision that reaches this point offers a line; bilScript drops it if
        // the player is already talking.
        bilScript.InvokeOtherReplik(smashAudio[Random.Range(0, smashAudio.Count)]);
    
        canTalk=false;   
        }

        
    }
    
}

/// <summary>
/// Resets the hit and sound flags when the object is disabled, so a pooled obstacle behaves like new
/// when it is used again.
/// </summary>
void OnDisable()
 {
hasBeenHit=false;
canMakeSound=false;
canTalk = true;   
 }

void spawnPickup()
{
if(pickupPrefab.Count != 0)
{
int count = roadSpawner.pickupPool.Count;
if (count>0)
{
// The drop is skipped when the pool is empty.
int randomIndex = Random.Range(0, count);
GameObject currentPickup = roadSpawner.pickupPool[randomIndex];
Vector3 tempPos = new Vector3();
tempPos.y = currentPickup.transform.position.y;
tempPos.x = transform.position.x;
tempPos.z = transform.position.z;
currentPickup.transform.position = tempPos;
currentPickup.GetComponent<CostumeScript>().isMoving = true;
roadSpawner.pickupPool.RemoveAt(randomIndex);
}

}
}

void playAudio()
{
if(!auSource.isPlaying)
        {
        // The pitch varies randomly between 0.9 and 1.1, so repeated smashes sound different.
        auSource.pitch = 1 + Random.Range(-0.1f, 0.1f);
        auSource.Play();
        }
}


/// <summary>
/// Plays a random smash line on this object's own voice source.
/// </summary>
void PlayReplik()
{
replikSource.PlayOneShot(smashAudio[Random.Range(0, smashAudio.Count)]);
}

}
