using UnityEngine;
using ConsoliDLL;

/// <summary>
/// Start and Update are both empty, so this component adds no runtime behaviour.
/// </summary>
public class BasketBall : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
