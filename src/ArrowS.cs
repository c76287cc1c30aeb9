using UnityEngine;

public class ArrowS : MonoBehaviour
{
    public Transform target;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (target)
        {
            // Faces the target each frame and does nothing while the target is unset.
            transform.LookAt(target.position);
        }
    }
}
