/*
 * Puts the player on a bike for the current quest level. Start hides every level bike model and
 * waypoint and reads the level number from QuestManager. Touching an object tagged Bike shows that
 * level's model, waypoint and rider, points the camera at the model and hides the player. Once
 * controlsoff is set, Update hides the on-screen controls and HUD every frame. Five seconds later,
 * success plays a sound and opens the quest success box.
 */
using UnityEngine;

public class BikeCutscene : MonoBehaviour
{
    private QuestManager Qm;

    public GameObject Hero;
    public GameObject Player;
    public GameObject[] Levelsmodels;
    public GameObject[] Waypoint;
    public GameObject MainCam;
    public bool controlsoff;

    public GameObject Joystick;
    public GameObject PlayerCfpp;
    public GameObject Singlefire;
    public GameObject Multiplefire;

    public GameObject Canvas;
    public GameObject Pause;
    public GameObject info;
    public GameObject MiniMap;
    private QuestManager questProgress;
    public AudioClip successSound;
    public int Level;

    public Playeronbike[] Playeron;
    [System.Serializable]
    public class Playeronbike
    {
        public GameObject[] playeronbikea;
    }

    void Start()
    {
        for (int i = 0; i < Waypoint.Length; i++)
        {
            Waypoint[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < Levelsmodels.Length; i++)
        {
            Levelsmodels[i].gameObject.SetActive(false);
        }

        Qm = FindObjectOfType(typeof(QuestManager)) as QuestManager;
        questProgress = FindObjectOfType(typeof(QuestManager)) as QuestManager;
        controlsoff = false;

        // Level indexes Levelsmodels, Waypoint and Playeron, so each array needs more than Level
        // entries; levelno 2 uses the third element of each.
        Level = Qm.levelno;
    }

    void Update()
    {
        if (controlsoff)
        {
            Joystick.gameObject.SetActive(false);
            PlayerCfpp.gameObject.SetActive(false);
            Singlefire.gameObject.SetActive(false);
            Multiplefire.gameObject.SetActive(false);
            Canvas.gameObject.SetActive(false);
            MiniMap.gameObject.SetActive(false);
            Pause.gameObject.SetActive(false);
            info.gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Bike"))
        {
            controlsoff = true;
            other.gameObject.SetActive(false);
            Levelsmodels[Level].gameObject.SetActive(true);
            Waypoint[Level].gameObject.SetActive(true);
            // The rider variant is picked by the static gameplay.count within this level's
            // playeronbikea array.
            Playeron[Level].playeronbikea[gameplay.count].gameObject.SetActive(true);
            MainCam.GetComponent<VehicleCamera>().target = Levelsmodels[Level].transform;
            MainCam.GetComponent<VehicleCamera>().distance = 15;
            Player.gameObject.SetActive(false);
            // Invoke runs success by its string name after 5 seconds of scaled time.
            Invoke("success", 5);
        }
    }

    void success()
    {
        if (successSound)
        {
            GetComponent<AudioSource>().PlayOneShot(successSound, 0.8f);
        }
        Qm.showSuccessBox();
    }
}
