/*
 * Runs a timed multiple-choice quiz. Setting stores the try limit, the success target and the
 * question index range. Question then picks an unused random entry from choice and shows its text,
 * and ShowChoices reveals the four options and enables their buttons. A SelectOption handler
 * passes the chosen option text to Checkanswer, which marks the pick, updates the score and starts
 * Success, Failed or NextQuestion. The field value holds the current question index and must not
 * change between Question and the answer handlers. The end of the quiz is handed to the
 * QuestManager on the same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MultipleChoice : MonoBehaviour
{
	[System.Serializable]
	public class Questions
	{
		public string name = "Q1";
		public string Ques;

		public string OptionA;
		public string OptionB;
		public string OptionC;
		public string OptionD;

        public string Answer;
	}

    /// <summary>
    /// Each entry holds the question text, four option strings and Answer, which is compared by
    /// exact string equality with the chosen option text.
    /// </summary>
    public Questions[] choice = new Questions[5];

	/// <summary>
	/// Index 0 shows the question, 1 to 4 show the options and must carry Button components, 5
	/// shows the correct count and 6 shows the target.
	/// </summary>
	public Text[] DisplayQuestion;

	public GameObject Qst;
    public Text QuestionNo;

    private int value;
    public int NumberofQuestions = 1;

    public int CorrectAnswer;
    public int CorrectAnswerToSuccess;
    public int MaxTryNumber;

    public int MinRange;
    public int MaxRange;

    public int ButtonNo;

    /// <summary>
    /// Indices already asked; GetRandom never returns one of them again, and nothing in this class
    /// clears the list.
    /// </summary>
    public List<int> numbers = new List<int>();
    public GameObject[] CheckImage;
    public Sprite Correct;
    public Sprite Wrong;
    private int lastNumber;

    public AudioClip FailedSound;
    public AudioClip SuccessSound;
    public AudioClip ApplauseSound;
    public AudioClip LevelFailSound;

    //exercise Anim
    public Animator TeacherAnim1;
    public Animator TeacherAnim2;
    public Animator TeacherAnim3;
    // Start is called before the first frame update
    void Start()
    {
        ButtonDisable();
        CheckImagesDisable();
    }

    public void CheckImagesDisable()
    {
        for(int i = 0; i < CheckImage.Length; i++)
        {
            CheckImage[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Draws from Random.Range(MinRange, MaxRange), whose upper bound is exclusive, until it gets
    /// an index not yet in numbers. Zero doubles as the retry marker, so index 0 is never returned
    /// and choice[0] is never asked. Example: with MinRange 1 and MaxRange 5, indices 1 to 4 can
    /// come up, and once all four are in numbers the loop never ends.
    /// </summary>
    int GetRandom(int MinRange, int MaxRange)
    {
        value = 0;
        while(value == 0)
        {
            value = Random.Range(MinRange, MaxRange);
            if (!numbers.Contains(value))
            {
                numbers.Add(value);
            }
            else
            {
                value = 0;
            }
        }
        
        return value;
    }
    public void Question()
    {
        QuestionNo.text = "Q\t" + NumberofQuestions.ToString();
        value = GetRandom(MinRange,MaxRange);
        DisplayQuestion[0].text = choice[value].Ques;
        // Options are blanked first so the previous question's choices do not show while
        // ShowChoices waits.
        DisplayQuestion[1].text = null;
        DisplayQuestion[2].text = null;
        DisplayQuestion[3].text = null;
        DisplayQuestion[4].text = null;
        DisplayQuestion[5].text = CorrectAnswer.ToString();
        DisplayQuestion[6].text = CorrectAnswerToSuccess.ToString();
        StartCoroutine(ShowChoices());
    }

    /// <summary>
    /// Reveals options A to D one at a time, 1 s and then 0.5 s apart, and enables the buttons only
    /// after all four are shown, about 2.5 s after Question.
    /// </summary>
    IEnumerator ShowChoices()
    {
        yield return new WaitForSeconds(1f);
        DisplayQuestion[1].text = choice[value].OptionA;
        yield return new WaitForSeconds(0.5f);
        DisplayQuestion[2].text = choice[value].OptionB;
        yield return new WaitForSeconds(0.5f);
        DisplayQuestion[3].text = choice[value].OptionC;
        yield return new WaitForSeconds(0.5f);
        DisplayQuestion[4].text = choice[value].OptionD;
        yield return new WaitForSeconds(0.5f);
        ButtonEnable();
    }

    //Button Enable
    public void ButtonEnable()
    {
        DisplayQuestion[1].GetComponent<Button>().enabled = true;
        DisplayQuestion[2].GetComponent<Button>().enabled= true;
        DisplayQuestion[3].GetComponent<Button>().enabled=  true;
        DisplayQuestion[4].GetComponent<Button>().enabled=true;
    }

    //Button Disable

    public void ButtonDisable()
    {
        DisplayQuestion[1].GetComponent<Button>().enabled = false;
        DisplayQuestion[2].GetComponent<Button>().enabled = false;
        DisplayQuestion[3].GetComponent<Button>().enabled = false;
        DisplayQuestion[4].GetComponent<Button>().enabled = false;
    }

    /// <summary>
    /// The string argument is unused; the text compared is read from choice[value]. ButtonNo is set
    /// only after Checkanswer has run.
    /// </summary>
    public void SelectOptionA(string a)
    {
        Checkanswer(choice[value].OptionA,0);
        ButtonNo = 0;
    }

    public void SelectOptionB(string a)
    {
        Checkanswer(choice[value].OptionB,1);
        ButtonNo = 1;
    }

    public void SelectOptionC(string  a)
    {
        Checkanswer(choice[value].OptionC,2);
        ButtonNo = 2;
    }

    public void SelectOptionD(string a)
    {
        Checkanswer(choice[value].OptionD,3);
        ButtonNo = 3;
    }

    /// <summary>
    /// Disables the buttons first so a second click cannot score the same question twice. The
    /// counter rises before the end checks and starts at 1. With MaxTryNumber 5, the fourth answer
    /// brings it to 5 and fails the quiz unless the target was reached.
    /// </summary>
    public void Checkanswer(string Ans,int button)
    {
        ButtonDisable();
        print(Ans);
        NumberofQuestions++;

        if(choice[value].Answer == Ans)
        {
            CorrectAnswer++;
            CheckImage[button].gameObject.GetComponent<Image>().sprite = Correct;
            CheckImage[button].gameObject.SetActive(true);

            if (SuccessSound)
            {
                GetComponent<AudioSource>().PlayOneShot(SuccessSound, 1f);
            }
            // Equality means this fires only on the answer that brings the count exactly to the
            // target. Once it fires, both end checks below are skipped.
            if(CorrectAnswer == CorrectAnswerToSuccess)
            {              
                StartCoroutine(Success());
            }
        }
        else
        {
            if (FailedSound)
            {
                GetComponent<AudioSource>().PlayOneShot(FailedSound, 1f);
            }
            CheckImage[button].gameObject.GetComponent<Image>().sprite = Wrong;
            CheckImage[button].gameObject.SetActive(true);
        }

        //Failed Condition
        if(NumberofQuestions >= MaxTryNumber && CorrectAnswer != CorrectAnswerToSuccess)
        {
            GetComponent<QuestManager>().MultipleChoicePanel.gameObject.SetActive(false);
            StartCoroutine(Failed());
        }
        //Another Question
        if (NumberofQuestions < MaxTryNumber && CorrectAnswer != CorrectAnswerToSuccess)
        {
            StartCoroutine(NextQuestion());
        }
    }

    /// <summary>
    /// Sets "Disa" on each assigned teacher animator, plays the fail clip, turns controls off and
    /// calls GameOver after 2 s.
    /// </summary>
    IEnumerator Failed()
    {
        if (TeacherAnim1)
        {
            TeacherAnim1.SetBool("Disa",true);
        }
        if (TeacherAnim2)
        {
            TeacherAnim2.SetBool("Disa", true);
        }
        if (TeacherAnim3)
        {
            TeacherAnim3.SetBool("Disa", true);
        }

        if (LevelFailSound)
        {
            GetComponent<AudioSource>().PlayOneShot(LevelFailSound, 1f);
        }

        GetComponent<QuestManager>().ControlsOff();
        yield return new WaitForSeconds(2f);
        GetComponent<QuestManager>().GameOver();
    }

    /// <summary>
    /// Refreshes the score, then after 1 s hides the panel, turns controls off and reports success
    /// through targetKilled with a new GameObject named "Success".
    /// </summary>
    IEnumerator Success()
    {
        if (TeacherAnim1)
        {
            TeacherAnim1.SetBool("Appl", true);
        }
        if (TeacherAnim2)
        {
            TeacherAnim2.SetBool("Appl", true);
        }
        if (TeacherAnim3)
        {
            TeacherAnim3.SetBool("Appl", true);
        }

        if (ApplauseSound)
        {
            GetComponent<AudioSource>().PlayOneShot(ApplauseSound, 1f);
        }
        DisplayQuestion[5].text = CorrectAnswer.ToString();
        yield return new WaitForSeconds(1f);
        GetComponent<QuestManager>().MultipleChoicePanel.gameObject.SetActive(false);
        GetComponent<QuestManager>().ControlsOff();
        print("succcess");

        GameObject Pass = new GameObject("Success");
        GetComponent<QuestManager>().targetKilled(Pass);
    }

    /// <summary>
    /// After 2 s clears the question text and the check marks, then Question draws the next entry.
    /// </summary>
    IEnumerator NextQuestion()
    {
        yield return new WaitForSeconds(2f);
        DisplayQuestion[0].text = string.Empty;
        CheckImagesDisable();
        Question();
    }

    /// <summary>
    /// Must run before Question so that MinRange and MaxRange bound GetRandom.
    /// </summary>
    public void Setting(int MaxTryNumber1, int CorrectAnswerToSuccess1, int MinRange1,int MaxRange1)
    {
        MaxTryNumber = MaxTryNumber1;
        CorrectAnswerToSuccess = CorrectAnswerToSuccess1;
        MinRange = MinRange1;
        MaxRange = MaxRange1;
    }
    // Update is called once per frame
    void Update()
    {
        
    }

}
