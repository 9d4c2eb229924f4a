using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StreetLightSpawner : MonoBehaviour
{
public Transform streetLight;

void Start()
{
StartCoroutine("MakeStreetLight");
}

private IEnumerator MakeStreetLight()
{
// Makes a new street light every 10 seconds; nothing here pools or removes them.
WaitForSeconds wait = new WaitForSeconds(10f);

while(true)
    {
    Instantiate
    (streetLight, 
    transform.position, 
    Quaternion.identity);

    yield return wait;
    }

}
}
