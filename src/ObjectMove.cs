using UnityEngine;

/// <summary>
/// Each enabled flag adds its own local-space movement every frame. MoveRight and MoveLeft together
/// cancel out.
/// </summary>
public class ObjectMove : MonoBehaviour
{
    public bool MoveForward;
    public bool MoveRight;
    public bool MoveLeft;
    public float Speed = 2f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (MoveForward)
        {
            // Multiplying by Time.deltaTime keeps the speed in units per second, whatever the
            // frame rate.
            transform.Translate(Vector3.forward * Speed * Time.deltaTime);
        }
        if (MoveRight)
        {
            transform.Translate(Vector3.right * Speed * Time.deltaTime);
        }
        if (MoveLeft)
        {
            transform.Translate(Vector3.left * Speed * Time.deltaTime);
        }
    }
}
