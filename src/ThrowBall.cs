/*
 * Runs a timing-bar ball kick. Update swings the Scrollbar value between 0 and 1 until BallHit
 * freezes it and stores ScrollValue. On the next frame Update pushes the ball's Rigidbody, with a
 * changed force when the value is outside MinValue to MaxValue. NextHit resets the ball after a
 * delay, and a trigger tagged "Goal" lowers Goal. Success goes to the QuestManager when Goal
 * reaches 0, and Check decides the end once Throw reaches 0. Setting must be called first to set
 * the counts and show the UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class ThrowBall : MonoBehaviour
{
    QuestManager QuestM;

    Vector3 StartPos;
    Vector3 EndPos;

    Vector3 Direction;

    float TouchTimeStart;
    float TouchTimeFinish;
    float TimeInterval;
    /// <summary>
    /// Forces for a value inside the band. Above the band WrongThrowForceinY replaces the Y force,
    /// and below it WrongThrowForceinX replaces the X force.
    /// </summary>
    public float ThrowForceinX = 1f;
    public float ThrowForceinY = 1f;
    public float ThrowForceinZ = 50f;

    public bool allow;
    public GameObject BallPosition;

    public AudioClip ApplauseSound;
    public AudioClip BallHitSound;

    public int Goal = 4;
    public int Throw = 6;
    public GameObject GoalImage;
    public GameObject ThrowImage;
    public Text GoalText;
    public Text ThrowText;
    public GameObject GoalImageEffect;
    public GameObject MissedImageEffect;
    public bool GoalDone;

       // Scroll Bar var
    public Scrollbar Scroll;
    public bool allowScroll = true;
    public bool dir;
    public int Speed = 2;
    public bool Correct;
    public GameObject HitButton;
    public float ScrollValue;
    public float MinValue = 0.4f;
    public float MaxValue = 0.6f;
    public float WrongThrowForceinX = 10f;
    public float WrongThrowForceinY = 150f;
    public GameObject Target;
    // Start is called before the first frame update
    void Start()
    {
        QuestM = FindObjectOfType(typeof(QuestManager)) as QuestManager;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs once per BallHit. The band check comes first and its bounds are inclusive, so with
        // the defaults 0.4 and 0.6 count as good. After the chosen branch, a second force is added
        // in the same frame, pointing from the ball toward Target and scaled per axis by the
        // ThrowForce values. Example: ScrollValue 0.7 with the defaults adds (1, 150, 50) plus
        // that second force.
        if (allow)
        {
            if (ScrollValue <= MaxValue && ScrollValue >= MinValue)
            {
                print("right");
                Direction = transform.position - Target.transform.position;
                print(Direction);
                GetComponent<Rigidbody>().isKinematic = false;
                GetComponent<Rigidbody>().AddForce(ThrowForceinX, ThrowForceinY, ThrowForceinZ);
                allow = false;
            }
            else if(ScrollValue >= MaxValue)
            {
                print("wrong");
                Direction = transform.position - Target.transform.position;
                GetComponent<Rigidbody>().isKinematic = false;
                GetComponent<Rigidbody>().AddForce(ThrowForceinX, WrongThrowForceinY, ThrowForceinZ);
                allow = false;
                print(Direction);
            }
            else if (ScrollValue <= MinValue)
            {
                print("wrong");
                Direction = transform.position - Target.transform.position;
                GetComponent<Rigidbody>().isKinematic = false;
                GetComponent<Rigidbody>().AddForce(WrongThrowForceinX, ThrowForceinY, ThrowForceinZ);
                allow = false;
                print(Direction);
            }
        
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Rigidbody>().AddForce(-Direction.x * ThrowForceinX,  -Direction.y * ThrowForceinY,-Direction.z* ThrowForceinZ);
            allow = false;
        }

        // Reverses direction at exactly 1 and at exactly 0; Scrollbar keeps its value within 0 to
        // 1, so both ends are reached. At Speed 2 the value moves 0.2 per second, so one sweep
        // takes 5 s.
        if (Scroll.GetComponent<Scrollbar>().value == 1f && allowScroll)
        {
            dir = true;
        }
        if (Scroll.GetComponent<Scrollbar>().value == 0f && allowScroll)
        {
            dir = false;
        }
        if (dir && allowScroll)
        {
            Scroll.GetComponent<Scrollbar>().value -= 0.1f * Time.deltaTime * Speed;
        }
        if(!dir && allowScroll)
        {
            Scroll.GetComponent<Scrollbar>().value += 0.1f * Time.deltaTime * Speed;
        }
    }

    /// <summary>
    /// Freezes the bar, hides the hit button and stores the value for Update to read. Throw drops
    /// at once, so the displayed count already excludes this throw.
    /// </summary>
    public void BallHit()
    {
        allow = true;
        allowScroll = false;
        HitButton.gameObject.SetActive(false);
        ScrollValue = Scroll.GetComponent<Scrollbar>().value;
        Throw--;
        ThrowText.text = Throw.ToString();

        if (BallHitSound)
        {
            GetComponent<AudioSource>().PlayOneShot(BallHitSound);
        }
        StartCoroutine(NextHit());
    }

    /// <summary>
    /// Spends a throw and schedules the reset without applying any force.
    /// </summary>
    public void Ball()
    {
        Throw--;
        ThrowText.text = Throw.ToString();
        if (BallHitSound)
        {
            GetComponent<AudioSource>().PlayOneShot(BallHitSound);
        }
        allow = false;
        StartCoroutine(NextHit());
    }

    /// <summary>
    /// Waits 4 s for the ball to land and shows the miss effect if no goal was registered in that
    /// time. It then disables the camera's CinemachineBrain and hides and stops the ball. Two
    /// seconds later it clears the effects and GoalDone, then either calls Check or returns the
    /// ball to BallPosition and re-arms the button and bar after one more second.
    /// </summary>
    IEnumerator NextHit()
    {
        yield return new WaitForSeconds(4f);

        if(GoalDone == false)
        {
            MissedImageEffect.gameObject.SetActive(true);
        }
        print("ok");

        
        QuestM.MainCam.GetComponent<Cinemachine.CinemachineBrain>().enabled = false;
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        yield return new WaitForSeconds(2f);
        MissedImageEffect.gameObject.SetActive(false);
        GoalImageEffect.gameObject.SetActive(false);
        GoalDone = false;
        if (Throw == 0)
        {
            Check();
        }
        else
        {
            gameObject.transform.position = BallPosition.transform.position;
            gameObject.transform.rotation = BallPosition.transform.rotation;
            yield return new WaitForSeconds(1f);
            gameObject.GetComponent<MeshRenderer>().enabled = true;
            HitButton.gameObject.SetActive(true);
            allowScroll = true;
        }

    }

    /// <summary>
    /// Success is reported as soon as the goal that brings Goal to 0 enters, without waiting for
    /// NextHit.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Goal"))
        {
            if (ApplauseSound)
            {
                GetComponent<AudioSource>().PlayOneShot(ApplauseSound);
            }
            Goal--;
            GoalDone = true;
            GoalText.text = Goal.ToString();
            GoalImageEffect.gameObject.SetActive(true);
            print("Goal");
            if (Goal == 0)
            {
                GameObject Pass = new GameObject("Success");
                QuestM.targetKilled(Pass);
            }

        }
    }

    /// <summary>
    /// Reached when the throws run out: a Goal of 0 reports success, and any other value ends the
    /// game.
    /// </summary>
    public void Check()
    {
        if (Goal == 0)
        {
            GameObject Pass = new GameObject("Success");
            QuestM.targetKilled(Pass);
        }
        if (Goal != 0)
        {
            QuestM.GameOver();
        }
        
    }

    /// <summary>
    /// The arguments become both the counters and the displayed text, and the bar and hit button
    /// are shown so play can start.
    /// </summary>
    public void Setting(int Throw1, int Goal1)
    {
        Goal = Goal1;
        Throw = Throw1;
        GoalImage.gameObject.SetActive(true);
        ThrowImage.gameObject.SetActive(true);
        GoalText.text = Goal.ToString();
        ThrowText.text = Throw.ToString();
        Scroll.gameObject.SetActive(true);
        HitButton.gameObject.SetActive(true);
    }
}
