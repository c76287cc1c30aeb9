/*
 * Shows a full-screen white flash. Enter or Exit starts a coroutine that turns the WhiteScreen
 * image on, fades its alpha from 0 to 1 over one second, fades it back to 0 over the next second,
 * then turns the image off again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fadeinout : MonoBehaviour
{
    public Image WhiteScreen;

    // Use this for initialization
    void Start()
    {
        WhiteScreen.gameObject.SetActive(false);
    }

    void Fadein()
    {
        WhiteScreen.CrossFadeAlpha(1f, 1f, false);
    }

    void FadeOut()
    {
        // Passes true for ignoreTimeScale where Fadein passes false, so this half of the flash
        // does not depend on Time.timeScale.
        WhiteScreen.CrossFadeAlpha(0f, 1f, true);
    }

    IEnumerator FadeEnter()
    {
        WhiteScreen.gameObject.SetActive(true);
        // Alpha is reset to 0 before the cross-fade so the flash starts from transparent; each
        // one-second wait matches a one-second fade.
        WhiteScreen.canvasRenderer.SetAlpha(0f);
        Fadein();
        yield return new WaitForSeconds(1);
        FadeOut();
        yield return new WaitForSeconds(1);
        WhiteScreen.gameObject.SetActive(false);
    }

    IEnumerator FadeExit()
    {
        WhiteScreen.gameObject.SetActive(true);
        WhiteScreen.canvasRenderer.SetAlpha(0f);
        Fadein();
        yield return new WaitForSeconds(1);
        FadeOut();
        yield return new WaitForSeconds(1);
        WhiteScreen.gameObject.SetActive(false);
    }

    public void Enter()
    {
        StartCoroutine(FadeEnter());
    }

    public void Exit()
    {
        StartCoroutine(FadeExit());
    }

    // Update is called once per frame
    void Update()
    {

    }
}
