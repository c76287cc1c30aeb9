/*
 * Chooses between the main camera and an orbiting one from QuestManager state. On the first Update
 * it picks the active entry of playerList and finds that object's RotCam child. Each frame after
 * that, RotCam orbits the player at 100 degrees per second while timeDeath is set, or at 50 while
 * celebrate is set. Otherwise MainCam is shown again.
 */
using UnityEngine;
using System.Linq.Expressions;
using UnityEngine.UI;
using System.Collections;

public class VehicleSuccess : MonoBehaviour {
    
    public GameObject[] playerList = new GameObject[3];
    public GameObject questPrefab;
    public GameObject RotCam;
    [HideInInspector]
    public GameObject player;
    public GameObject model;
    [HideInInspector]
    public bool startCelebrateAnim;

    int questId;

    [HideInInspector]
    public bool goToArea = true;
    int questRecord = -1;

    double time = 100;
    bool startAnim = true;
    bool startFollow = true;
    bool timeDeath;
    public GameObject MainCam;
    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {

        time = questPrefab.GetComponent<QuestManager>().getTime();

        if (startFollow)
        {
            // All three entries are checked and the last active one is kept, so the highest active
            // index wins. Every entry must be non-null.
            for (int a = 0; a < 3; a++)
            {
                if (playerList[a].gameObject.activeSelf)
                {
                    player = playerList[a];
                }
            }
            RotCam = player.transform.Find("RotCam").gameObject;
            startFollow = false;
        }

        if(questPrefab.GetComponent<QuestManager>().timeDeath == true)
        {
            RotCam.SetActive(true);
            MainCam.SetActive(false);
            RotCam.transform.LookAt(player.transform.position);
            RotCam.transform.RotateAround(player.transform.position, Vector3.up, 100 * Time.deltaTime);
        }

        if (questPrefab.GetComponent<QuestManager>().celebrate == true)
        {
            RotCam.SetActive(true);
            MainCam.SetActive(false);

            RotCam.transform.RotateAround(player.transform.position, Vector3.up, 50 * Time.deltaTime);

            if (startCelebrateAnim)
            {
                StartCoroutine(AnimationWin());
                startCelebrateAnim = false;
            }
        }
        else if (questPrefab.GetComponent<QuestManager>().timeDeath == false)
        {
            MainCam.SetActive(true);
            RotCam.SetActive(false);
        }
    }
    IEnumerator AnimationWin()
    {
        yield return new WaitForSeconds(3);
    }
}
