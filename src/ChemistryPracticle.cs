/*
 * Runs a scripted chemistry lab as a chain of timed coroutines on one GameObject, which must also
 * carry QuestManager, AudioSource and Fadeinout. Start shows the first experiment and untags the
 * elements. Instruction plays timed messages and then tags them, and the Check methods receive a
 * chosen element name and answer with smoke or fire. A first pick of "Hcl" leads through
 * ZincExperiment to the second set of objects, where Check2 waits for two Iodine or Zinc picks
 * before asking for water. Check3, and Check4 with "Sodium", report success to
 * QuestManager.targetKilled, while a wrong pick shows black smoke and ends in
 * QuestManager.GameOver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChemistryPracticle : MonoBehaviour {

    /// <summary>
    /// Experiment1Objects starts shown and Experiment2Objects hidden, and ZincExperiment swaps
    /// them. Next indexes Experiment2Objects[0] to [3], so that array needs at least four entries.
    /// </summary>
    public GameObject[] Experiment1Objects, Experiment2Objects, Experiment3Objects;
    public GameObject WaterObject, Water2Object, WaterBowl, TableObject;
    /// <summary>
    /// Items whose tag is rewritten by the tagging methods below; "Nothing" is the cleared state,
    /// and the other tag values mark the step in progress.
    /// </summary>
    public GameObject[] Elements;

    public GameObject SmokeWhite, SmokeBlack, Fire, SmokeBlack1, SmokeRed, SmokeBlack2, Chemical;
    public AudioClip ApplauseSound, LevelFailSound;
    /// <summary>
    /// Counts correct picks in Check2 across calls; it is not reset in this class, so Next starts
    /// only on the call that brings it to exactly 2.
    /// </summary>
    private int i;

    void Start()
    {
        SmokeWhite.gameObject.SetActive(false);
        SmokeBlack.gameObject.SetActive(false);
        TableObject.gameObject.SetActive(false);
        Chemical.gameObject.SetActive(false);
        Fire.gameObject.SetActive(false);
        WaterObject.gameObject.SetActive(false);
        Water2Object.gameObject.SetActive(false);
        WaterBowl.gameObject.SetActive(false);
        for (int i = 0; i < Experiment1Objects.Length; i++)
        {
            Experiment1Objects[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < Experiment2Objects.Length; i++)
        {
            Experiment2Objects[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < Experiment3Objects.Length; i++)
        {
            Experiment3Objects[i].gameObject.SetActive(false);
        }
        // Elements keep the "Nothing" tag until Instruction's timed messages end with Elementstag.
        ElementsUntag();
    }
    public void ElementsUntag()
    {
        for (int i = 0; i < Elements.Length; i++)
        {
            Elements[i].tag = "Nothing";
        }
    }
    public void Elementstag()
    {
        for (int i = 0; i < Elements.Length; i++)
        {
            Elements[i].tag = "Element";
        }
    }
    public void Elementstag2()
    {
        for (int i = 0; i < Elements.Length; i++)
        {
            Elements[i].tag = "Element2";
        }
    }
    public void Elementstag3()
    {
        for (int i = 0; i < Elements.Length; i++)
        {
            Elements[i].tag = "Element4";
        }
    }
    public void Check(string ElementName)
    {
        StartCoroutine(ChecKDelay(ElementName));
    }
    /// <summary>
    /// Hides the notify panel, waits 2 s, then compares the exact, case-sensitive name. "Hcl" shows
    /// white smoke and starts the second experiment 1 s later. Any other name, including "HCl",
    /// shows black smoke and calls GameOver 1 s later.
    /// </summary>
    IEnumerator ChecKDelay(string ElementName)
    {
        GetComponent<QuestManager>().NotifyPanelOff();
        yield return new WaitForSeconds(2f);        
        print(ElementName);

        if (ElementName == "Hcl")
        {
            SmokeWhite.gameObject.SetActive(true);
            yield return new WaitForSeconds(1f);
            NewExperiment();
        }
        else
        {
            SmokeBlack.gameObject.SetActive(true);
            yield return new WaitForSeconds(1f);
            GetComponent<QuestManager>().GameOver();
        }
    }
    public void NewExperiment()
    {
        StartCoroutine(ZincExperiment());
    }
    IEnumerator ZincExperiment()
    {
        if (ApplauseSound)
        {
            GetComponent<AudioSource>().PlayOneShot(ApplauseSound, 1f);
        }
        // Elements stay untagged through the whole transition and get "Element2" only at the end,
        // about 9 s after this coroutine starts (2 + 1 + 2 + 2 + 2).
        ElementsUntag();
        yield return new WaitForSeconds(2f);
        GetComponent<Fadeinout>().Enter();
        yield return new WaitForSeconds(1f);
        SmokeWhite.gameObject.SetActive(false);
        for (int i = 0; i < Experiment1Objects.Length; i++)
        {
            Experiment1Objects[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < Experiment2Objects.Length; i++)
        {
            Experiment2Objects[i].gameObject.SetActive(true);
        }
        yield return new WaitForSeconds(2f);
        GetComponent<QuestManager>().NotifyPanel.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyText.text = "Reaction between Zinc and Iodine";
        yield return new WaitForSeconds(2f);
        GetComponent<QuestManager>().NotifyText.text = "Select iodine and Zinc";
        yield return new WaitForSeconds(2f);
        Elementstag2();
    }
    public void Instruction()
    {
        StartCoroutine(InstrucionDelay());
        
    }
    /// <summary>
    /// After a 1 s delay, shows five messages 2 s apart, so the elements receive the "Element" tag
    /// about 11 s after Instruction is called.
    /// </summary>
    IEnumerator InstrucionDelay()
    {
        yield return new WaitForSeconds(1f);
        GetComponent<QuestManager>().NotifyPanel.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyText.text = "Welcome to the Chemistry Lab";
        yield return new WaitForSeconds(2f);
        GetComponent<QuestManager>().NotifyText.text = "We Will Make CorbonDioxide  CaCO3+ HCl -> CaCl2 + CO2 + H2O";
        yield return new WaitForSeconds(2f);
        GetComponent<QuestManager>().NotifyText.text = "We have already put caco3 in jar";
        yield return new WaitForSeconds(2f);
        GetComponent<QuestManager>().NotifyText.text = "Now Select the Other Element";
        yield return new WaitForSeconds(2f);
        GetComponent<QuestManager>().NotifyText.text = "Select Hcl";
        yield return new WaitForSeconds(2f);
        Elementstag();

    }
    public void Check2(string ElementName)
    {
        StartCoroutine(check2Delay(ElementName));
    }
    /// <summary>
    /// Chemicalon starts for every name, right or wrong, so the chemical appears 1 s later either
    /// way. Iodine and Zinc each add one to i: Zinc then Iodine gives 1, then 2, and starts Next,
    /// and the same name sent twice also reaches 2. Any other name shows SmokeBlack1 after 1 s and
    /// runs Failed.
    /// </summary>
    IEnumerator check2Delay(string ElementName)
    {
        yield return new WaitForSeconds(0f);
        print(ElementName);
        StartCoroutine(Chemicalon());
        if (ElementName == "Iodine" || ElementName == "Zinc")
        {
            i++;
            if (i == 2)
            {
                StartCoroutine(Next());
            }
        }
        else
        {
            yield return new WaitForSeconds(1f);
            SmokeBlack1.gameObject.SetActive(true);
            StartCoroutine(Failed());
        }
    }
    /// <summary>
    /// Shared failure ending for Check2 and Check4: controls off, the fail sound if one is set,
    /// panel off, then GameOver after 2 s.
    /// </summary>
    IEnumerator Failed()
    {
        GetComponent<QuestManager>().ControlsOff();
        if (LevelFailSound)
        {
            GetComponent<AudioSource>().PlayOneShot(LevelFailSound, 1f);
        }
        GetComponent<QuestManager>().NotifyPanelOff();
        yield return new WaitForSeconds(2f);
        GetComponent<QuestManager>().GameOver();
    }
    IEnumerator Chemicalon()
    {
        yield return new WaitForSeconds(1f);
        Chemical.gameObject.SetActive(true);
    }
    IEnumerator Next()
    {
        // Runs 2 s after the second correct pick and changes NotifyText without turning
        // NotifyPanel on again; ZincExperiment left the panel on.
        yield return new WaitForSeconds(2f);

        Experiment2Objects[0].gameObject.SetActive(false);
        Experiment2Objects[1].gameObject.SetActive(false);
        Experiment2Objects[2].gameObject.SetActive(false);
        Experiment2Objects[3].gameObject.SetActive(true);
        WaterObject.gameObject.SetActive(true);
        Water2Object.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyText.text = "Now Put Some Water";
    }
    public void Check3()
    {
        StartCoroutine(Check3Next());
    }
    /// <summary>
    /// There is no wrong-answer branch: every call untags the elements, shows red smoke after 1 s
    /// and hands a newly created GameObject named "Success" to QuestManager.targetKilled.
    /// </summary>
    IEnumerator Check3Next()
    {
        ElementsUntag();
        if (ApplauseSound)
        {
            GetComponent<AudioSource>().PlayOneShot(ApplauseSound, 1f);
        }
        yield return new WaitForSeconds(1f);
        SmokeRed.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyPanelOff();
        print("succcess");
        GameObject Pass = new GameObject("Success");
        GetComponent<QuestManager>().targetKilled(Pass);
    }
    public void Check4(string ElementName)
    {
        StartCoroutine(Check4Delay(ElementName));
    }
    /// <summary>
    /// Compares with "Sodium" after 1 s. A wrong name waits another 1 s before SmokeBlack2 and
    /// Failed, so failure shows 2 s after the pick.
    /// </summary>
    IEnumerator Check4Delay(string ElementName)
    {
        yield return new WaitForSeconds(1f);
        print(ElementName);
        if (ElementName == "Sodium")
        {
            StartCoroutine(check4Next());
        }
        else
        {
            yield return new WaitForSeconds(1f);
            SmokeBlack2.gameObject.SetActive(true);
            StartCoroutine(Failed());
        }
    }
    /// <summary>
    /// Same success report as Check3, but with fire, and with controls turned off before
    /// targetKilled.
    /// </summary>
    IEnumerator check4Next()
    {
        if (ApplauseSound)
        {
            GetComponent<AudioSource>().PlayOneShot(ApplauseSound, 1f);
        }
        GetComponent<QuestManager>().NotifyPanelOff();


        yield return new WaitForSeconds(1f);
        Fire.gameObject.SetActive(true);
        GetComponent<QuestManager>().ControlsOff();
        print("succcess");
        GameObject Pass = new GameObject("Success");
        GetComponent<QuestManager>().targetKilled(Pass);
    }
    void Update()
    {

    }
}
