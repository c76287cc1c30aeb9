using UnityEngine;

public class DeathEffects : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Performs no action for any Effect value.
    /// </summary>
    public void DeathExecute(int Effect)
    {
        
    }
}
