/*
 * Checks the Class Selection scene: which class locks show for the saved PlayerPrefs keys, buying
 * a class with score or with a rewarded video, the move to the main scene through Loading, the bus
 * tutorial and the Android back key. Selection sets the Tutorial key before starting the scene, so
 * each test chooses between the tutorial and the plain class panel. Any PlayerPrefs values set
 * before Selection are the ones the scene finds when it starts.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class ClassSelectionTests : GameTest
{
    /// <summary>
    /// Tutorial 1 plays the bus tutorial and 0 shows the class panel at once. The 0.1 s wait lets
    /// the scene's start-up run.
    /// </summary>
    void Selection(int tutorial = 0)
    {
        PlayerPrefs.SetInt("Tutorial", tutorial);
        Host.Start("Class Selection");
        Wait(0.1f);
    }

    [Fact]
    public void LocksFollowTheKeysAndScoreBuysAClass()
    {
        // With 400 points saved, the scene is expected to mark class 1 unlocked, leave class 8
        // locked and show the score.
        PlayerPrefs.SetInt("TotalScore", 400);
        Selection();
        Assert.Equal(1, PlayerPrefs.GetInt("Class1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Class8"));
        Assert.False(Active("Lock1"));
        Assert.True(Active("Lock2") && Active("Lock8"));
        Assert.Equal("400", Text("Score"));

        // Class 4 opens the watch-video panel instead of the score unlock, and No closes it.
        Do("click ClassSelection.CheckPanel 4");
        Assert.True(Active("CanvasWatchVideo"));
        Assert.False(Active("CanvasUnlock"));
        Do("click ClassSelection.No");
        Assert.False(Active("CanvasWatchVideo"));

        // Class 3 can be bought with score: 400 minus 300 leaves 100, which is saved and shown,
        // and Class3 is set to 1.
        Do("click ClassSelection.CheckPanel 3");
        Assert.True(Active("CanvasUnlock"));
        Do("click ClassSelection.UnlockScore");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("100", Text("Score"));
        Assert.False(Active("CanvasUnlock"));
        Assert.Equal(1, PlayerPrefs.GetInt("Class3"));
        Assert.False(Active("Lock3"));

        // AllUnlock clears every lock. Reset restores them all except class 1, which stays open.
        Do("click ClassSelection.AllUnlock");
        Assert.False(Active("Lock8"));
        Do("click ClassSelection.Reset");
        Assert.True(Active("Lock3") && Active("Lock8"));
        Assert.False(Active("Lock1"));
    }

    [Fact]
    public void SavedUnlocksSurviveTheNextVisit()
    {
        // An unlock saved before the visit shows class 4 open and leaves the other class keys at
        // 0.
        PlayerPrefs.SetInt("Class4", 1);
        Selection();
        Assert.False(Active("Lock4"));
        Assert.Equal(0, PlayerPrefs.GetInt("Class2"));
    }

    [Fact]
    public void RewardedVideoUnlocksOnlyWhenWatched()
    {
        Selection();
        // With no rewarded video ready, watchVideo unlocks nothing and the scene starts a second
        // time, as the two scene log lines show.
        Do("click ClassSelection.CheckPanel 2");
        Do("click ClassSelection.watchVideo");
        Wait(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("Class2"));
        Assert.Equal(2, Host.Log.FindAll(l => l == "[scene] Class Selection").Count);

        // Once a rewarded video is made available, the same two clicks unlock class 2 at once and
        // close the video panel.
        ConsoliAds.Instance.MakeRewardedVideoAvailableForTest();
        Do("click ClassSelection.CheckPanel 2");
        Do("click ClassSelection.watchVideo");
        Assert.Equal(1, PlayerPrefs.GetInt("Class2"));
        Assert.False(Active("Lock2"));
        Assert.False(Active("CanvasWatchVideo"));
    }

    [Fact]
    public void PlayLevelGoesThroughLoadingToTheMainScene()
    {
        Selection();
        // PlayLevel stores the level in the static levelno. The Loading scene is logged within
        // 0.04 s, and MainScene follows with the same level on its QuestManager.
        Do("click ClassSelection.PlayLevel 3");
        Assert.Equal(3, ClassSelection.levelno);
        Wait(0.04f);
        Assert.True(Logged("[scene] Loading"));
        Wait(0.1f);
        Assert.Equal("MainScene", Host.CurrentScene);
        Assert.Equal(3, Get<QuestManager>().levelno);
    }

    [Fact]
    public void TutorialPlaysTheBusScene()
    {
        // Starting with Tutorial 1 sets the key back to 0, so the tutorial plays only once. The
        // bus part runs on timers: the white screen by 4.1 s, the kid and second bus camera by 5.1
        // s, and by 10.1 s the bus is gone and the door instruction shows.
        Selection(1);
        Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
        Assert.True(Active("Environment"));
        Assert.True(Active("Bus") && Active("BusCamera0"));
        Assert.False(Active("Kid0") || Active("ClassSelectionPanel") || Active("DoorInstruction"));
        Wait(4.1f);
        Assert.True(Active("WhiteScreen"));
        Wait(1f);
        Assert.True(Active("Kid0") && Active("BusCamera1"));
        Assert.False(Active("BusCamera0"));
        Wait(5f);
        Assert.False(Active("Kid0") || Active("BusCamera1") || Active("Bus"));
        Assert.True(Active("DoorInstruction"));
    }

    [Fact]
    public void WithoutTutorialTheClassPanelShowsAtOnce()
    {
        Selection(0);
        Assert.True(Active("ClassSelectionPanel"));
        Assert.False(Active("Environment"));
    }

    [Fact]
    public void TwoTapsOnTheDoorWalkTheHeroToClass()
    {
        // The 10.1 s wait reaches the door instruction. The first tap on MainDoor must not move
        // the hero; the second starts the run animation and the walk, which ends about 4.5 s later
        // at x between 18.5 and 20 with the class instruction shown.
        Selection(1);
        Wait(10.1f);
        Vector3 start = Find("Hero").transform.position;
        Do("tap MainDoor");
        Wait(1f);
        Assert.Equal(start, Find("Hero").transform.position);
        Do("tap MainDoor");
        Assert.False(Active("DoorInstruction"));
        Assert.True(Find("HeroModel").GetComponent<Animator>().GetBool("run"));
        Wait(0.5f);
        Assert.NotEqual(start, Find("Hero").transform.position);
        Wait(4f);
        Assert.True(Active("ClassInstruction"));
        Assert.False(Find("HeroModel").GetComponent<Animator>().GetBool("run"));
        Assert.InRange(Find("Hero").transform.position.x, 18.5f, 20f);
        Do("tap LevelSelection");
        Assert.True(Active("ClassSelectionPanel"));
        Assert.False(Active("ClassInstruction"));
    }

    [Fact]
    public void BackOnAndroidGoesToTheMenu()
    {
        Selection();
        // Escape is the Android back key here, and it loads MainMenu.
        Host.PressKey(KeyCode.Escape);
        Wait(0.1f);
        Assert.Equal("MainMenu", Host.CurrentScene);
    }
}
