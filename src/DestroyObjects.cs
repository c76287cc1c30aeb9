/*
 * When this object's CharacterController hits a Dragable object, it pushes that object along this
 * object's forward direction and turns on its child named Particle, if there is one. It also
 * retags the object Nothing for four seconds, so further hits in that window are ignored.
 */
using System.Collections;
using UnityEngine;

public class DestroyObjects : MonoBehaviour
{

    void OnControllerColliderHit(ControllerColliderHit other)
    {
        if (other.gameObject.tag == "Dragable")
        {
            other.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward*1000);
            Transform particle = other.gameObject.transform.Find("Particle");
            GameObject thrust = particle ? particle.gameObject : null;
            other.gameObject.tag = "Nothing";
            StartCoroutine(delay(other.gameObject));

            if (thrust)
            {
                thrust.SetActive(true);
            }
        }
    }

    IEnumerator delay(GameObject other)
    {
        yield return new WaitForSeconds(4f);
        other.gameObject.tag = "Dragable";
    }
}
