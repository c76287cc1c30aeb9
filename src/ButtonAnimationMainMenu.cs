/*
 * Sets up the main menu buttons. Start hides every button, resets the time scale, then shows the
 * social, rate, more and exit buttons again at once. The play button stays hidden until PlayShow
 * runs two seconds later. Start also caches the AudioSource at full volume, along with its
 * starting clip.
 */
using UnityEngine;

public class ButtonAnimationMainMenu : MonoBehaviour
{
    public Canvas exitscreen;
    public AudioClip sound_touch;

    AudioSource audio;
    AudioClip defaultClip;
    public GameObject Playbutton;
    public GameObject RateUsButton;
    public GameObject Exitbutton;
    public GameObject Resetbutton;
    public GameObject Twitterbutton;
    public GameObject Morebutton;
    public GameObject YoutubeButton;
    public GameObject FacebookButton;
    public GameObject ShareButton;
    public GameObject ExitCanvas;

    // Use this for initialization
    void Start()
    {
        Playbutton.gameObject.SetActive(false);
        Resetbutton.gameObject.SetActive(false);
        Exitbutton.gameObject.SetActive(false);
        RateUsButton.gameObject.SetActive(false);
        Resetbutton.gameObject.SetActive(false);
        Twitterbutton.gameObject.SetActive(false);
        Morebutton.gameObject.SetActive(false);
        YoutubeButton.gameObject.SetActive(false);
        FacebookButton.gameObject.SetActive(false);
        ShareButton.gameObject.SetActive(false);

        // Invoke delays count scaled time, so with timeScale left at 0 the play button would never
        // appear.
        Time.timeScale = 1;

        Invoke("PlayShow", 2f);




        audio = GetComponent<AudioSource>();

        audio.volume = 1f;

        defaultClip = audio.clip;

        // Reset and YouTube stay hidden and the rest end up visible; the first five of these match
        // the states ResetShow sets.
        Resetbutton.gameObject.SetActive(false);
        Twitterbutton.gameObject.SetActive(true);
        ShareButton.gameObject.SetActive(true);

        YoutubeButton.gameObject.SetActive(false);
        FacebookButton.gameObject.SetActive(true);
        Exitbutton.gameObject.SetActive(true);
        RateUsButton.gameObject.SetActive(true);
        Morebutton.gameObject.SetActive(true);
    }
    

    void PlayShow()
    {
        Playbutton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Applies the same reset, Twitter, share, YouTube and Facebook states as the end of Start, and
    /// leaves the other buttons as they are.
    /// </summary>
    void ResetShow()
    {
        Resetbutton.gameObject.SetActive(false);
        Twitterbutton.gameObject.SetActive(true);
        ShareButton.gameObject.SetActive(true);

        YoutubeButton.gameObject.SetActive(false);
        FacebookButton.gameObject.SetActive(true);
    }


	
	// Update is called once per frame
	void Update () {
	    
	}
}
