/*
 * Starts ads, then fills a loading bar each frame. Once the bar is full it hides the loader and
 * shows the main canvas and the camera animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingOnMainMenu : MonoBehaviour
{
    public GameObject loadobj;
    public GameObject loadingBarFiller;
    public GameObject MainCanvas;
    public GameObject MainCam;
    public float Speed=0.2f;
    // Use this for initialization
    void Start()
    {
        ConsoliAds.Instance.initialize(true);
        ConsoliAds.Instance.ShowBanner(0);
        ConsoliAds.Instance.LoadRewarded(0);
        loadingBarFiller.GetComponent<Image>().fillAmount = 0;
    }

    void Update()
    {

        loadingBarFiller.GetComponent<Image>().fillAmount += Speed * Time.deltaTime;

        // Image clamps fillAmount to 0..1, so it lands on exactly 1; at Speed 0.2 that takes about
        // 5 seconds.
        if (loadingBarFiller.GetComponent<Image>().fillAmount == 1)
        {
            loadobj.gameObject.SetActive(false);
            MainCanvas.gameObject.SetActive(true);
            MainCam.GetComponent<Animator>().enabled = true;
        }
    }
}
