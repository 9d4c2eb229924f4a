/*
 * Controls a 2D flying character. A click while alive and at or below y = 5.5 plays a sound,
 * pushes it upward and shows the flap sprite for 0.2 seconds, and its tilt follows its vertical
 * speed. Its first touch of the ground marks it dead, plays the death sound, saves the on-screen
 * score as curScore and loads scene 0 two seconds later. While dead it moves left at scrollSpeed
 * until it drops below y = -4.8, where it is pinned, stopped and levelled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class hero : MonoBehaviour
{
public bool isDead = false;
public bool isGrounded = false;
public float upSpeed = 1.0f;
private Rigidbody2D rigidbody;
public AudioClip deathSound;
private GameObject pointText;
private float aniStay;
[HideInInspector] public List <Sprite> heroSprites = new List <Sprite>();
private SpriteRenderer SpriteRend;
private AudioSource aSource;
[HideInInspector] public float scrollSpeed = 4f;

void Start()
{
rigidbody = GetComponent<Rigidbody2D>();
pointText = GameObject.FindGameObjectWithTag("pointText");
SpriteRend = gameObject.GetComponent<SpriteRenderer>();
aSource = gameObject.GetComponent<AudioSource>();

}

void Update()
{

Vector3 tempPosition = transform.position;

if(Input.GetMouseButtonDown(0) && tempPosition.y<5.5f && !isDead)
    {
    aSource.Play();
    rigidbody.AddForce(Vector3.up * upSpeed);
    SpriteRend.sprite = heroSprites[0];
    aniStay = 0.2f;
    }

//stop wolt
if (tempPosition.y>5.5f)
    {
    tempPosition.y = 5.5f;
    transform.position = tempPosition;
    }

aniStay = aniStay - Time.deltaTime;
if (aniStay<=0)
    {
    SpriteRend.sprite = heroSprites[1];
    }

float vel = rigidbody.velocity.y;
// The tilt is 5 degrees per unit of vertical speed; for example, a speed of -2 gives -10 degrees.
SpriteRend.transform.eulerAngles = new Vector3(0f,0f,vel*5f);

if (isDead)
    {
    //her står wolten stille
    if(tempPosition.y < -4.8f)
        {
        tempPosition.y = -4.8f;
        transform.position = tempPosition;
        rigidbody.velocity = new Vector3(0f, 0f, 0f);
        SpriteRend.transform.eulerAngles = new Vector3(0f,0f,0f);
        }

    else
        {
        // wolten skal flyttast til venstre og gå i bakken
        transform.Translate(new Vector3(-scrollSpeed * Time.deltaTime, 0f, 0f));
        }

    }

}

void OnTriggerEnter2D(Collider2D other)
{
if (other.gameObject.tag == "ground")
    {
    if(!isDead){
    
    isDead = true;
    isGrounded = true;
    aSource.PlayOneShot(deathSound);
    TextMesh pScore = pointText.GetComponent<TextMesh>();
    // int.Parse requires the TextMesh to hold only a whole number.
    PlayerPrefs.SetInt("curScore", int.Parse(pScore.text));
    Invoke("switchLevel", 2);
    }
    
    if(!isGrounded)
        {
        isGrounded = true; 
        aSource.PlayOneShot(deathSound);
        }

    }

}

void switchLevel()
{
SceneManager.LoadScene(0);
}
}
