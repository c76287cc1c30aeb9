/*
 * Runs a formula quiz. NewFormula picks a random Formulas entry, shows its question and the
 * counters, and activates its four element objects. Each Checkanswer untags all elements for two
 * seconds and then scores the picked name. After two picks the round ends and NextNewFormula
 * advances the question number, fades, hides the elements, and then reports success to
 * QuestManager, starts another formula, or calls GameOver once the questions run out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ConsoliDLL;
using DG.Tweening;

public class ChemistryLab : MonoBehaviour {
	public GameObject[] AllElements;
	public GameObject Panel;
	public Text[] DisplayStatement;
	public int value;
	public int MinRange,MaxRange;
	public int CorrectElemCount;
	public int CorrectQuestion;
	public int Element;
	public int QuestionNumber = 1;
	public int RequiredCorrectAnswer = 2;
	public int TotalQuestionNumber = 3;
	public Transform SuccessParticles;
	public Transform FailedParticles;
	public Transform ParticlePoint;
	
	[System.Serializable]
	public class Formulas
	{
		public string Ques;
		public GameObject Elemt1, Elemt2,Elemt3,Elemt4;
		public GameObject CorrectElemt1,CorrectElemt2;
		public string name="Q1";
	}

	public Formulas[] Formula = new Formulas[2];

	// Use this for initialization
	void Start ()
	{
		Panel.gameObject.SetActive (false);
		AllElementsDisable ();
	}

	public void AllElementsDisable()
	{
		for(int i=0;i<AllElements.Length;i++)
		{
			AllElements[i].GetComponent<Animator>().enabled=false;
			AllElements[i].gameObject.SetActive(false);
			AllElements[i].gameObject.tag="Element";
		}
	}
	
	public void EnableTags()
	{
		for(int i=0;i<AllElements.Length;i++)
		{			
			AllElements[i].gameObject.tag="Element";
		}
	}
	
	public void DisableTags()
	{
			for(int i=0;i<AllElements.Length;i++)
		{
			AllElements[i].gameObject.tag="Untagged";
		}
	}

	public void NewFormula()
	{
		Element=0;
		CorrectElemCount=0;
		// The integer Random.Range excludes MaxRange, so with MinRange 0 and MaxRange 2 the value
		// is 0 or 1, and it must index Formula.
		value = UnityEngine.Random.Range (MinRange, MaxRange);
		Panel.gameObject.SetActive (true);
		// DisplayStatement needs at least four Text entries: question number, question text,
		// correct count and required count.
		DisplayStatement [0].text = QuestionNumber.ToString ();
		DisplayStatement [1].text = Formula [value].Ques;
		DisplayStatement [2].text = CorrectQuestion.ToString ();
		DisplayStatement [3].text = RequiredCorrectAnswer.ToString ();
		Formula [value].Elemt1.gameObject.SetActive (true);
		Formula [value].Elemt2.gameObject.SetActive (true);
		Formula [value].Elemt3.gameObject.SetActive(true);
		Formula[value].Elemt4.gameObject.SetActive(true);
		
	}

	public void Checkanswer(string Name)
	{
		StartCoroutine(ForanimationDelay(Name));

	}

    IEnumerator ForanimationDelay(string Name)
    {
		DisableTags();
		yield return new WaitForSeconds(2f);
        CheckFormula(Name);
		EnableTags();
    }

	public void CheckFormula(string Name)
	{
		Element+=1;
		print ("Element"+Element);
		// A name that matches either correct element counts. Picking the same correct element
		// twice also reaches a count of 2.
		if (Name == Formula [value].CorrectElemt1.gameObject.name || Name == Formula [value].CorrectElemt2.gameObject.name)
		{
			CorrectElemCount += 1;
			print ("Correct Answer" + CorrectElemCount);

			if (CorrectElemCount == 2)
			{
				CorrectQuestion+=1;
				print ("CorrectQuestion" + CorrectQuestion);
				if (SuccessParticles) {
					Instantiate (SuccessParticles, ParticlePoint.transform.position, ParticlePoint.transform.rotation);
				}
			}
		}
		// A round ends after exactly two picks. Both branches start NextNewFormula, and only a
		// round with fewer than two correct picks spawns FailedParticles.
		if (Element == 2)
		{
			if (CorrectElemCount < 2)
			{
				if (FailedParticles) {
					Instantiate (FailedParticles, ParticlePoint.transform.position, ParticlePoint.transform.rotation);
				}
				StartCoroutine (NextNewFormula ());
			}
		else
		{
			StartCoroutine (NextNewFormula ());	
		}
		}
		
	}

	IEnumerator NextNewFormula()
	{
		// This is incremented before the wait. With TotalQuestionNumber 3, the end of the third
		// round gives 4, which leads to GameOver unless enough answers were correct.
		QuestionNumber += 1;
		yield return new WaitForSeconds (4);
		GetComponent<Fadeinout> ().Enter ();

		yield return new WaitForSeconds (1);
		AllElementsDisable ();
		if (CorrectQuestion == RequiredCorrectAnswer) {
			Panel.gameObject.SetActive (false);
            GameObject target = new GameObject ("Success");
           GetComponent<QuestManager> ().targetKilled (target);
            print ("Success");
          
        }
		// This branch and the success branch above exclude each other, because both compare
		// CorrectQuestion with RequiredCorrectAnswer.
		if (QuestionNumber <= TotalQuestionNumber && CorrectQuestion != RequiredCorrectAnswer)
		{
			NewFormula ();
		} else if (CorrectQuestion != RequiredCorrectAnswer) {
			 
			Panel.gameObject.SetActive (false);
            GetComponent<QuestManager>().GameOver();
			print ("Failed");
			
		}		
	}
	/// <summary>
	/// Overwrites the thresholds that NextNewFormula compares against.
	/// </summary>
	public void setting(int RequiredCorrectAnswer1,int TotalQuestionNumber1)
	{
		RequiredCorrectAnswer = RequiredCorrectAnswer1;
		TotalQuestionNumber = TotalQuestionNumber1;
	}
       	
	// Update is called once per frame
	void Update ()
	{
	}
}
