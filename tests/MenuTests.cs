/*
 * Checks the main menu scene: the intro video on first launch, the logo and loading-bar fills that
 * lead to the main canvas, the order in which buttons appear, the circling camera and scenery, and
 * what each menu button writes to PlayerPrefs, logs or loads. Menu clears PlayVideo.firstLaunch
 * before starting the scene, so only the facts that call Host.Start themselves see the intro
 * sequence.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    void Menu()
    {
        // Cleared first so the scene starts straight into the menu without the intro video.
        PlayVideo.firstLaunch = false;
        Host.Start("MainMenu");
        Wait(0.1f);
    }

    [Fact]
    public void IntroVideoPlaysOnFirstLaunchOnly()
    {
        Host.Start("MainMenu");
        Assert.True(Active("Video"));
        Assert.False(Active("LoadingCanvas"));
        // The video stays on for between 7.9 and 8.1 seconds, then hands over to LoadingCanvas.
        Wait(7.9f);
        Assert.True(Active("Video"));
        Wait(0.2f);
        Assert.False(Active("Video"));
        Assert.True(Active("LoadingCanvas"));
        // Loading the menu again after the video shows MainCanvas directly, with no loading canvas
        // and no video, and with the camera animator already running.
        Application.LoadLevel("MainMenu");
        Wait(0.1f);
        Assert.True(Active("MainCanvas"));
        Assert.False(Active("LoadingCanvas"));
        Assert.False(Active("Video"));
        Assert.True(Find("Main Camera").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void LogoFillsThenShowsTheMainCanvas()
    {
        Host.Start("MainMenu");
        // At a speed of 0.01 the logo is about half filled 9 seconds in and full by 10.2 seconds;
        // MainCanvas replaces the logo between 13.9 and 14.1 seconds.
        Find("LoadingCanvas").GetComponent<LoadingOnMainMenu>().Speed = 0.01f;
        Wait(9f);
        Assert.InRange(Find("LogoFiller").GetComponent<Image>().fillAmount, 0.4f, 0.6f);
        Wait(1.2f);
        Assert.Equal(1f, Find("LogoFiller").GetComponent<Image>().fillAmount);
        Wait(3.7f);
        Assert.False(Active("MainCanvas"));
        Wait(0.2f);
        Assert.True(Active("MainCanvas"));
        Assert.False(Active("Logo"));
    }

    [Fact]
    public void LoadingBarFillsThenOpensTheMenu()
    {
        Host.Start("MainMenu");
        Wait(8.1f);
        // Ads are initialised and the banner requested by 8.1 seconds, just after the video ends.
        Assert.True(Logged("[ads] initialize True"));
        Assert.True(Logged("[ads] ShowBanner 0"));
        Wait(2.5f);
        // The bar is about half full at 10.6 seconds; the camera animator stays off until loading
        // finishes, by 13.2 seconds.
        Assert.InRange(Find("LoadingBar").GetComponent<Image>().fillAmount, 0.45f, 0.55f);
        Assert.False(Find("Main Camera").GetComponent<Animator>().enabled);
        Wait(2.6f);
        Assert.False(Active("LoadingCanvas"));
        Assert.True(Active("MainCanvas"));
        Assert.True(Find("Main Camera").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void MenuButtonsDoWhatTheySay()
    {
        // With Unlock at 1 the lock panel stays hidden, and starting the menu leaves Tutorial at
        // 1.
        mainmenu.Unlock = 1;
        Menu();
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
        Assert.False(Active("LockPanel"));
        Assert.False(Active("ExitCanvas"));

        Do("click mainmenu.Exitscreen");
        Assert.True(Active("ExitCanvas"));
        Assert.True(Logged("[ads] ShowInterstitial 1"));
        Do("click mainmenu.noexit");
        Assert.False(Active("ExitCanvas"));
        // The Escape key opens the exit canvas as the Exitscreen button does.
        Host.PressKey(KeyCode.Escape);
        Wait(0.1f);
        Assert.True(Active("ExitCanvas"));

        Do("click mainmenu.Rateus");
        Assert.True(Logged("[url] market://details?id=" + ids.PACKAGE_NAME));
        Do("click mainmenu.more");
        Assert.True(Logged("[url] " + ids.MORE_APPS_URL));

        PlayerPrefs.SetInt("TotalScore", 500);
        PlayerPrefs.SetInt("FreeModeLock", 1);
        PlayerPrefs.SetInt("Tutorial", 0);
        // Reset is expected to zero TotalScore, set Tutorial to 1, delete the FreeModeLock key and
        // set mainmenu.Unlock back to 0.
        Do("click mainmenu.Reset");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
        Assert.False(PlayerPrefs.HasKey("FreeModeLock"));
        Assert.Equal(0, mainmenu.Unlock);

        Do("click mainmenu.Player2");
        Wait(0.1f);
        Assert.Equal(1, mainmenu.choice);
        // choice is set to 1, but the InAppPurchase scene cannot be loaded, so the host stays on
        // MainMenu and logs the failure.
        Assert.Contains(Host.Log, l => l.Contains("'InAppPurchase' couldn't be loaded"));
        Assert.Equal("MainMenu", Host.CurrentScene);

        Do("click mainmenu.Exit");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void LockPanelFollowsUnlock()
    {
        Menu();
        Assert.True(Active("LockPanel"));
    }

    [Fact]
    public void PlayStoresTheQuestAndOpensClassSelection()
    {
        Menu();
        PlayerPrefs.SetInt("Quest", 3);
        Do("click mainmenu.PlayLevel");
        Assert.True(Logged("[ads] ShowInterstitial 0"));
        // PlayLevel shows an interstitial and resets Quest to 0 before opening Class Selection.
        Assert.Equal(0, PlayerPrefs.GetInt("Quest"));
        Wait(0.1f);
        Assert.Equal("Class Selection", Host.CurrentScene);
    }

    [Fact]
    public void ButtonsRevealWithPlayLast()
    {
        Menu();
        Assert.False(Active("Play"));
        Assert.False(Active("Reset"));
        Assert.False(Active("Youtube"));
        Assert.True(Active("Twitter") && Active("Share") && Active("Facebook") && Active("Exit") && Active("RateUs") && Active("More"));
        // The social and exit buttons show at once, while Play appears only between 1.8 and 2.1
        // seconds in.
        Wait(1.8f);
        Assert.False(Active("Play"));
        Wait(0.3f);
        Assert.True(Active("Play"));
    }

    [Fact]
    public void SceneryLoopsAndTheCameraCircles()
    {
        Menu();
        Transform cam = Find("Main Camera").transform;
        Vector3 start = cam.position;
        Wait(4.4f);
        Vector3 now = cam.position;
        // The angle between the camera's start and current positions, projected flat onto the x-z
        // plane, is found from the dot product of the two unit vectors and converted to degrees.
        double angle = System.Math.Acos(Vector3.Dot(new Vector3(start.x, 0, start.z).normalized, new Vector3(now.x, 0, now.z).normalized)) * 180 / System.Math.PI;
        // A quarter turn at radius 10 in 4.4 seconds is about 20.5 degrees per second.
        Assert.InRange(angle, 88, 92);
        Assert.Equal(10f, new Vector3(now.x, 0, now.z).magnitude, 2);

        Animator kid = Find("Kid1").GetComponent<Animator>();
        Transform jet = Find("Jet").transform;
        // The kids start celebrating between 5.8 and 6.0 seconds after the menu starts.
        Wait(1.4f);
        Assert.False(kid.GetBool("Celeb1"));
        Wait(0.2f);
        Assert.True(kid.GetBool("Celeb1"));
        Assert.True(Find("Kid2").GetComponent<Animator>().GetBool("Celeb2"));
        // The jet is around z 12 at that moment, and then settles and stays near z 0 over the next
        // eight seconds.
        Assert.InRange(jet.position.z, 11, 13);
        Wait(4f);
        Assert.InRange(jet.position.z, 0, 0.5f);
        Wait(4f);
        Assert.InRange(jet.position.z, 0, 0.5f);
    }
}
