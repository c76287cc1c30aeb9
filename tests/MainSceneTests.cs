/*
 * Drives the main level through its quest flow: each fact starts a level with Play, moves the
 * clock forward with Wait, presses UI handlers with Do, and reads scene state through Active and
 * Text. Together the facts fix the delays between a win or a loss and the panel that follows it,
 * the score and unlock written to PlayerPrefs, and the scene loaded afterwards. The quiz facts
 * share StartQuiz and work out the right option from the question label, so they depend on the two
 * operands staying at words 2 and 4 of that label.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainSceneTests : GameTest
{
    [Fact]
    public void WinningALevelScoresUnlocksAndReturnsToClassSelection()
    {
        // Seeded to 100 so that the later check for 300 shows a level-3 win adds 200 to the stored
        // total rather than overwriting it.
        PlayerPrefs.SetInt("TotalScore", 100);
        QuestManager qm = Play(3);
        Assert.True(Active("Success"));
        // The Success label counts the objectives still open: "1" here, and "0" once a GameObject
        // named Success is passed to targetKilled.
        Assert.Equal("1", Text("Success"));
        Assert.False(Active("Door"));
        // The quest id is expected to match the level number passed to Play.
        Assert.Equal(3, qm.getQuestID());
        // The InfoBox with the quest statement shows about four seconds after the level starts.
        Wait(4f);
        Assert.True(Active("InfoBox"));
        Assert.Equal(Get<Quests>().getStatement(), Text("InfoBoxText"));
        Do("click QuestManager.Startok");
        Assert.False(Active("InfoBox"));
        Assert.True(Active("TeacherLevel3Canvas"));
        Assert.Equal("Welcome to the Math Class", Text("NotifyText"));

        qm.targetKilled(new GameObject("Success"));
        Assert.Equal("0", Text("Success"));
        // Waiting 3.9 and then 0.2 seconds pins the success box to between 3.9 and 4.1 seconds
        // after the last objective.
        Wait(3.9f);
        Assert.False(Active("SuccessBox"));
        Wait(0.2f);
        Assert.True(Active("SuccessBox"));
        // While the success box is shown, time runs at 0.001 rather than stopping completely;
        // hideSuccessStartNext restores it to 1.
        Assert.Equal(0.001f, Time.timeScale);
        Do("click QuestManager.hideSuccessStartNext");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(300, PlayerPrefs.GetInt("TotalScore"));
        // A level-3 win is expected to set Class4 to 1, the class after the level just won.
        Assert.Equal(1, PlayerPrefs.GetInt("Class4"));
        Wait(0.1f);
        Assert.Equal("Class Selection", Host.CurrentScene);
    }

    [Fact]
    public void LevelsTwoAndTenEndInTheRateBox()
    {
        QuestManager qm = Play(2);
        qm.targetKilled(new GameObject("Success"));
        Wait(4.1f);
        // For level 2 the success flow opens RateBox in place of SuccessBox after the same delay
        // of about four seconds.
        Assert.True(Active("RateBox"));
        Assert.False(Active("SuccessBox"));
        Do("click QuestManager.RateUs");
        // The rating link is built from ids.PACKAGE_NAME and is checked through the log.
        Assert.True(Logged("[url] market://details?id=" + ids.PACKAGE_NAME));
        Wait(0.1f);
        Assert.Equal("Class Selection", Host.CurrentScene);
    }

    [Fact]
    public void PastTheLastQuestTheGameIsCompleted()
    {
        // Level 11 is past the last quest, so the game-over panel plays its open animation with
        // the completion text and swaps that text after about three seconds.
        Play(11);
        Assert.Equal("Game Completed !", Text("GameOverPanelText"));
        Assert.Equal("GameOver_Open", Find("GameOverPanel").GetComponent<Animation>().playing);
        Wait(3.1f);
        Assert.Equal("FROM NOW, ROBOT RULES !", Text("GameOverPanelText"));
    }

    [Fact]
    public void GameOverShowsThePanelThenTheSkipWindow()
    {
        QuestManager qm = Play(1);
        Wait(4.1f);
        Do("click QuestManager.Startok");
        qm.GameOver();
        // GameOver is expected to hide both the Pause and the Info objects at once.
        Assert.False(Active("Pause") || Active("Info"));
        Assert.Equal("Touch the Objects to Perform actions", Text("PauseText"));
        // The GameOver panel appears between 2.9 and 3.1 seconds after the call, and the joystick
        // is hidden while it is shown.
        Wait(2.9f);
        Assert.False(Active("GameOver"));
        Wait(0.2f);
        Assert.True(Active("GameOver"));
        Assert.False(Active("Joystick"));
        Do("click QuestManager.Revive");
        Assert.False(Active("GameOver"));
        // A second GameOver after a Revive shows SkipWindow; declining with SkipNo falls back to
        // the plain GameOver panel.
        qm.GameOver();
        Wait(3.2f);
        Assert.True(Active("SkipWindow"));
        Do("click QuestManager.SkipNo");
        Assert.False(Active("SkipWindow"));
        Assert.True(Active("GameOver"));

        Do("click QuestManager.Home");
        // Going Home is expected to leave Quest at 1 and QuestManager.skipvalue at 0 before
        // MainMenu loads.
        Assert.Equal(1, PlayerPrefs.GetInt("Quest"));
        Assert.Equal(0, QuestManager.skipvalue);
        Wait(0.1f);
        Assert.Equal("MainMenu", Host.CurrentScene);
    }

    [Fact]
    public void RestartLoadsTheLevelAgainAtFullSpeed()
    {
        QuestManager qm = Play(5);
        qm.showGameOver();
        Do("click QuestManager.Restart");
        // Restart writes the scene name to the Scene preference before loading, and a loading step
        // is logged on the way back to MainScene.
        Assert.Equal("MainScene", PlayerPrefs.GetString("Scene"));
        Wait(0.2f);
        Assert.True(Logged("[scene] Loading"));
        Assert.Equal("MainScene", Host.CurrentScene);
        Wait(4f);
        Assert.True(Active("InfoBox"));
    }

    [Fact]
    public void TimerShowsMinutesAndSeconds()
    {
        QuestManager qm = Play(1);
        // Level 1 starts with two minutes on the clock.
        Assert.Equal("02:00", Text("Timer"));
        // The expected strings show the seconds are rounded to the nearest second: 65.2 gives
        // 01:05, and 119.6 gives 02:00 rather than 01:59.
        qm.UpdateLevelTimer(65.2f);
        Assert.Equal("01:05", Text("Timer"));
        qm.UpdateLevelTimer(119.6f);
        Assert.Equal("02:00", Text("Timer"));
    }

    [Fact]
    public void PauseFreezesTimeAndInfoShowsTheStatement()
    {
        Play(1);
        Wait(4.1f);
        Do("click QuestManager.Startok");
        Wait(8.1f);
        Assert.True(Active("WhiteBoardPoint"));
        Do("click QuestManager.PauseMenu");
        // Pausing sets timeScale to 0 and hides the whiteboard hint, and Resume brings both back.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("PauseWindow"));
        Assert.False(Active("WhiteBoardPoint"));
        Do("click QuestManager.Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("PauseWindow"));
        Assert.True(Active("WhiteBoardPoint"));

        Do("click QuestManager.OpenInfoPanel");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(Get<Quests>().getStatement(), Text("QuestInfoPanelText"));
        // While the info panel is open, the whiteboard's tag is Nothing; closing the panel
        // restores MultipleChoice.
        Assert.Equal("Nothing", Find("WhiteBoard").tag);
        Do("click QuestManager.CloseInfoPanel");
        Assert.False(Active("QuestInfoPanel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("MultipleChoice", Find("WhiteBoard").tag);

        Do("click QuestManager.RateusPanel");
        Assert.True(Active("RateUsOnFailed"));
        Do("click QuestManager.ResumeRateusFailed");
        Assert.False(Active("RateUsOnFailed"));
    }

    [Fact]
    public void LevelZeroWalksTheHeroThroughTheDoor()
    {
        QuestManager qm = Play(0);
        // On level 0 the Door label is the only open objective, and a cutscene camera runs for
        // about four seconds before the InfoBox.
        Assert.Equal("1", Text("Door"));
        Assert.True(Active("CutSceneCam"));
        Wait(4f);
        Assert.False(Active("CutSceneCam"));
        Assert.True(Active("InfoBox"));
        Do("click QuestManager.Startok");
        Assert.Equal("Player", Find("Hero").tag);

        Do("tap LevelSelection");
        Wait(1.1f);
        Assert.True(Active("LevelSelectionPanel"));

        Do("tap MainDoor");
        Wait(1f);
        // The first tap on MainDoor moves the hero to (0, 0, 20); the second tap closes the Door
        // objective, and the success box follows about four seconds later.
        Assert.Equal(new Vector3(0, 0, 20), Find("Hero").transform.position);
        Do("tap MainDoor");
        Wait(3f);
        Assert.Equal("0", Text("Door"));
        Wait(4.1f);
        Assert.True(Active("SuccessBox"));
    }

    /// <summary>
    /// Sums words 2 and 4 of the question label and returns the letter of the option showing that
    /// sum, or null if none does. For example, operands 5 and 9 give "14", and if OptionC shows 14
    /// the result is "C".
    /// </summary>
    static string RightOption()
    {
        string[] q = Text("Question").Split(' ');
        string sum = (int.Parse(q[2]) + int.Parse(q[4])).ToString();
        foreach (string option in new[] { "A", "B", "C", "D" })
            if (Text("Option" + option) == sum) return option;
        return null;
    }

    static string WrongOption()
    {
        // Returns A whenever A is not the right option, and otherwise B.
        return RightOption() == "A" ? "B" : "A";
    }

    /// <summary>
    /// Brings a level to the open quiz panel: it dismisses the InfoBox, waits for the whiteboard
    /// hint, taps the whiteboard, and then waits 2.5 seconds before any answer is given.
    /// </summary>
    void StartQuiz(int level)
    {
        Play(level);
        Wait(4.1f);
        Do("click QuestManager.Startok");
        Wait(8.1f);
        Do("tap WhiteBoard");
        Assert.False(Active("WhiteBoardPoint"));
        Wait(1.1f);
        Assert.True(Active("MultipleChoicePanel"));
        // An empty OptionD shows the quiz offers only three choices here.
        Assert.True(string.IsNullOrEmpty(Text("OptionD")));
        Wait(2.5f);
    }

    [Fact]
    public void QuizWonWithEnoughRightAnswers()
    {
        StartQuiz(1);
        var seen = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 4; i++)
        {
            // Each of the four questions must differ from the ones before it.
            Assert.True(seen.Add(Text("Question")));
            // The first operand less 2 must be between 1 and 14, so that operand runs from 3 to
            // 16.
            int n = int.Parse(Text("Question").Split(' ')[2]) - 2;
            Assert.InRange(n, 1, 14);
            string right = RightOption();
            Do("click MultipleChoice.SelectOption" + right + " x");
            Assert.Equal(Get<MultipleChoice>().Correct, Find("CheckOption" + right).GetComponent<Image>().sprite);
            // Each answer marks its check image, then takes about 4.6 seconds before the next
            // question appears.
            Wait(4.6f);
        }
        Assert.Equal("4", Text("CorrectAnswers"));
        // The question counter is a Q, then a tab, then the number.
        Assert.Equal("Q\t4", Text("QuestionNo"));
        Assert.False(Active("MultipleChoicePanel"));
        Assert.Equal("0", Text("Success"));
    }

    [Fact]
    public void QuizLostAfterTooManyTries()
    {
        // On level 5, eight wrong answers in a row end the quiz, and GameOver shows about 0.6
        // seconds after the last one.
        StartQuiz(5);
        for (int i = 0; i < 8; i++)
        {
            Do("click MultipleChoice.SelectOption" + WrongOption() + " x");
            Assert.Equal(Get<MultipleChoice>().Wrong, Find("Check" + "Option" + WrongOption()).GetComponent<Image>().sprite);
            Wait(4.6f);
        }
        Wait(0.6f);
        Assert.False(Active("MultipleChoicePanel"));
        Assert.True(Active("GameOver"));
    }
}
