/*
 * Picks the start-up layout of the scene. With ifVideo set, the first pass in the process shows
 * the Video object alone, then after eight seconds turns the camera and loading canvas back on.
 * Later passes show the main canvas with an animated camera and deactivate this object. With
 * ifVideo off, only the camera and loading canvas are shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayVideo : MonoBehaviour
{
    public GameObject mainCanvas;
    public GameObject Exitscreen;
    public GameObject MainCam;
    public GameObject Video;
    public GameObject LoadingCanvas;
    public bool ifVideo = true;
    /// <summary>
    /// Static, so its value outlives scene reloads; Awake clears it on the first video pass, so
    /// every later Awake with ifVideo set takes the "second" branch.
    /// </summary>
    public static bool firstLaunch = true;

    void Awake()
    {

        if(ifVideo == true)
        {
            if (firstLaunch)
            {
                firstLaunch = false;
                MainCam.GetComponent<Animator>().enabled = false;
                print("first");
                Video.gameObject.SetActive(true);
                mainCanvas.SetActive(false);
                Exitscreen.SetActive(false);
                LoadingCanvas.SetActive(false);
                MainCam.gameObject.SetActive(false);
                StartCoroutine(VideoPlay());
                
            }
            else
            {
                print("second");
                    MainCam.GetComponent<Animator>().enabled = true;
                    MainCam.gameObject.SetActive(true);
                    Video.gameObject.SetActive(false);
                    LoadingCanvas.SetActive(false);
                    mainCanvas.SetActive(true);
                   this.gameObject.SetActive(false);
               
            }
        }
        else
        {
            MainCam.GetComponent<Animator>().enabled = false;
            Video.gameObject.SetActive(false);
            mainCanvas.SetActive(false);
            Exitscreen.SetActive(false);
            LoadingCanvas.SetActive(true);
            MainCam.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The camera comes back on here but its Animator stays disabled, unlike the "second" branch,
    /// which enables it.
    /// </summary>
    IEnumerator VideoPlay()
    {
        yield return new WaitForSeconds(8f);
        MainCam.gameObject.SetActive(true);
        Video.gameObject.SetActive(false);
        LoadingCanvas.SetActive(true);
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
