/*
 * Toggles sprint from two UI buttons. OnSprint sets SprintOnOff, swaps the visible button and sets
 * the sibling AttackTriggerC.JoystickOnOff to "16". OffSprint reverses this and writes "10", the
 * value the attack scripts restore.
 */
using UnityEngine;
using System.Linq.Expressions;
using UnityEngine.UI;

public class Sprint : MonoBehaviour {

    public bool SprintOnOff;

    public GameObject SprintOnButton, SprintOffButton;

    void Start()
    {
        SprintOnOff = false;
    }

    public void OnSprint()
    {
        SprintOnOff = true;

       
        SprintOnButton.gameObject.SetActive(false);
        SprintOffButton.gameObject.SetActive(true);
        GetComponent<AttackTriggerC>().JoystickOnOff = "16";

    }

    public void OffSprint()
    {
        SprintOnOff = false;

        
        SprintOnButton.gameObject.SetActive(true);
        SprintOffButton.gameObject.SetActive(false);
        GetComponent<AttackTriggerC>().JoystickOnOff = "10";

    }

    public void Sprintonoff()
    {
    }


    void Update () {
    }

}
