/*
 * Controls the hero in a tap race. Setting runs a countdown, starts the four kids and the
 * audience, then shows the Left and Right buttons. Tapping those buttons in alternation gives the
 * hero short bursts of movement toward Target. When this object enters a trigger tagged
 * "FinalNextPoint", it adds itself to Positions, and Check treats the first entry as the winner.
 * QuestM is found in Start and is needed by Success, Fail and StartRunning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class Running : MonoBehaviour
{
    QuestManager QuestM;
    public GameObject LeftButton;
    public GameObject RightButton;
    public GameObject Hero;
    public Animator Anim;

    /// <summary>
    /// Records the last button: Right acts only while this is false and sets it true, and Left acts
    /// only while it is true and resets it. Repeated taps on one button therefore do nothing.
    /// </summary>
    public bool Run;

    public Transform Target;
    

    public float Speed = 2f;
    /// <summary>
    /// Seconds left in the current burst; Move resets it to 1 and Update counts it down.
    /// </summary>
    public float value = 1f;
    public bool AllowRun;

    public GameObject Kid1;
    public GameObject Kid2;
    public GameObject Kid3;
    public GameObject Kid4;
    public Animator Audience1;
    public Animator Audience2;
    public Animator Audience3;

    public GameObject[] CountText;

    public List<GameObject> Positions;

    public AudioClip ApplauseSound;
    public AudioClip LevelFailSound;
    // Start is called before the first frame update
    void Start()
    {
        QuestM = FindObjectOfType(typeof(QuestManager)) as QuestManager;
        for(int i = 0; i < CountText.Length; i++)
        {
            CountText[i].gameObject.SetActive(false);
        }
        LeftButton.gameObject.SetActive(false);
        RightButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clearing AllowRun and hiding the buttons stops any further movement after the line.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag== "FinalNextPoint")
        {
            Positions.Add(gameObject);
            AllowRun = false;
            Anim.SetBool("run", false);
            LeftButton.gameObject.SetActive(false);
            RightButton.gameObject.SetActive(false);
            Check();
        }
    }

    public void Check()
    {
        print("Check");
        // When called from OnTriggerEnter, the list holds at least this object, so index 0 exists.
        if(Positions[0] == Hero)
        {
            print("Success");
            StartCoroutine(Success());
        }
        else
        {
            StartCoroutine(Fail());
            print("Failed");
        }
    }

    IEnumerator Success()
    {
        QuestM.ControlsOff();
        yield return new WaitForSeconds(1f);
        if (ApplauseSound)
        {
            GetComponent<AudioSource>().PlayOneShot(ApplauseSound, 1f);
        }
        Anim.SetBool("Celeb", true);
        GameObject Pass = new GameObject("Success");
        QuestM.targetKilled(Pass);
    }
    IEnumerator Fail()
    {
        QuestM.ControlsOff();
        if (LevelFailSound)
        {
            GetComponent<AudioSource>().PlayOneShot(LevelFailSound, 1f);
        }
        Anim.SetBool("Lose", true);
        yield return new WaitForSeconds(1f);
        QuestM.GameOver();
    }
    // Update is called once per frame
    void Update()
    {
        // Each burst lasts about one second: value falls by deltaTime each frame, and while it is
        // positive the hero moves Speed times deltaTime toward Target. With Speed 2 that is about
        // 2 units per burst. Below zero only the animation stops; AllowRun stays true until the
        // next Move or the finish.
        if (AllowRun)
        {
            value -= 1f * Time.deltaTime;

            if (value > 0)
            {
                Anim.SetBool("run", true);
                float step = Speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, Target.position, step);
            }
            if (value < 0)
            {
                Anim.SetBool("run", false);
            }
        }
        
    }

    public void Left()
    {
        // Shrinks the pressed button and enlarges the other, pointing to the one to tap next.
        RightButton.transform.localScale = new Vector3(0.3684607f, 0.3684607f, 0.3684607f);
        LeftButton.transform.localScale = new Vector3(0.253387f, 0.253387f, 0.253387f);
        if (Run)
        {
            Move();
            Run = false;
        }
    }
    public void Right()
    {
        RightButton.transform.localScale = new Vector3(0.253387f, 0.253387f, 0.253387f);
        LeftButton.transform.localScale = new Vector3(0.3684607f, 0.3684607f, 0.3684607f);
        if (!Run)
        {
            Move();
            Run = true;
        }
    }

    public void Move()
    {
        Anim.SetBool("run", true);
        AllowRun = true;
        value = 1f;
    }

    public void Setting()
    {
        StartCoroutine(StartRunning());        
    }
    
    /// <summary>
    /// Sets VehicleCamera.Switch to 4, then shows CountText[0] to [3] for one second each, so
    /// CountText needs at least four entries. Only after that do the kids start and the buttons
    /// appear, about 5 s after Setting.
    /// </summary>
    IEnumerator StartRunning()
    {
        QuestM.MainCam.GetComponent<VehicleCamera>().Switch = 4;
        yield return new WaitForSeconds(1f);
        CountText[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        CountText[0].gameObject.SetActive(false);
        CountText[1].gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        CountText[1].gameObject.SetActive(false);
        CountText[2].gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        CountText[2].gameObject.SetActive(false);
        CountText[3].gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        CountText[3].gameObject.SetActive(false);
        Kid1.GetComponent<KidRunning>().moving = true;
        Kid2.GetComponent<KidRunning>().moving = true;
        Kid3.GetComponent<KidRunning>().moving = true;
        Kid4.GetComponent<KidRunning>().moving = true;
        Audience1.SetBool("Celeb2",true);
        Audience2.SetBool("Celeb2", true);
        Audience3.SetBool("Celeb2", true);

        RightButton.transform.localScale = new Vector3(0.3684607f, 0.3684607f, 0.3684607f);
        LeftButton.gameObject.SetActive(true);
        RightButton.gameObject.SetActive(true);
    }
}
