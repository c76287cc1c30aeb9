/*
 * Shows the eat prompt through the scene's QuestManager while an object tagged Player is inside
 * this trigger, and hides it when that object leaves; both cached fields refer to the same
 * QuestManager.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    private QuestManager canvasScript;

    private QuestManager questM;
    private void Start()
    {
        this.canvasScript = FindObjectOfType(typeof(QuestManager)) as QuestManager;
        this.questM = FindObjectOfType(typeof(QuestManager)) as QuestManager;
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            this.canvasScript.showEat();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            this.canvasScript.hideEat();
        }
    }
}
