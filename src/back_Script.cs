using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class back_Script : MonoBehaviour
{
void Start()
{
   Button btn = GetComponent<Button>();

    btn.onClick.AddListener(Click);
}

void Click()
{
GetComponent<AudioSource>().Play();
// Goes back to the scene name saved under lastScene.
SceneManager.LoadScene(PlayerPrefs.GetString("lastScene"));
}
}
