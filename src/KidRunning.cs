/*
 * Moves a kid along a chain of trigger waypoints. Each "NextPoint" trigger hands over a new Target
 * and LookAtObject, Update walks toward Target while moving is set, and a "FinalNextPoint" trigger
 * adds the kid to the Hero's Running.Positions list and stops it.
 */
using UnityEngine;

public class KidRunning : MonoBehaviour
{
    /// <summary>
    /// for kid movement!!
    /// </summary>

    public bool moving;
    public float Speed = 10;

    public Transform Target;
    public Transform LookAtObject;
    public Animator Anim;

    public GameObject Hero;

    // Use this for initialization
    void Start()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "NextPoint")
        {
            // Switches course only when the waypoint's NextActivate has a Target, so a waypoint
            // without one leaves the current course unchanged.
            if (other.gameObject.GetComponent<NextActivate>().Target)
            {
                Target = other.gameObject.GetComponent<NextActivate>().Target;
                LookAtObject = other.gameObject.GetComponent<NextActivate>().LookAtObject;
            }
        }

        if (other.gameObject.tag == "FinalNextPoint")
        {
            Hero.GetComponent<Running>().Positions.Add(gameObject);
            moving = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (moving && Target)
        {
            Anim.SetBool("FastRun", true);
            // The step is scaled by frame time: at Speed 10 and a 0.02 s frame the kid moves 0.2
            // units, and MoveTowards never passes the target.
            float step = Speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, Target.position, step);
            if (LookAtObject)
            {
                transform.LookAt(LookAtObject);
            }
        }
        else
        {
            Anim.SetBool("FastRun", false);
        }
    }
}
