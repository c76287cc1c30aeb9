/*
 * Reacts to what the player's trigger collider touches. Entering a Vehicle, Key, Locker or Statue
 * zone stores that object in a public field and shows its button; leaving the zone hides the
 * button. Other tags act at once: an Enemy ends the quest while timing runs, a Target is reported
 * to the QuestManager and destroyed, and a Particle is deactivated. Start hides every button and
 * held key, and on levels 3 and 7 shows one axe.
 */
using UnityEngine;
using System.Linq.Expressions;
using UnityEngine.UI;

public class PlayerToVehicle : MonoBehaviour {

    public GameObject Player;
    public GameObject Hero;
    public GameObject Maincam;
	public GameObject EnterVehicle;

    public GameObject ExitVehicle;
    [HideInInspector]
    public GameObject Vehicle;

    [HideInInspector]
    public string VehicleName;
    private QuestManager QuestM;

    public GameObject KeyButton;
    public GameObject[] Keyinhand;
   
    public GameObject Handbutton;
    [HideInInspector]
    public GameObject Key;
    [HideInInspector]
    public GameObject Lock;
    public Text LockerText;

    public GameObject[] Axe;
    [HideInInspector]
    public GameObject Statue;
    public GameObject Hand2Button;

    private int levelno;

    void Start () {

        QuestM = FindObjectOfType(typeof(QuestManager)) as QuestManager;
        EnterVehicle.gameObject.SetActive (false);
        ExitVehicle.gameObject.SetActive (false);
        KeyButton.gameObject.SetActive (false);
        Handbutton.gameObject.SetActive(false);
        Hand2Button.gameObject.SetActive(false);
        LockerText.enabled = false;

        for(int a = 0; a < Axe.Length; a++)
        {
            Axe[a].gameObject.SetActive(false);
        }

        // The axe shown is chosen by gameplay.count, so Axe needs an entry at that index on these
        // levels.
        if(QuestM.GetComponent<QuestManager>().levelno == 3 || QuestM.GetComponent<QuestManager>().levelno == 7)
        {
            Axe[gameplay.count].gameObject.SetActive(true);
        }
       

        for(int b = 0; b < Keyinhand.Length; b++)
        {
            Keyinhand[b].gameObject.SetActive (false);
        }
      
       levelno = QuestM.GetComponent<QuestManager>().levelno;
       
    }

    void OnTriggerEnter (Collider other )
    {
        if(other.gameObject.CompareTag ("Vehicle"))
        {
            EnterVehicle.gameObject.SetActive (true);
            Vehicle = other.gameObject;
            VehicleName = other.gameObject.name;
        }

        if(other.gameObject.CompareTag("Key"))
        {
            Handbutton.gameObject.SetActive(true);
            Key = other.gameObject;
        }

        if(other.gameObject.CompareTag("Locker"))
        {
            // Keyb on the Player's EnterExitVehicle decides the result. With a key, Lock is stored
            // and the unlock button shows. Without one, only the locker text appears.
            if(Player.GetComponent<EnterExitVehicle>().Keyb == true)
            {
                Lock = other.gameObject;
                KeyButton.gameObject.SetActive(true);
            }

            if(Player.GetComponent<EnterExitVehicle>().Keyb == false)
            {
                LockerText.enabled = true;
            }
        }

        if(other.gameObject.CompareTag("Enemy"))
        {
            // Touching an enemy ends the game only while the quest's KeepTimming flag is true.
            if(QuestM.KeepTimming == true)
            {
                QuestM.GameOver();
            }
        }

        if(other.gameObject.CompareTag("Target"))
        {
            QuestM.targetKilled(other.gameObject);
            Destroy(other.gameObject);
        }

        if(other.gameObject.CompareTag("Statue"))
        {
            Statue = other.gameObject;
            Hand2Button.gameObject.SetActive(true);
        }

        if(other.gameObject.CompareTag("Particle"))
        {
            other.gameObject.SetActive(false);
        }
    }

    void OnTriggerExit (Collider other)
    {
        if(other.gameObject.CompareTag ("Vehicle"))
        {
            EnterVehicle.gameObject.SetActive (false);
        }

        if(other.gameObject.CompareTag ("Locker"))
        {

            // Exit mirrors entry, reading the current Keyb value to choose whether to hide the
            // button or the text.
            if(Player.GetComponent<EnterExitVehicle>().Keyb == true)
            {
                KeyButton.gameObject.SetActive(false);
            }

            if(Player.GetComponent<EnterExitVehicle>().Keyb == false)
            {
              LockerText.enabled = false;
            }
        }

        if(other.gameObject.CompareTag("Key"))
        {
            Handbutton.gameObject.SetActive(false);
        }

        if(other.gameObject.CompareTag("Statue"))
        {
            Hand2Button.gameObject.SetActive(false);
        }
    }

    void Update () {

    }
	
}
