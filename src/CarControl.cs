/*
 * Handles the car's trigger contacts. Reaching an object named SuccessDestination hides that
 * object, reports the car to PlayerTriggerEvents on the manager object and freezes the car at
 * once. Entering a Parking-tagged trigger reports the car's name to QuestManager and freezes the
 * car 0.3 seconds later. The manager object is read in Start from a Manager component on this
 * object.
 */
using UnityEngine;

public class CarControl : MonoBehaviour
{

    private GameObject gameManager;

    void Start()
    {

        if (this.GetComponent<Manager>())
        {
            gameManager = this.GetComponent<Manager>().gameManager;

        }
    }

    void Update()
    {

    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Dummy")
        {
        }
        else if (other.gameObject.tag == "Enemy")
        {
        }



    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "SuccessDestination")
        {

            other.gameObject.SetActive(false);
            gameManager.GetComponent<PlayerTriggerEvents>().carOnReachDestination(gameObject);
            this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

        }
        if (other.gameObject.tag == "Parking")
        {
            // The freeze is called by name after the delay, so the car keeps moving for 0.3
            // seconds.
            Invoke("stopCar", 0.3f);
            gameManager.GetComponent<QuestManager>().reached(gameObject.name);
        }
    }

    private void stopCar()
    {
        this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
    }
}
