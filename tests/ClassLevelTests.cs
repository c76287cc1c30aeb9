/*
 * Drives the main-scene class levels and checks each one's win and loss paths: the chemistry lab
 * (level 2), the formula quiz (3), the dance and exercise rounds (4 and 6), the ball throw (7) and
 * the race (8). Every test enters its level through Level, then sends taps and clicks as text
 * commands and advances the clock with Wait. Each wait runs just past the delay the level's
 * scripts are expected to use, so the order and length of the Do and Wait calls matter. A win
 * always shows up as the Success text reading "0".
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClassLevelTests : GameTest
{
    /// <summary>
    /// Plays level n from Class Selection, then waits the intro plus a 0.1 s margin so the info box
    /// is surely up before its OK button is clicked. For example, Level(2, 9) runs the clock 9.1 s
    /// before the click. The QuestManager is looked up after the click.
    /// </summary>
    QuestManager Level(int n, float intro)
    {
        Play(n);
        Wait(intro + 0.1f);
        Assert.True(Active("InfoBox"));
        Do("click QuestManager.Startok");
        return Get<QuestManager>();
    }

    /// <summary>
    /// Shared start for the chemistry tests. Tapping the table switches to the lab view, which
    /// turns off the table point and the light and sets the camera field of view to 70. After 11.1
    /// s more, the prompt asks for Hcl and Hcl carries the tag Element, which the later taps rely
    /// on.
    /// </summary>
    void OpenLab()
    {
        Level(2, 9);
        Assert.True(Active("TablePoint"));
        Do("tap Table");
        Assert.True(Active("LabTable"));
        Assert.False(Active("TablePoint") || Active("DirectionLight"));
        Assert.Equal(70, Find("Main Camera").GetComponent<Camera>().fieldOfView);
        Wait(11.1f);
        Assert.Equal("Select Hcl", Text("NotifyText"));
        Assert.Equal("Element", Find("Hcl").tag);
    }

    [Fact]
    public void ChemistryLabWonThroughTheWater()
    {
        OpenLab();
        // Hcl is the right first pick: its reaction animator starts, and Zinc keeps the tag
        // Nothing until the reaction is over.
        Do("tap Hcl");
        Assert.True(Find("HclReaction").GetComponent<Animator>().enabled);
        Assert.Equal("Nothing", Find("Zinc").tag);
        Wait(2.1f);
        Assert.True(Active("SmokeWhite"));
        // White smoke shows by 2.1 s. By 12.1 s the first zinc set is up and Zinc is tagged
        // Element2, which makes it the next pick.
        Wait(10f);
        Assert.True(Active("ZincSet0"));
        Assert.Equal("Element2", Find("Zinc").tag);
        // Tapping Iodine and then Zinc leads, 2.1 s later, to the water step: zinc set 3 replaces
        // set 0 and the prompt changes.
        Do("tap Iodine");
        Do("tap Zinc");
        Wait(2.1f);
        Assert.True(Active("Water") && Active("ZincSet3"));
        Assert.False(Active("ZincSet0"));
        Assert.Equal("Now Put Some Water", Text("NotifyText"));
        Do("tap Water");
        Wait(1.1f);
        Assert.True(Active("SmokeRed"));
        Assert.Equal("0", Text("Success"));
    }

    [Fact]
    public void ChemistryLabLostOnAWrongElement()
    {
        OpenLab();
        // H2SO4 as the first pick gives black smoke by 2.1 s and the game-over screen about 4 s
        // after that.
        Do("tap H2SO4");
        Wait(2.1f);
        Assert.True(Active("SmokeBlack"));
        Wait(4f);
        Assert.True(Active("GameOver"));
    }

    [Fact]
    public void ChemistryLabWrongSecondPickFails()
    {
        OpenLab();
        Do("tap Hcl");
        // The 12.1 s wait covers the 2.1 s smoke and 10 s zinc delays of the win path, so this
        // second Hcl tap comes when Zinc is the expected pick and counts as wrong.
        Wait(12.1f);
        Do("tap Hcl");
        Wait(1.1f);
        Assert.True(Active("SmokeBlack1") && Active("ChemicalLiquid"));
        Wait(5f);
        Assert.True(Active("GameOver"));
    }

    [Fact]
    public void SodiumWinsTheFireExperiment()
    {
        OpenLab();
        // Sodium as the first pick goes straight to fire and a win within 2.1 s, with no later
        // steps.
        Do("tap Sodium");
        Wait(2.1f);
        Assert.True(Active("Fire"));
        Assert.Equal("0", Text("Success"));
    }

    [Fact]
    public void AnotherFireElementFails()
    {
        OpenLab();
        // Potassium fails through its own smoke object, SmokeBlack2, then game over.
        Do("tap Potassium");
        Wait(2.1f);
        Assert.True(Active("SmokeBlack2"));
        Wait(5f);
        Assert.True(Active("GameOver"));
    }

    /// <summary>
    /// Plays one quiz round. It asks for a new formula and reads the chosen Formulas entry through
    /// lab.value, checking that the shown question matches it and that its first and fourth element
    /// buttons are visible. It then answers with the two correct element names, or twice with the
    /// name Nothing as a wrong answer, and waits 2.1 s for the check.
    /// </summary>
    void Round(ChemistryLab lab, bool right)
    {
        Do("click ChemistryLab.NewFormula");
        ChemistryLab.Formulas f = lab.Formula[lab.value];
        Assert.Equal(f.Ques, Text("Formula"));
        Assert.True(f.Elemt1.activeSelf && f.Elemt4.activeSelf);
        Do("click ChemistryLab.Checkanswer " + (right ? f.CorrectElemt1.name : "Nothing"));
        Do("click ChemistryLab.Checkanswer " + (right ? f.CorrectElemt2.name : "Nothing"));
        Wait(2.1f);
    }

    [Fact]
    public void FormulaQuizWonWithTwoRightFormulas()
    {
        QuestManager qm = Level(3, 4);
        ChemistryLab lab = Get<ChemistryLab>();
        Round(lab, true);
        // One right round raises CorrectQuestion to 1. Five seconds later the FormulaNo text reads
        // 2 with no further NewFormula click, so the second round answers the current formula
        // directly.
        Assert.Equal(1, lab.CorrectQuestion);
        Wait(5f);
        Assert.Equal("2", Text("FormulaNo"));
        Do("click ChemistryLab.Checkanswer " + lab.Formula[lab.value].CorrectElemt1.name);
        Do("click ChemistryLab.Checkanswer " + lab.Formula[lab.value].CorrectElemt2.name);
        // 7.1 s after the second right answer the win shows and the formula panel is closed. 4.2 s
        // later the success box appears, not game over.
        Wait(7.1f);
        Assert.Equal("0", Text("Success"));
        Assert.False(Active("FormulaPanel"));
        Wait(4.2f);
        Assert.False(Active("GameOver"));
        Assert.True(Active("SuccessBox"));
    }

    [Fact]
    public void FormulaQuizLostWhenQuestionsRunOut()
    {
        Level(3, 4);
        ChemistryLab lab = Get<ChemistryLab>();
        Round(lab, false);
        // The first wrong round through Round and two more here, each after the same 5 s gap, make
        // three wrong rounds. CorrectQuestion stays 0 and the loss screen follows 8.1 s after the
        // last check.
        for (int i = 0; i < 2; i++)
        {
            Wait(5f);
            Do("click ChemistryLab.Checkanswer Nothing");
            Do("click ChemistryLab.Checkanswer Nothing");
            Wait(2.1f);
        }
        Wait(8.1f);
        Assert.Equal(0, lab.CorrectQuestion);
        Assert.True(Active("GameOver"));
    }

    /// <summary>
    /// Levels 4 and 6 share this start. The exercise panel stays hidden until 10.1 s after the info
    /// box is closed, and the audio clip tells the two levels apart: DanceMusic for 4 and
    /// ExerciseMusic otherwise.
    /// </summary>
    void StartDance(int level)
    {
        Level(level, 9);
        Assert.False(Active("ExercisePanel"));
        Wait(10.1f);
        Assert.True(Active("ExercisePanel"));
        Assert.Equal(level == 4 ? "DanceMusic" : "ExerciseMusic", Get<QuestManager>().GetComponent<AudioSource>().clip.name);
    }

    /// <summary>
    /// Clicks the three shown steps in order. For a wrong round the second click repeats the first
    /// step's text, so the sequence is wrong unless Step1 and Step2 happen to show the same text.
    /// </summary>
    void Press(bool right)
    {
        string[] steps = { Text("Step1"), Text("Step2"), Text("Step3") };
        if (!right) steps[1] = steps[0];
        foreach (string step in steps) Do("click Exercise.CheckButtonClick " + step);
    }

    [Fact]
    public void DanceWonAfterFiveRounds()
    {
        StartDance(4);
        Exercise ex = Get<Exercise>();
        // Each right round raises LevelSuccess by one, for example to 4 after the fourth. The
        // fifth round stops the timer (TimeStart false), and about a second later the win shows
        // with the hero animator's Win flag set.
        for (int i = 0; i < 4; i++) { Press(true); Assert.Equal(i + 1, ex.LevelSuccess); }
        Press(true);
        Assert.False(ex.TimeStart);
        Wait(1.1f);
        Assert.Equal("0", Text("Success"));
        Assert.True(Find("HeroModel").GetComponent<Animator>().GetBool("Win"));
    }

    [Fact]
    public void ExerciseLostOnAWrongRoundAndATimeout()
    {
        StartDance(6);
        // One wrong round counts in levelfail without ending the game. The timeout is checked on
        // both sides of 5 s: death is still false at 4.9 s and true by 5.1 s, and game over comes
        // 3.1 s after that.
        Press(false);
        Assert.Equal(1, Get<Exercise>().levelfail);
        Assert.False(Active("GameOver"));
        Wait(4.9f);
        Assert.False(Get<QuestManager>().death);
        Wait(0.2f);
        Assert.True(Get<QuestManager>().death);
        Wait(3.1f);
        Assert.True(Active("GameOver"));
    }

    [Fact]
    public void MissesCostLives()
    {
        StartDance(6);
        // Each pass shows the miss target and clicks OffObject; the target must be hidden again
        // within 3.1 s. After three passes the Misses text reads 0 and death is set.
        for (int i = 0; i < 3; i++)
        {
            Find("MissTarget").SetActive(true);
            Do("click OffObjects.OffObject");
            Wait(3.1f);
            Assert.False(Active("MissTarget"));
        }
        Assert.Equal("0", Text("Misses"));
        Assert.True(Get<QuestManager>().death);
        // The time bar's fill is sampled and checked again 6 s later, to show that it stops
        // changing once death is set.
        float fill = Find("TimeBar").GetComponent<Image>().fillAmount;
        Wait(6f);
        Assert.Equal(fill, Find("TimeBar").GetComponent<Image>().fillAmount);
    }

    /// <summary>
    /// Sets the throw bar before the hit click, then waits 7.1 s for the throw to finish. The tests
    /// treat 0.5 as a scoring value and 0.1 or 0.9 as misses.
    /// </summary>
    void Throw(float barValue)
    {
        Find("ThrowBar").GetComponent<Scrollbar>().value = barValue;
        Do("click ThrowBall.BallHit");
        Wait(7.1f);
    }

    [Fact]
    public void BallThrowWonWithFourGoals()
    {
        Level(7, 4);
        // The throw controls appear 6.1 s after the info box closes, with 6 throws left and the
        // hero moved to ThrowPosition.
        Wait(6.1f);
        Assert.True(Active("ThrowBar") && Active("HitButton"));
        Assert.Equal("6", Text("ThrowsLeft"));
        Assert.Equal(Find("ThrowPosition").transform.position, Find("Hero").transform.position);
        // A 0.9 throw misses and leaves 4 goals to get. Four throws at 0.5 then bring GoalsLeft to
        // 0, which is a win.
        Throw(0.9f);
        Assert.Equal("4", Text("GoalsLeft"));
        for (int i = 0; i < 4; i++) Throw(0.5f);
        Assert.Equal("0", Text("GoalsLeft"));
        Assert.Equal("0", Text("Success"));
    }

    [Fact]
    public void BallThrowLostWhenThrowsRunOut()
    {
        Level(7, 4);
        Wait(6.1f);
        // Alternating 0.1 and 0.9 uses all 6 throws without a goal, and game over follows 3.1 s
        // later.
        for (int i = 0; i < 6; i++) Throw(i % 2 == 0 ? 0.1f : 0.9f);
        Assert.Equal("0", Text("ThrowsLeft"));
        Assert.Equal("4", Text("GoalsLeft"));
        Wait(3.1f);
        Assert.True(Active("GameOver"));
    }

    /// <summary>
    /// Starts level 8 and checks the countdown: Count3 is up at 4.9 s and the Left and Right
    /// buttons by 5.1 s. A lone Left press as the first tap must leave the racer at z 0. Then it
    /// taps Right, Left, Right and so on every tapEvery seconds, for at most 60 taps, and stops
    /// early once death is set or the Success text is no longer "1".
    /// </summary>
    void Race(float tapEvery)
    {
        Level(8, 7);
        Wait(4.9f);
        Assert.True(Active("Count3"));
        Assert.False(Active("Left"));
        Wait(0.2f);
        Assert.True(Active("Left") && Active("Right"));
        Do("click Running.Left");
        Wait(1f);
        Assert.Equal(0, Find("Racer").transform.position.z, 2);
        for (int i = 0; i < 60 && !Get<QuestManager>().death && Text("Success") == "1"; i++)
        {
            Do("click Running." + (i % 2 == 0 ? "Right" : "Left"));
            Wait(tapEvery);
        }
    }

    [Fact]
    public void RaceWonByAlternatingTaps()
    {
        // Taps every 0.5 s win the race, and the racer is first in the Positions list.
        Race(0.5f);
        Assert.Equal("0", Text("Success"));
        Assert.Equal(Find("Racer"), Find("Racer").GetComponent<Running>().Positions[0]);
    }

    [Fact]
    public void RaceLostWhenTheKidsFinishFirst()
    {
        // Taps every 3 s are too slow: Success stays "1", Positions holds five entries, and game
        // over follows 3.1 s later.
        Race(3f);
        Assert.Equal("1", Text("Success"));
        Assert.Equal(5, Find("Racer").GetComponent<Running>().Positions.Count);
        Wait(3.1f);
        Assert.True(Active("GameOver"));
    }
}
