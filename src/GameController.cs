/*
 * Handles the pause menu and end-screen buttons: pause, resume, restart, main menu and next level.
 * Each scene load is preceded by setting Time.timeScale back to 1, since pausing and the end
 * panels leave it at 0. A rate-us prompt is driven by Constants.rateuscounter, which pausing
 * raises to at most 2 and the main menu button uses up.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{

    public GameObject pausedialog;    
    public GameObject rateusdialoge;
    public SoundManager sound1;
    // Use this for initialization
    void Start()
    {
        MoPubAds.hideBanner();
        sound1 = (SoundManager)GameObject.Find("Game play Sound").GetComponent("SoundManager");
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Waits two seconds of scaled time, then turns steering back on through Rotation.stopsteer.
    /// </summary>
    IEnumerator SteerShow()
    {
        Debug.Log("steer show");
        yield return new WaitForSeconds(2f);
        Debug.Log("after wait");
        Rotation.stopsteer = true;
    }
    public void pausebtnClicked()
    {
        // The counter stops at 2, the value MainMenubtnClicked tests for.
        if (Constants.rateuscounter < 2)
        {
            Debug.Log("Rate us counter value in pause btn : "+Constants.rateuscounter);
            Constants.rateuscounter++;
        }
        Constants.gamePause = true;
        sound1.playClickSound();
        Rotation.stopsteer = false;
        pausedialog.SetActive(true);
        Time.timeScale = 0;
    }
    public void ResumebtnClicked()
    {
        sound1.playClickSound();
        Rotation.stopsteer = true;
        pausedialog.SetActive(false);
        Time.timeScale = 1;
    }
    public void PauseRestartbtnClicked()
    {
        sound1.playClickSound();
        StartCoroutine(SteerShow());
        // The static load flags survive a scene reload, so they are cleared by hand before
        // reloading.
        CarworkingwithTrailer.car1load = false;
        CarworkingwithTrailer.car2load = false;
        Time.timeScale = 1;
        MoPubAds.loadAd(MoPubAds._interstitialOnPause);
        MoPubAds.showAd(MoPubAds._interstitialOnPause);
        Application.LoadLevel(Application.loadedLevel);            
    }
    public void RestartbtnClicked()
    {
        sound1.playClickSound();
        StartCoroutine(SteerShow());
        CarworkingwithTrailer.car1load = false;
        CarworkingwithTrailer.car2load = false;
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void MainMenubtnClicked()
    {
        sound1.playClickSound();
        // Once two pauses have raised the counter to 2, the first main menu press shows the rate
        // dialog and resets the counter instead of leaving; the next press loads scene 0.
        if (Constants.rateuscounter == 2)
        {
            Debug.Log("Rate us counter value in menu btn : " + Constants.rateuscounter );
            rateusdialoge.SetActive(true);
            Time.timeScale = 1;
            Constants.rateuscounter = 0;
        }
        else { 
        StartCoroutine(SteerShow());
        Debug.Log("main menu clicked");
        Time.timeScale = 1;
        MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn);
        MoPubAds.showAd(MoPubAds._interstitialOnPauseReturn);
        Application.LoadLevel(0);
        }
    }
    public void NextLevelBtnClicked()
    {
        sound1.playClickSound();        
        Debug.Log("NextLevelClicked");
        Time.timeScale = 1;
        Debug.Log("playerpref value : " + PlayerPrefs.GetInt("LevelNo"));
        // The same scene is reloaded; which level it plays depends on the LevelNo value that
        // LevelComp stored.
        if (PlayerPrefs.GetInt("LevelNo") <= 10)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        
    }
}
