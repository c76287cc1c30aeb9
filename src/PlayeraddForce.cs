/*
 * Knocks away PickUp objects the player touches while its SmashEffect reports smash, turning them
 * into physics bodies and removing them ten seconds later.
 */
using UnityEngine;

public class PlayeraddForce : MonoBehaviour
{
    public float Speed;

    private Rigidbody rb;
    
    public bool Swimming;


    void Start()
    {
        // Overwrites any inspector values at start.
        Speed = 10f;
        Swimming = false;
        
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("PickUp") && GetComponent<SmashEffect>().smash==true)
        {
            print("Pick Up");
            other.gameObject.GetComponent<Rigidbody>().useGravity=true;
            other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            // An impulse of 20 along the player's forward; a 2 kg object gets a velocity change of
            // 20 / 2 = 10 units per second.
            other.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 20, ForceMode.Impulse);


            Destroy(other.gameObject, 10f);

        }


    }




    // Update is called once per frame
    void Update()
    {
       
        
        

    }
}
