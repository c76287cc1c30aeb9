/*
 * Each frame, while the Player's BikeCutscene has controlsoff set, hides the joystick and the
 * three fire controls; Player must carry BikeCutscene whenever it is assigned.
 */
using UnityEngine;

public class ControllsOff : MonoBehaviour
{
    public GameObject Player;
    public GameObject Joystick;
    public GameObject PlayerCfpp;
    public GameObject Singlefire;
    public GameObject Multiplefire;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Player && Player.GetComponent<BikeCutscene>().controlsoff)
        {
            Joystick.gameObject.SetActive(false);
            PlayerCfpp.gameObject.SetActive(false);
            Singlefire.gameObject.SetActive(false);
            Multiplefire.gameObject.SetActive(false);
        }
    }
}
