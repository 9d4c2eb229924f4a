/*
 * Sets every costume-piece flag, the collected-piece counter and the carried score in PlayerPrefs
 * to zero when its object starts, so play begins with nothing collected and no time carried over.
 */
using UnityEngine;

public class ClearCostume : MonoBehaviour
{
void Start()
{   
PlayerPrefs.SetInt("GangsterHat",0);
PlayerPrefs.SetInt("GangsterGun",0);
PlayerPrefs.SetInt("GangsterSuit",0);

PlayerPrefs.SetInt("RobinHat",0);
PlayerPrefs.SetInt("RobinTorso",0);
PlayerPrefs.SetInt("RobinBow",0);

PlayerPrefs.SetInt("PrincessHat",0);
PlayerPrefs.SetInt("PrincessDress",0);
PlayerPrefs.SetInt("PrincessSword",0);

PlayerPrefs.SetInt("LimoHat",0);
PlayerPrefs.SetInt("LimoSign",0);
PlayerPrefs.SetInt("LimoJacket",0);
PlayerPrefs.SetInt("costumeDele", 0);
  PlayerPrefs.SetInt("score", 0);
}


void Update()
{
    
}
}
