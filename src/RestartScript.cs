/*
 * When Return is pressed, reloads the instruction scene and adds 10 to the saved score, which
 * bilScript reads back as its starting time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartScript : MonoBehaviour
{
void Start()
{}


void Update()
{
    if(Input.GetKeyDown(KeyCode.Return))
    {
    SceneManager.LoadScene("instruction_scene");
    int score = PlayerPrefs.GetInt("score");
          PlayerPrefs.SetInt("score", score+10);

    }
}
}
