/*
 * Plays a one-time intro when the Tutorial pref is 1 and otherwise goes straight to the class
 * selection panel with Env hidden. The intro shows the bus on the first camera, then after a fade
 * switches to the second camera with the kids shown and the bus's ObjectMove.MoveForward cleared.
 * After a second fade it hides bus, kids and camera and shows DoorInstruction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClassSelectionCutScene : MonoBehaviour {

    public GameObject Hero;
    public Animator HeroAnim;
    public GameObject MainCam;
    public GameObject BusModel;

    public GameObject[] Cameras,Kids;

    public GameObject HeroPosition, HeroFinalPosition,DoorInstruction, ClassInstruction;
    public bool tutorial;
    public GameObject ClassSelectionPanel,Env;

    void Start () {
        DoorInstruction.gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("Tutorial") == 1)
        {
            print("tutorialon");
            // The pref is cleared before the cutscene starts, so it plays once until Tutorial is
            // set to 1 again.
            PlayerPrefs.SetInt("Tutorial", 0);
            StartCoroutine(CutScene());
            Hero.gameObject.transform.position = HeroPosition.transform.position;
            Hero.gameObject.transform.rotation = HeroPosition.transform.rotation;
            Env.gameObject.SetActive(true);
        }
        else
        {
            print("Tutorialoff");
            ClassSelectionPanel.gameObject.SetActive(true);
            Env.gameObject.SetActive(false);
        }
		
	}
    void Update () {
		
	}
    /// <summary>
    /// Timing is 4 s on Cameras[0], Enter, 1 s, then 4 s on Cameras[1], Enter, 1 s, and Cameras
    /// needs at least two entries. Each object swap happens 1 s after Fadeinout.Enter is called.
    /// </summary>
    IEnumerator CutScene()
    {
        BusModel.gameObject.SetActive(true);
        Cameras[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
      
        GetComponent<Fadeinout>().Enter();
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < Kids.Length; i++)
        {
            Kids[i].gameObject.SetActive(true);
        }
        BusModel.GetComponent<ObjectMove>().MoveForward = false;
        Cameras[1].gameObject.SetActive(true);
        Cameras[0].gameObject.SetActive(false);
        yield return new WaitForSeconds(4f);


        GetComponent<Fadeinout>().Enter();
        yield return new WaitForSeconds(1f);
        Cameras[1].gameObject.SetActive(false);
        BusModel.gameObject.SetActive(false);
        for (int i = 0; i < Kids.Length; i++)
        {
            Kids[i].gameObject.SetActive(false);
        }
        DoorInstruction.gameObject.SetActive(true);

    }

}
