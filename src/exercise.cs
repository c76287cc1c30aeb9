/*
 * Runs a timed exercise round. PlayExercise picks a random Questions entry, shows its three
 * expected answers, fills the time bar and sets the kids' Animator bools to that entry's
 * animation. CheckButtonClick judges each press against First, Second and Third in order and
 * colours each answer green or red. A round with all three right adds to LevelSuccess, and five
 * such rounds run Success; a wrong round or an empty time bar adds to levelfail, and the second
 * one runs Failed. Missed spends one of the Miss lives and ends the game through QuestManager at
 * zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Exercise : MonoBehaviour
{
    int value;

    public GameObject Hero;
    public Animator Anim;
    public GameObject[] ExerciseButtons;
    public GameObject Panel;
    public Text[] ShowValue;
    /// <summary>
    /// Question pool indexed by the random value from PlayExercise; MinRange and MaxRange must keep
    /// that index inside this array.
    /// </summary>
    public Questions[] choice = new Questions[5];
    /// <summary>
    /// Only Miss gets an initializer here; Count and SuccessCount start at 0 and are reset by
    /// PlayExercise each round.
    /// </summary>
    public int Count, SuccessCount, Miss = 3;
    public Text MissText;
    public Animator KidAnim1, KidAnim2, KidAnim3, KidAnim4;
    public Image TimeFiller;
    public bool TimeStart;
    public int LevelSuccess;
    public int MinRange, MaxRange;
    public AudioClip FailedSound;
    public AudioClip SuccessSound;
    public AudioClip ApplauseSound;
    public AudioClip LevelFailSound;
    /// <summary>
    /// Neither Start nor PlayExercise resets levelfail, so failed rounds add up across the level.
    /// </summary>
    public int levelfail;

    /// <summary>
    /// One exercise: First, Second and Third are the strings CheckButtonClick expects on the first,
    /// second and third press, and AnimationName names the Animator bool switched on for it.
    /// </summary>
    [System.Serializable]
    public class Questions
    {
        public string name = "Q1";
        public string First, Second, Third;
        public string AnimationName;
    }

    // Use this for initialization
    void Start()
    {
       
        LevelSuccess = 0;
        MissText.gameObject.SetActive(false);
        // Buttons, answer texts and panel stay hidden until PlayExercise opens a round.
        ExerciseButtonsDisable();
        ShowValuesDisable();
        Panel.gameObject.SetActive(false);
       
    }

    public void ResetTimeFiller()
    {
        TimeFiller.fillAmount = 0;
    }

    public void ShowValuesDisable()
    {
        for (int a = 0; a < ShowValue.Length; a++)
        {
            ShowValue[a].gameObject.SetActive(false);
        }
    }

    public void ShowValuesEnable()
    {
        for (int a = 0; a < ShowValue.Length; a++)
        {
            ShowValue[a].gameObject.SetActive(true);
        }
    }

    public void ExerciseButtonsDisable()
    {
        for (int a = 0; a < ExerciseButtons.Length; a++)
        {
            ExerciseButtons[a].gameObject.SetActive(false);
        }
    }

    public void ExerciseButtonsEnable()
    {
        for (int a = 0; a < ExerciseButtons.Length; a++)
        {
            ExerciseButtons[a].gameObject.SetActive(true);
        }
    }

    public void PlayExercise()
    {
        Count = 0;
        SuccessCount = 0;

        TimeStart = false;
        // The bar starts full, and Update drains 0.2 per second, so a round lasts about 5 seconds.
        TimeFiller.fillAmount = 1;
        ShowValuesDisable();
        ExerciseButtonsDisable();
        MissText.gameObject.SetActive(true);
        MissText.text = Miss.ToString();

        // The integer Random.Range excludes its upper bound, so Setting(0, 3) yields 0, 1 or 2.
        value = Random.Range(MinRange, MaxRange);
        // Answer texts go back to black because CheckButtonClick recolours them green or red.
        ShowValue[0].color = Color.black;
        ShowValue[1].color = Color.black;
        ShowValue[2].color = Color.black;
        ShowValue[0].text = choice[value].First;
        ShowValue[1].text = choice[value].Second;
        ShowValue[2].text = choice[value].Third;
        Panel.gameObject.SetActive(true);
        ExerciseButtonsEnable();

        ShowValuesEnable();
        TimeStart = true;
        print(choice[value].AnimationName);

        // Every exercise bool is cleared first so only the chosen AnimationName stays true on the
        // kids.
        KidAnim3.SetBool("Ex1", false);
        KidAnim3.SetBool("Ex2", false);
        KidAnim3.SetBool("Dance", false);
        KidAnim1.SetBool("Ex1", false);
        KidAnim1.SetBool("Ex2", false);
        KidAnim1.SetBool("Dance", false);

        KidAnim4.SetBool("Ex1", false);
        KidAnim4.SetBool("Ex2", false);
        KidAnim4.SetBool("Dance", false);
        KidAnim2.SetBool("Ex1", false);
        KidAnim2.SetBool("Ex2", false);
        KidAnim2.SetBool("Dance", false);

        Anim.SetBool("Ex1", false);
        Anim.SetBool("Ex2", false);
        Anim.SetBool("Dance", false);

        KidAnim1.SetBool(choice[value].AnimationName, true);
        KidAnim2.SetBool(choice[value].AnimationName, true);
        KidAnim3.SetBool(choice[value].AnimationName, true);
        KidAnim4.SetBool(choice[value].AnimationName, true);

    }

    public void PlayAnimations( string ExerciseNo )
    {
    }

    /// <summary>
    /// Calls PlayAnimations, then starts a new round after three seconds.
    /// </summary>
    IEnumerator PlayAnimationsDelay( string ExerciseNo )
    {
        PlayAnimations(ExerciseNo);
        yield return new WaitForSeconds(3);

        PlayExercise();
    }

    public void CheckButtonClick(string ExerciseNo)
    {
        // Count is this press's position in the round: 1 is checked against First, 2 against
        // Second, 3 against Third.
        Count++;

        if (Count == 1)
        {
            if (ExerciseNo == choice[value].First)
            {
                if (SuccessSound)
                {
                    GetComponent<AudioSource>().PlayOneShot(SuccessSound, 1);
                }
                SuccessCount += 1;
                // The hero's animation follows the answer: true on a correct press, false on a
                // wrong one.
                Anim.SetBool(choice[value].AnimationName, true);
                ShowValue[0].color = Color.green;
                print("ok");
            }
            if (ExerciseNo != choice[value].First)
            {
                if (FailedSound)
                {
                    GetComponent<AudioSource>().PlayOneShot(FailedSound, 1);
                }
                Anim.SetBool(choice[value].AnimationName, false);
                ShowValue[0].color = Color.red;
                print("ok");
            }
        }

        if (Count == 2)
        {
            if (ExerciseNo == choice[value].Second)
            {
                if (SuccessSound)
                {
                    GetComponent<AudioSource>().PlayOneShot(SuccessSound, 1);
                }
                SuccessCount += 1;
                Anim.SetBool(choice[value].AnimationName, true);
                ShowValue[1].color = Color.green;
                print("ok");
            }
            if (ExerciseNo != choice[value].Second)
            {
                if (FailedSound)
                {
                    GetComponent<AudioSource>().PlayOneShot(FailedSound, 1);
                }
                Anim.SetBool(choice[value].AnimationName, false);
                ShowValue[1].color = Color.red;
                print("ok");
            }
        }

        if (Count == 3)
        {
            if (ExerciseNo == choice[value].Third)
            {
                if (SuccessSound)
                {
                    GetComponent<AudioSource>().PlayOneShot(SuccessSound, 1);
                }
                SuccessCount += 1;
                Anim.SetBool(choice[value].AnimationName, true);
                ShowValue[2].color = Color.green;
                print("ok");
            }
            if (ExerciseNo != choice[value].Third)
            {
                if (FailedSound)
                {
                    GetComponent<AudioSource>().PlayOneShot(FailedSound, 1);
                }
                Anim.SetBool(choice[value].AnimationName, false);
                ShowValue[2].color = Color.red;
                print("ok");
            }
        }

        print(SuccessCount);

        // Round end: after three presses, SuccessCount 3 means a clean round. For example, the
        // fifth clean round makes LevelSuccess 5 and stops the timer before Success runs.
        if (Count == 3 && SuccessCount == 3)
        {
            print("Success");
            LevelSuccess += 1;

            if (LevelSuccess == 5)
            {
                TimeStart = false;
                StartCoroutine(Success());
            }
            else
            {
                PlayExercise();
            }
        }

        // A single wrong press spoils the round and counts as one level failure; PlayExercise
        // restarts until levelfail reaches 2.
        if (Count == 3 && SuccessCount < 3)
        {
            levelfail += 1;

            if (levelfail == 2)
            {
                TimeStart = false;
                Failed();
                print("Failed");
            }
            else
            {
                PlayExercise();
            }
        }
    }

    /// <summary>
    /// Sets the index range for question picks; MaxRange1 is exclusive.
    /// </summary>
    public void Setting( int MinRange1 , int MaxRange1 )
    {
        MinRange = MinRange1;
        MaxRange = MaxRange1;
    }

    public void Missed()
    {
        ExerciseButtonsDisable();

        // Each miss costs a life and closes the buttons. With the default 3, the third call
        // reaches 0 and ends the game instead of starting a new round.
        Miss--;
        print(Miss);
        MissText.text = Miss.ToString();
        if (Miss == 0)
        {
            Anim.SetBool("Ex1", false);
            Anim.SetBool("Ex2", false);
            Anim.SetBool("Dance", false);

            KidAnim1.SetBool("Ex1", false);
            KidAnim1.SetBool("Ex2", false);
            KidAnim1.SetBool("Dance", false);

            KidAnim2.SetBool("Ex1", false);
            KidAnim2.SetBool("Ex2", false);
            KidAnim2.SetBool("Dance", false);

            // Only the hero and the first two kids get the Lose bool here.
            Anim.SetBool("Lose", true);
            KidAnim1.SetBool("Lose", true);
            KidAnim2.SetBool("Lose", true);
            TimeStart = false;
            GetComponent<QuestManager>().GameOver();
        }
        else
        {
           
            PlayExercise();
        }
    }

    IEnumerator Success()
    {
        GetComponent<QuestManager>().hideGUI();
        if (ApplauseSound)
        {
            GetComponent<AudioSource>().PlayOneShot(ApplauseSound, 1);
        }

        Anim.SetBool("Ex1", false);
        Anim.SetBool("Ex2", false);
        Anim.SetBool("Dance", false);

        KidAnim3.SetBool("Ex1", false);
        KidAnim3.SetBool("Ex2", false);
        KidAnim1.SetBool("Dance", false);

        KidAnim4.SetBool("Ex1", false);
        KidAnim4.SetBool("Ex2", false);
        KidAnim2.SetBool("Dance", false);

        Anim.SetBool("Win", true);
        KidAnim1.SetBool("Win", true);
        KidAnim2.SetBool("Win", true);
        KidAnim3.SetBool("Win", true);
        KidAnim4.SetBool("Win", true);

        // Waits a second for the Win animations, then reports completion to QuestManager with a
        // new GameObject named "Success".
        yield return new WaitForSeconds(1);

        GameObject Pass = new GameObject("Success");

        GetComponent<QuestManager>().targetKilled(Pass);
        print("Success");
    }

    public void Failed()
    {
        if (LevelFailSound)
        {
            GetComponent<AudioSource>().PlayOneShot(LevelFailSound, 1);
        }
        TimeStart = false;

        Anim.SetBool("Ex1", false);
        Anim.SetBool("Ex2", false);
        Anim.SetBool("Dance", false);

        KidAnim3.SetBool("Ex1", false);
        KidAnim3.SetBool("Ex2", false);
        KidAnim1.SetBool("Dance", false);

        KidAnim4.SetBool("Ex1", false);
        KidAnim4.SetBool("Ex2", false);
        KidAnim2.SetBool("Dance", false);

        // Unlike Missed, this sets Lose on the hero and all four kids.
        Anim.SetBool("Lose", true);
        KidAnim1.SetBool("Lose", true);
        KidAnim2.SetBool("Lose", true);
        KidAnim3.SetBool("Lose", true);
        KidAnim4.SetBool("Lose", true);

        GetComponent<QuestManager>().GameOver();
    }

    // Update is called once per frame
    void Update()
    {
        if (TimeStart)
        {
            // Image clamps fillAmount to 0..1, so after about 5 seconds the value lands exactly on
            // 0 and the equality check fires.
            TimeFiller.fillAmount -= (0.2f * Time.deltaTime);

            if (TimeFiller.fillAmount == 0)
            {
                // A timeout counts like a wrong round; PlayExercise refills the bar, so the check
                // does not fire again on the next frame.
                levelfail += 1;

                if (levelfail == 2)
                {
                    TimeStart = false;
                    Failed();
                    print("Failed");
                }
                else
                {
                    PlayExercise();
                }
            }
        }
    }
}
