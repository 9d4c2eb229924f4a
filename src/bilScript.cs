/*
 * Controls the player's car in the driving level and owns its running timer and voice lines.
 * Update moves the car within limits set relative to the Mover, tilts it, raises it onto the
 * sidewalk past x = ±3.5 and shows elapsed time plus cumulativeTime as mm:ss. Pickups, smashable
 * objects and limos call in to trigger lines. isTalking and the IsNotTalking callback keep one
 * line at a time on replikSource, and a limo greeting that arrives mid-line is queued. FinishLevel
 * saves the piece count and the timer as score, then loads scene 2.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class bilScript : MonoBehaviour
{
private int totalPoints;
private new Rigidbody rigidbody;
public AudioClip crashSound;
public List<AudioClip> pickupAudio = new List<AudioClip>();
private AudioClip currentAudioClip;
/// <summary>
/// Extra roll from the sidewalk bump, which Update decays toward zero at 20 degrees per second.
/// </summary>
public float targetZAngle;
public bool isOnSidewalk;
public float sidewalkHight = 0.2f;
private Transform moverTransform;
private float bumpAngleRight = 20f;
private float bumpAngleLeft = -20f;
private float startTimeSeconds;
private int currentSeconds;
private int lastSeconds;
private Text timerText;
/// <summary>
/// Count of pieces collected, loaded from and saved to PlayerPrefs; CostumeScript ends the level
/// once it reaches 12.
/// </summary>
public int costumeDele;
/// <summary>
/// Seconds carried in from the saved score, which are added to the time since level load to form
/// the timer.
/// </summary>
public int cumulativeTime;
private AudioSource auSource;
private AudioSource replikSource;
public float replikVolume = 1.0f;
/// <summary>
/// True from the moment a line is scheduled until IsNotTalking runs after it ends; blocks new lines
/// meanwhile.
/// </summary>
private bool isTalking;
private CostumeScript costumeRef;
public List<AudioClip> limoAudio = new List<AudioClip>();
/// <summary>
/// Set when a limo greeting arrives mid-line, so that IsNotTalking plays it next.
/// </summary>
private bool shouldGreetLimo;


void Start()
{
rigidbody = GetComponent<Rigidbody>();
moverTransform = GameObject.FindGameObjectWithTag("Mover").transform;
timerText = GameObject.FindGameObjectWithTag("TimerText").GetComponent<Text>();
startTimeSeconds= Time.time;
currentSeconds = Mathf.FloorToInt(Time.time);
costumeDele=PlayerPrefs.GetInt("costumeDele");
cumulativeTime = PlayerPrefs.GetInt("score");
auSource=GetComponent<AudioSource>();
replikSource = gameObject.AddComponent<AudioSource>();
replikSource.volume = replikVolume;
}

void Update()
{

if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
    {
    // Forward movement stops 5 units behind the Mover, and backward movement stops 13.5 units
    // behind it.
    if (transform.position.z < moverTransform.position.z - 5f) //stop personen
        {
        transform.Translate(Vector3.forward * 3f * Time.deltaTime);
        }
    }

if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
    {
    if (transform.position.x > -4.1f) //stop bilen
        {
        transform.Translate(Vector3.left * 3f * Time.deltaTime);

        if(!isOnSidewalk)
            {
            // The sidewalk begins past x = ±3.5 and movement stops at ±4.1; coming back inside ±3.5
            // clears the flag with a 0.7 tilt.
            if (transform.position.x<-3.5f)
                {
                targetZAngle = bumpAngleLeft;
                isOnSidewalk=true;

                }
             }
        else
            {
            if(isOnSidewalk)
                {
                if(transform.position.x <3.5f && transform.position.x >-3.5f)
                    {
                    targetZAngle = bumpAngleRight*0.7f;
                    isOnSidewalk=false; 
                    }

                }
        }
        // ReFactorAngle subtracts 180 and wraps the result. For example, 175 + -20 = 155 gives
        // 335, which is a -25 degree roll, and with no bump 175 gives 355, which is -5 degrees.
        float zAngle = ReFactorAngle(175f+targetZAngle);

        transform.eulerAngles = new Vector3(0f, 0f, zAngle);
        }
    }
    
if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)) 
    {
    if (transform.position.z > moverTransform.position.z - 13.5f)
        {
        transform.Translate(Vector3.back * 3f * Time.deltaTime);
        }
    }

if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
    {
    
    if(transform.position.x < 4.1f)  
        {
        transform.Translate(Vector3.right * 3f * Time.deltaTime);

        if(!isOnSidewalk)
            {
            if (transform.position.x>3.5f)
                {
                targetZAngle = bumpAngleRight;
                isOnSidewalk=true;
                }
            }
        else
            {
            if(isOnSidewalk)
                {
                if(transform.position.x >-3.5f && transform.position.x <3.5f)
                    {
                    targetZAngle = bumpAngleLeft*0.7f;
                    isOnSidewalk=false; 
                    }

                }

            }
        float zAngle = ReFactorAngle(185f+targetZAngle);
        transform.eulerAngles = new Vector3(0f, 0f, zAngle);
        
        }
    }



// Every frame the roll eases 0.4 degrees back toward 0 from either side, and within 2 degrees of 0
// it snaps to 0.
float angle = transform.eulerAngles.z;
    if (angle<180 && angle>2)
        {
        float tz = transform.eulerAngles.z - 0.4f;
        transform.eulerAngles = new Vector3(0f, 0f, tz);
        }

    else if(angle>180 && angle<358)
        {
        float tz = transform.eulerAngles.z + 0.4f;
        transform.eulerAngles = new Vector3(0f, 0f, tz);
        }
    
    else
        {

        transform.eulerAngles = new Vector3(0f, 0f, 0f);
        }



// The bump snaps to 0 once it is within 1 degree, so the decay doesn't overshoot back and forth.
if (targetZAngle > 1)
    {
    targetZAngle = targetZAngle - (20 * Time.deltaTime);    //sidewalk bump 20
    }
else if (targetZAngle < -1)
    {
    targetZAngle = targetZAngle + (20 * Time.deltaTime);
    }
else
    {
    targetZAngle = 0f;
    }

Vector3 pos = transform.position;
// While on the sidewalk the car is raised by sidewalkHight; otherwise it is held at y = -2.
if(isOnSidewalk)
    {
    pos.y = -2f + sidewalkHight;//høyde over 'bakken
    transform.position = pos;

    }
else
    {
    pos.y = -2f;
    transform.position = pos;
    
    }


// For example, 65 saved seconds plus 10.7 seconds since load gives 75, shown as 01:15; the text is
// rebuilt only when the whole second changes.
currentSeconds = cumulativeTime + Mathf.FloorToInt(Time.timeSinceLevelLoad);

if (currentSeconds != lastSeconds)
{
    timerText.text = (currentSeconds / 60).ToString("D2") + ":" + (currentSeconds % 60).ToString("D2");
    lastSeconds = currentSeconds;
}


// Space plays the car's own sound unless it is already playing; LimoGuy reacts to the same key.
if(Input.GetKeyDown(KeyCode.Space))
{
playAudio();
}

}


/// <summary>
/// Converts an angle centred on 180 into a roll in the range 0 to 360, so 170 becomes 350 and 200
/// becomes 20.
/// </summary>
float ReFactorAngle(float angle)
{

float p = angle-180;
if(p<0)
    {
    p = 360+p;
    }

return p;

}

void OnTriggerEnter(Collider other)
{
if (other.gameObject.tag == "Pickup")
    {
    // The pickup is told about every hit, but a reaction line is scheduled only when the player
    // isn't already talking; costumeRef records which pickup's clips to choose from.
    CostumeScript cs = other.GetComponent<CostumeScript>();
    cs.HitByPlayer();
    if(!isTalking)
    {
    
    isTalking=true;
    costumeRef = cs;
    
    Invoke("PlayReplik", 0.5f);
    
    }

    
    }    

else if (other.gameObject.tag == "Crash")
    {
    AudioSource.PlayClipAtPoint(crashSound, other.transform.position); //CrashSound
    // The level ends 1.1 seconds before the crash clip would finish.
    Invoke("FinishLevel", (crashSound.length-1.1f));

    }


}

/// <summary>
/// CostumeScript also calls this at 12 pieces; the saved timer value is read back as cumulativeTime
/// when the level loads again.
/// </summary>
public void FinishLevel()
{


PlayerPrefs.SetInt("costumeDele", costumeDele);
PlayerPrefs.SetInt("score", currentSeconds);
SceneManager.LoadScene(2);


}

void playAudio()
{
if(!auSource.isPlaying)
        {
        auSource.Play();
        }
}


void PlayReplik()
{
// Half the time, if the pickup has its own clips, one of those plays; otherwise a general pickup
// line plays. Either way, IsNotTalking runs 0.1 seconds after the clip ends.
if(Random.Range(0,2)>=1 && costumeRef.costumeAudio.Count>0)
    {
    print("rangeOver1");
    print("costumeLyd");
    int x = Random.Range(0, costumeRef.costumeAudio.Count);
    replikSource.PlayOneShot(costumeRef.costumeAudio[x], 1.0f);
    Invoke("IsNotTalking", (costumeRef.costumeAudio[x].length + 0.1f));
    }
else
    {
    print("range 0");
    int x = Random.Range(0, pickupAudio.Count);
    replikSource.PlayOneShot(pickupAudio[x], 1.0f);
    Invoke("IsNotTalking", (pickupAudio[x].length + 0.1f));
    
    }
}

void IsNotTalking()
{
    
    // A greeting deferred by GreetLimo plays now and keeps isTalking set; otherwise the voice is
    // freed.
    if(shouldGreetLimo)
        {
        GreetLimo();
        }
    else
        {
        isTalking=false;
        }

}


/// <summary>
/// Called by SmashScript; a request that arrives while a line is playing is dropped, not queued.
/// </summary>
public void InvokeOtherReplik(AudioClip clip)
{

if(!isTalking)
    {
    isTalking=true;
    currentAudioClip = clip;
    Invoke("OtherReplik", 0.5f);
        
    }



}

/// <summary>
/// Uses clip and Play rather than PlayOneShot, so the new line replaces whatever clip the source
/// currently holds.
/// </summary>
void OtherReplik()
{
replikSource.clip = currentAudioClip;
replikSource.Play();
Invoke("IsNotTalking", (currentAudioClip.length + 0.1f));


}

/// <summary>
/// Handles three cases: with shouldGreetLimo already set, a greeting plays now; with nobody
/// talking, one plays now; otherwise the greeting is queued for when the current line ends.
/// </summary>
public void GreetLimo()
{

if (shouldGreetLimo)
    {
    shouldGreetLimo = false;
    isTalking = true;
    AudioClip hey = limoAudio[Random.Range(0, limoAudio.Count)];
    replikSource.PlayOneShot(hey);
    Invoke("IsNotTalking", (hey.length + .1f));
    
    }
else if(!isTalking)
    {
    isTalking=true;
    AudioClip hey = limoAudio[Random.Range(0, limoAudio.Count)];
    replikSource.PlayOneShot(hey);
    Invoke("IsNotTalking", (hey.length + .1f));
    
    }
else
    {
    shouldGreetLimo = true;
    }





}

}
