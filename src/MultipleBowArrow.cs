/*
 * Fires a volley: FireArrow starts a coroutine that, after 0.05 seconds, spawns one skillPrefab
 * copy at each attack point's position and rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MultipleBowArrow : MonoBehaviour
{
    public GameObject[] AttackPoint;
    public Transform skillPrefab;

    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    
    public void FireArrow()
    {

        StartCoroutine(Fire());
    


    }

    IEnumerator Fire()
    {
        yield return new WaitForSeconds(.05f);
        // An empty AttackPoint array spawns nothing.
        for (int i = 0; i < AttackPoint.Length; i++)
        {
            Instantiate(skillPrefab, AttackPoint[i].transform.position, AttackPoint[i].transform.rotation);

        }
    }
}
