/*
 * Player trigger handler: a LevelSelection trigger opens the QuestManager's level selection panel,
 * and a Door trigger is hidden and reported to the quest as a cleared target.
 */
using UnityEngine;

public class PlayerCollisionOtherObjects : MonoBehaviour
{
    QuestManager QuestM;
    public GameObject Hero;

    [HideInInspector]
    public int a;

    public GameObject Cfpp;
    public GameObject MainCam;
    public GameObject TpsCamera;
    public GameObject Player;




    // Start is called before the first frame update
    void Start()
    {
        
        // Cached once; both trigger branches use it, so a QuestManager must exist before they
        // fire.
        QuestM = FindObjectOfType(typeof(QuestManager)) as QuestManager;

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("LevelSelection"))
        {

            QuestM.LevelSelectionPanel.gameObject.SetActive(true);

        }


        if (other.gameObject.CompareTag("Door"))
        {
            other.gameObject.SetActive(false);
            QuestM.targetKilled(other.gameObject);
        }



    }
}
