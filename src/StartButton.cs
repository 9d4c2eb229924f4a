using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartButton : MonoBehaviour
{
void Start()
{
   Button btn = GetComponent<Button>();

    btn.onClick.AddListener(OnStartClick);
}

void OnStartClick()
{
GetComponent<AudioSource>().Play();
// Scene 1 is loaded by build index, so the build order decides which scene opens.
SceneManager.LoadScene(1);
}
}
