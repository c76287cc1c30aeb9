/*
 * Spawns the fire prefab 3 units above a target, parented to it. This happens on the first call
 * only, because allowFire stays false afterwards.
 */
using UnityEngine;

public class CatchFireC : MonoBehaviour
{

    public GameObject fire;
    private bool allowFire = true;

    public void catchFire(GameObject target)
    {
        if (allowFire)
        {
            GameObject fireInstance = Instantiate(fire, target.transform.position + new Vector3(0, 3f, 0), fire.transform.rotation);
            fireInstance.transform.parent = target.transform;
            allowFire = false;
        }
    }

}
