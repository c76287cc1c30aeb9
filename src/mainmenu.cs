/*
 * Runs the main menu. Start records a first-run tutorial flag, resets time scale, caches the
 * AudioSource and its clip, forces landscape, hides the exit and player-choice panels, and shows
 * the lock panel by the static Unlock value. Button handlers play a click sound, then load scenes,
 * open store links, clear saved progress or toggle the exit canvas. The static fields keep their
 * values across scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ;
using UnityEngine.Advertisements;

public class mainmenu : MonoBehaviour {

	public Canvas exitscreen;
	public AudioClip sound_touch;
	AudioSource audio;
	AudioClip defaultClip;
	public GameObject Playbutton;
	public GameObject Twitterbutton;
	public GameObject Morebutton;
	public GameObject Resetbutton;
	public GameObject Exitbutton;
	public GameObject YoutubeButton;
	public GameObject RateUsButton;
	public GameObject ExitCanvas;
	public GameObject PlayerchoicePanel;
	public static int choice;
	public static int Unlock;
	public GameObject LockPanel;
	public static int Playerselection;
	// Main menu initializations

	void Start () {

        // Tutorial is only written on first run here; Reset sets it back to 1.
        if (!PlayerPrefs.HasKey("Tutorial")) {

            PlayerPrefs.SetInt("Tutorial", 1);
            
        }
        PlayerchoicePanel.gameObject.SetActive(false);
        // Restores normal speed in case an earlier scene left time paused or slowed.
        Time.timeScale = 1.0f;
		audio = GetComponent<AudioSource>();
		audio.volume = 1f;
		defaultClip = audio.clip;

		Screen.orientation = ScreenOrientation.LandscapeLeft;
		ExitCanvas.gameObject.SetActive (false);
		// Unlock values other than 0 or 1 leave the lock panel as the scene has it.
		if (Unlock == 0) {
			LockPanel.gameObject.SetActive (true);
		}
		if (Unlock == 1) {
			LockPanel.gameObject.SetActive (false);
		}
		// A Playerselection of 1 starts PlayLevel once and is cleared, so a later return to the
		// menu stays here.
		if (Playerselection == 1) {
			Playerselection = 0;
			PlayLevel ();
        }
		
 }

	void Play_ButtonClickSound()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_touch,0.7f);
	}
	
	IEnumerator waitSeconds()
	{
		yield return new WaitForSeconds(0.1f);
		audio.clip = defaultClip;
		audio.loop = true;
		audio.Play();
	}

	void Update()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// GetKey is true on every frame Escape is held, so the canvas just stays active.
			if (Input.GetKey(KeyCode.Escape))
			{
				ExitCanvas.gameObject.SetActive (true);
			}
		}
	}
	// Onclick functions attatched to buttons

	public void PlayLevel()
	{
		ConsoliAds.Instance.ShowInterstitial(0);
        Play_ButtonClickSound();
		PlayerPrefs.SetInt("Quest", 0);
        Application.LoadLevel ("Class Selection");
    }
	public void Player1()
	{
		Play_ButtonClickSound();
		// Stores which player button was pressed, 0 or 1, before the purchase scene loads.
		choice = 0;
		Application.LoadLevel ("InAppPurchase");

	}
	public void Player2()
	{
		Play_ButtonClickSound();
		choice = 1;
		Application.LoadLevel ("InAppPurchase");

	}
	public void Reset()
	{
		Play_ButtonClickSound();
		PlayerPrefs.SetInt ("SavedQuest",0);
		Unlock = 0;
        PlayerPrefs.SetInt("Tutorial", 1);
        // Deleted rather than zeroed, so HasKey reports it as absent afterwards.
        PlayerPrefs.DeleteKey("FreeModeLock");
		
		PlayerPrefs.SetInt("car1",  0);
		PlayerPrefs.SetInt("car2",  0);
		PlayerPrefs.SetInt("car3",  0);
		PlayerPrefs.SetInt("car4",  0);

		PlayerPrefs.SetInt("TotalScore",0);
	}

	public void Exit()
	{
		Play_ButtonClickSound();
		Application.Quit();
	}
	public void Exitscreen()
	{
		Play_ButtonClickSound();
		ConsoliAds.Instance.ShowInterstitial(1);
		ExitCanvas.gameObject.SetActive (true);

	}
	public void noexit()
	{
		Play_ButtonClickSound();
		ExitCanvas.gameObject.SetActive (false);
	}
	public void Rateus()
	{
		Play_ButtonClickSound();
		Application.OpenURL("market://details?id=" + ids.PACKAGE_NAME);
	}

	public void more()
	{
		Play_ButtonClickSound();
		Application.OpenURL(ids.MORE_APPS_URL);
	}
	public void fb()
	{
		Play_ButtonClickSound();
    }
	public void twitter()
	{
		Play_ButtonClickSound();
	}
    

}
