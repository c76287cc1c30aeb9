/*
 * Moves this object toward a target while moving is set, taking a new target and look-at point
 * from each "NextPoint" trigger it enters. At a "FinalNextPoint" trigger it stops, shows
 * ClassSelectionCutScene's instruction and clears the hero's run animation.
 */
using UnityEngine;

public class MoveNext : MonoBehaviour {
    public GameObject ClassSelectionObject;
    public bool moving;
    public Transform Target;
    public Transform LookAtObject;
    public float Speed = 10.0f;
    void Start () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        // A NextActivate point without a Target leaves the current target unchanged.
        if(other.gameObject.tag== "NextPoint" && other.gameObject.GetComponent<NextActivate>().Target)
        {
            Target = other.gameObject.GetComponent<NextActivate>().Target;
            LookAtObject = other.gameObject.GetComponent<NextActivate>().LookAtObject;
        }
        if(other.gameObject.tag == "FinalNextPoint")
       {
            ClassSelectionObject.GetComponent<ClassSelectionCutScene>().ClassInstruction.gameObject.SetActive(true);
            moving = false;
            ClassSelectionObject.GetComponent<ClassSelectionCutScene>().HeroAnim.GetComponent<Animator>().SetBool("run", false);
        }
    }
    // Update is called once per frame
    void Update () {
	    if(moving && Target)
        {
            // MoveTowards never overshoots the target. At Speed 10 and 60 frames per second, each
            // step is about 0.17 units.
            float step = Speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, Target.position, step);
            if (LookAtObject)
            {
                transform.LookAt(LookAtObject);
            }
        }
	}
}
