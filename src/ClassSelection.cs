/*
 * Keeps the unlock state of eight classes in PlayerPrefs as Class1 to Class8 (1 unlocked, 0
 * locked) and shows or hides LockButton entries to match. Start adds missing keys with only Class1
 * unlocked, then calls Level to refresh the buttons and the TotalScore text. Every unlock path
 * writes a key and calls Level again. CheckPanel records the picked class in checkvalue and opens
 * either the score-unlock canvas or the watch-video canvas. UnlockScore or a completed rewarded
 * video then unlocks that class, and PlayLevel stores a level number in a static field and loads
 * the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class ClassSelection : MonoBehaviour {

    /// <summary>
    /// Static singleton reference; Awake keeps the first instance and destroys the component on any
    /// later one.
    /// </summary>
    public static ClassSelection instance;
    public int Score;
    public GameObject[] LockButton;
    public GameObject LevelSelectionPanel;
    /// <summary>
    /// Static, so the number set in PlayLevel outlives the scene load.
    /// </summary>
    public static int levelno;
    public GameObject CanvasWatchvideo, CanvasUnlock;
    /// <summary>
    /// Class number picked in CheckPanel and read later by UnlockScore and the video callbacks;
    /// being static, it is shared by every instance.
    /// </summary>
    public static int checkvalue;
    public Text ShowScore; 
    void Awake()
    {
        DontDestroyOnLoad(instance);

        if (instance == null)
            instance = this;
        else
        {
            Destroy(this);
        }
    }
    void Update()
    {
        // Holding Escape, which is the Android back button, loads MainMenu. GetKey is true on
        // every frame the key is held, so the load is requested each frame until the scene
        // changes.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel("MainMenu");
            }
        }
    }
    void Start()
    {
        ConsoliAds.Instance.LoadRewarded(0);
        // The handler calls ifVideoWatched, so each completed rewarded video unlocks the class
        // held in checkvalue at that moment.
        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;

        CanvasWatchvideo.gameObject.SetActive(false);
        CanvasUnlock.gameObject.SetActive(false);

        Score = PlayerPrefs.GetInt("TotalScore");
        if (ShowScore){ ShowScore.text = Score.ToString(); }


        // Keys are written only when missing, so saved progress survives. A first run leaves
        // Class1 unlocked and the other seven locked.
        if(!PlayerPrefs.HasKey("Class1"))
        {
            PlayerPrefs.SetInt("Class1", 1);
        }
        if (!PlayerPrefs.HasKey("Class2"))
        {
            PlayerPrefs.SetInt("Class2", 0);
        }
        if (!PlayerPrefs.HasKey("Class3"))
        {
            PlayerPrefs.SetInt("Class3", 0);
        }
        if (!PlayerPrefs.HasKey("Class4"))
        {
            PlayerPrefs.SetInt("Class4", 0);
        }
        if (!PlayerPrefs.HasKey("Class5"))
        {
            PlayerPrefs.SetInt("Class5", 0);
        }
        if (!PlayerPrefs.HasKey("Class6"))
        {
            PlayerPrefs.SetInt("Class6", 0);
        }
        if (!PlayerPrefs.HasKey("Class7"))
        {
            PlayerPrefs.SetInt("Class7", 0);
        }
        if (!PlayerPrefs.HasKey("Class8"))
        {
            PlayerPrefs.SetInt("Class8", 0);
        }
        
        Level();
    }
    public void AllUnlock()
    {
        PlayerPrefs.SetInt("Class1", 1);
        PlayerPrefs.SetInt("Class2", 1);
        PlayerPrefs.SetInt("Class3", 1);
        PlayerPrefs.SetInt("Class4", 1);
        PlayerPrefs.SetInt("Class5", 1);
        PlayerPrefs.SetInt("Class6", 1);
        PlayerPrefs.SetInt("Class7", 1);
        PlayerPrefs.SetInt("Class8", 1);

        Level();
    }
    public void Reset()
    {
        PlayerPrefs.SetInt("Class1", 1);
        PlayerPrefs.SetInt("Class2", 0);
        PlayerPrefs.SetInt("Class3", 0);
        PlayerPrefs.SetInt("Class4", 0);
        PlayerPrefs.SetInt("Class5", 0);
        PlayerPrefs.SetInt("Class6", 0);
        PlayerPrefs.SetInt("Class7", 0);
        PlayerPrefs.SetInt("Class8", 0);

        Level();
    }


    /// <summary>
    /// Reads all eight keys and TotalScore on every call. A value of 0 shows that class's lock
    /// button and 1 hides it, while any other stored value leaves the button as it was. LockButton
    /// needs at least eight entries; null or destroyed entries are skipped by Unity's object truth
    /// test.
    /// </summary>
    public void Level()
    {
        int Class1 = PlayerPrefs.GetInt("Class1");
        int Class2 = PlayerPrefs.GetInt("Class2");
        int Class3 = PlayerPrefs.GetInt("Class3");
        int Class4 = PlayerPrefs.GetInt("Class4");
        int Class5 = PlayerPrefs.GetInt("Class5");
        int Class6 = PlayerPrefs.GetInt("Class6");
        int Class7 = PlayerPrefs.GetInt("Class7");
        int Class8 = PlayerPrefs.GetInt("Class8");

        Score = PlayerPrefs.GetInt("TotalScore");
        if (ShowScore){ ShowScore.text = Score.ToString(); }

        #region LockButton
        if (Class1 == 0)
        {if (LockButton[0]){ LockButton[0].SetActive(true); }}
        if (Class2 == 0)
        {if (LockButton[1]){ LockButton[1].SetActive(true); }}
        if (Class3 == 0)
        {if (LockButton[2]){ LockButton[2].SetActive(true); }}
        if (Class4 == 0)
        {if (LockButton[3]){ LockButton[3].SetActive(true); }}
        if (Class5 == 0)
        {if (LockButton[4]){ LockButton[4].SetActive(true); }}
        if (Class6 == 0)
        {if (LockButton[5]){ LockButton[5].SetActive(true);} }
        if (Class7 == 0)
        {if (LockButton[6]){ LockButton[6].SetActive(true);} }
        if (Class8 == 0)
        {if (LockButton[7]){ LockButton[7].SetActive(true);} }
        #endregion
        #region Disable LockButton

        if (Class1 == 1) 
        {if (LockButton[0]){ LockButton[0].SetActive(false);} } 
        if (Class2 == 1) 
        {if (LockButton[1]){ LockButton[1].SetActive(false);} } 
        if (Class3 == 1) 
        {if (LockButton[2]){ LockButton[2].SetActive(false);} } 
        if (Class4 == 1) 
        {if (LockButton[3]){ LockButton[3].SetActive(false);} }
        if (Class5 == 1) 
        {if (LockButton[4]){ LockButton[4].SetActive(false);} }
        if (Class6 == 1) 
        {if (LockButton[5]){ LockButton[5].SetActive(false);} }
        if (Class7 == 1) 
        {if (LockButton[6]){ LockButton[6].SetActive(false);} }
        if (Class8 == 1) 
        {if (LockButton[7]){ LockButton[7].SetActive(false);} }

        #endregion

    }
    /// <summary>
    /// Numbers 1 to 8 set the matching key to 1. Any other number writes nothing, but Level still
    /// refreshes the display.
    /// </summary>
    public void Unlock(int levelno)
    {
        if (levelno == 1)
        {
            PlayerPrefs.SetInt("Class1", 1);
        }
        if (levelno == 2)
        {
            PlayerPrefs.SetInt("Class2", 1);
        }
        if (levelno == 3)
        {
            PlayerPrefs.SetInt("Class3", 1);
        }
        if (levelno == 4)
        {
            PlayerPrefs.SetInt("Class4", 1);
        }
        if (levelno == 5)
        {
            PlayerPrefs.SetInt("Class5", 1);
        }
        if (levelno == 6)
        {
            PlayerPrefs.SetInt("Class6", 1);
        }
        if (levelno == 7)
        {
            PlayerPrefs.SetInt("Class7", 1);
        }
        if (levelno == 8)
        {
            PlayerPrefs.SetInt("Class8", 1);
        }
        Level();
    }
    public void CheckPanel(int LevelNo)
    {
        checkvalue = LevelNo;
        print(checkvalue);
        print(Score);
        // The price is 100 per class number, and the score must be greater than it. For class 3, a
        // score of 301 opens the unlock canvas, while exactly 300 opens the watch-video canvas.
        if (Score>(checkvalue*100))
        {
          
            CanvasUnlock.gameObject.SetActive(true);
        }
         
        else
        {
                      
            CanvasWatchvideo.gameObject.SetActive(true);
        }
            
    }
    public void No()
    {
        CanvasWatchvideo.gameObject.SetActive(false);
        CanvasUnlock.gameObject.SetActive(false);
    }
    public void UnlockScore()
    {
        print(Score);
        // Example: Score 450 and checkvalue 3 leave 450 - 300 = 150, which is saved as TotalScore
        // before Unlock(3). The affordability check lives in CheckPanel, so this subtraction
        // depends on CheckPanel having approved the same checkvalue.
        Score = Score - checkvalue*100;
        if (ShowScore){ ShowScore.text = Score.ToString(); }

        PlayerPrefs.SetInt("TotalScore", Score);
        CanvasUnlock.gameObject.SetActive(false);
        Unlock(checkvalue);
    

    }
    public void PlayLevel(int levelNo)
    {
        levelno = levelNo;
        print(levelno);
        Application.LoadLevel("Loading"); 
    }
    public void watchVideo()
    {
        print(checkvalue);
        // When a rewarded video is ready, the unlock waits for the completion event. When none is
        // ready, the Class Selection scene reloads and nothing is unlocked.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            ConsoliAds.Instance.ShowRewardedVideo(0);
            CanvasWatchvideo.gameObject.SetActive(false);
        }
        else
        {
            ifVideoNotWatched();
        }
    }
    public void ifVideoWatched()
    {
        Unlock(checkvalue);
        CanvasWatchvideo.gameObject.SetActive(false);
    }
    public void ifVideoNotWatched()
    {
        Application.LoadLevel("Class Selection");

    }
    private void onRewardedVideoCompleted()
    {
        ifVideoWatched();
    }
   
}
