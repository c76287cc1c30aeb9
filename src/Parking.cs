/*
 * Trigger handler that hands Parking-tagged objects to the scene's QuestManager as completed
 * targets and hides Particle-tagged ones; Start must find a QuestManager first.
 */
using UnityEngine;

public class Parking : MonoBehaviour
{
    QuestManager QuestM;
    int levelno;
    public GameObject Hero;
    void Start()
    {

        // If the scene has no QuestManager, the cast gives null and the next line throws a
        // NullReferenceException.
        QuestM = FindObjectOfType(typeof(QuestManager)) as QuestManager;
        levelno = QuestM.GetComponent<QuestManager>().levelno;



    }


    // Update is called once per frame
    void Update()
    {


    }

    void OnTriggerEnter(Collider other)
    {

       
            if (other.gameObject.CompareTag("Parking"))
            {
            QuestM.targetKilled(other.gameObject);
            Destroy(other.gameObject);
                
            }

            if (other.gameObject.CompareTag("Particle"))
            {
                other.gameObject.SetActive(false);
            }
        
       

    }
}
