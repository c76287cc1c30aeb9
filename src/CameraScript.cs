using UnityEngine;

public class CameraScript : MonoBehaviour
{
    /// <summary>
    /// Holds camera view transforms assigned in the Inspector; no logic runs here.
    /// </summary>
    public Transform[] cameraSwitchView;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
