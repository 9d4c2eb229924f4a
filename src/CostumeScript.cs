/*
 * Drives one costume pickup. While it is moving, it watches for falling 19 units behind the Mover
 * and then returns itself to the road spawner's pickup pool. When the player hits it, it plays its
 * sound and destroys itself after two seconds. The first hit on a piece whose PlayerPrefs flag is
 * still 0 sets the flag and raises the player's piece count, and the level finishes at 12.
 */
using UnityEngine;
using System.Collections.Generic;

public class CostumeScript : MonoBehaviour
{
public bool isMoving = true; 
public roadSpawnerScript spawnScript;
public string itemName="GangsterHat";
private Transform moverTransform;
public List<AudioClip> costumeAudio = new List<AudioClip>();
private bilScript bilScript;
private AudioSource auSource;


void Awake()
{
moverTransform = GameObject.FindGameObjectWithTag("Mover").transform;
spawnScript = GameObject.FindGameObjectWithTag("RoadSpawner").GetComponent<roadSpawnerScript>();
auSource=GetComponent<AudioSource>();
}


void Start()
{
bilScript = GameObject.FindGameObjectWithTag("Player").GetComponent<bilScript>();
}

void Update()
{
if(isMoving){

// The object is added to the pool only once per trip, because isMoving turns false here;
// SmashScript sets isMoving true again when it reuses the pickup.
if(transform.position.z < moverTransform.position.z - 19f)
{
isMoving=false;
spawnScript.pickupPool.Add(gameObject);
}
}

}

public void HitByPlayer()
{
isMoving = false;
auSource.Play();
Destroy(gameObject, 2f);
// Moves the pickup 20 units back along its own z axis while its sound plays out.
transform.Translate(0f, 0f, -20f);

if ( PlayerPrefs.GetInt(itemName) == 0)
    {
        //Piece Gotten

       PlayerPrefs.SetInt(itemName, 1);
       bilScript.costumeDele=bilScript.costumeDele+1;
       print(bilScript.costumeDele);
       if (bilScript.costumeDele>=12)
       {
       bilScript.FinishLevel();
       }

    }
}

}
