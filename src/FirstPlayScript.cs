/*
 * Hooks up a UI button so that a click plays the button's sound and loads the instruction scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FirstPlayScript : MonoBehaviour
{
void Start()
{
        Button btn = GetComponent<Button>();

    btn.onClick.AddListener(Click);
}


void Click()
{
GetComponent<AudioSource>().Play();
SceneManager.LoadScene("instruction_scene");
}
}
