/*
 * Execute swaps the vehicle for its destroyed model once, spawning an effect at DestroyPoint and
 * reporting the original model to QuestManager.
 */
using UnityEngine;

public class DestroyVehicle : MonoBehaviour
{
    private QuestManager QuestM;

    public GameObject OriginalModel;
    public GameObject DestroyModel;
    public GameObject DestroyEffect;
    public GameObject DestroyPoint;

    public bool DestroyOn;
    // Use this for initialization
    void Start()
    {
        QuestM = FindObjectOfType(typeof(QuestManager)) as QuestManager;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Execute()
    {
        if (DestroyOn)
        {
            Instantiate(DestroyEffect, DestroyPoint.transform.position, DestroyPoint.transform.rotation);
            DestroyOn = false;
            DestroyModel.gameObject.SetActive(true);
            // Destroy takes effect at the end of the frame, so the next line still passes a live
            // object.
            Destroy(OriginalModel);
            QuestM.targetKilled(OriginalModel);
        }
    }
}
