/*
 * Lives one second and calls StatusC.Death on any Enemy-tagged collider that enters its trigger.
 */
using UnityEngine;

public class DestroyScript : MonoBehaviour
{

    void Start()
    {
        Destroy(gameObject, 1f);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            other.gameObject.GetComponent<StatusC>().Death();
        }
    }
}
