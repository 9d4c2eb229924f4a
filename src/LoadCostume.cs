/*
 * After a 0.02 second delay, replaces this placeholder with the costume prefab when the piece's
 * PlayerPrefs flag is 1, and then hides the placeholder.
 */
using UnityEngine;


public class LoadCostume : MonoBehaviour
{
    public GameObject costume;
    public string itemName="GangsterHat";

    void Start()
    {
        Invoke("load", 0.02f);
    }
void load()
{

if( PlayerPrefs.GetInt(itemName) == 1 && costume!=null)
        {
        Instantiate(costume, transform.position, transform.rotation);
        gameObject.SetActive(false);
        }
}

}
