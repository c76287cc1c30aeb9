using UnityEngine;
using UnityEngine.SceneManagement;//add scene attributes
using UnityEngine.UI;

public class LogoPresetation : MonoBehaviour
{
    private bool execution;
    private float counter;//counter
     public static bool firstLaunch=true;
    //Main properties
    public GameObject logoFiller;//logo
    public GameObject mainCanvas;//respective screen
    public GameObject Exitscreen;
    public float loadSceneAfter = 4.0f;//seconds

    // Use this for initialization
    void Awake()
    {
        execution = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!execution) return;//not execute with return
    
           if (counter< 1f)
        {
            // Fill rises by 0.5 per second, so the logo goes from 0 to 1 in about 2 seconds before
            // the wait starts.
            counter = counter + 0.5f * Time.deltaTime;
            if (logoFiller)
            {
                logoFiller.GetComponent<Image>().fillAmount = counter;
            }
        }
        else  // while execution completes
        {
            // Cleared first so the Invoke below is scheduled once rather than on every frame.
            execution = false;
          // The string must match the StartMainCanvas name, or the hand-over to the menu never
          // happens.
          Invoke("StartMainCanvas",loadSceneAfter);
      }

    }

    void StartMainCanvas()
    {
        mainCanvas.SetActive(true);
        gameObject.SetActive(false);
    }
}
