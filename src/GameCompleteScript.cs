/*
 * Shows the end-of-level panels and score. LevelComp, LevelFail and TimeUp each play a sound, read
 * the elapsed time from the Timer found in Start, and clear Rotation.stopsteer. They then show
 * their panel, move the timer display, and finish in setScore, which shows the score and sets
 * Time.timeScale to 0. LevelComp also unlocks one more level and advances LevelNo. warningdialoge
 * closes the warning and routes to LevelFail.
 */
using UnityEngine;

public class GameCompleteScript : MonoBehaviour {
	public GameObject levelcomp;
	public GameObject levelfail;
	public GameObject timeup;
	public GameObject warning;
    public GameObject NextBtn;
	Timer time;
	public GameObject timer;
	public GameObject score;
	int scre;
	int secnd;
	int min;
    public SoundManager sound1;
	// Use this for initialization
	void Start () {
        sound1 = (SoundManager)GameObject.Find("Game play Sound").GetComponent("SoundManager");
        time = (Timer)GameObject.Find("TimerEmptyObject").GetComponent("Timer");	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Every end path goes through here, so each panel appears with time stopped; GameController
	/// sets timeScale back to 1 before loading a scene.
	/// </summary>
	void setScore(int scre){
		score.SetActive (true);
		score.GetComponent<UnityEngine.UI.Text> ().text = scre + "";
        Time.timeScale = 0;
	}

	public void LevelComp(){
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        sound1.playGameCompClip();
        Debug.Log("secnd : " + (int)time.sec);
		Debug.Log ("Mint : " + time.min);
		secnd = (int)time.sec;
		min = time.min;
		Debug.Log ("level comp");
        Rotation.stopsteer = false;
		levelcomp.SetActive (true);
		timer.GetComponent<RectTransform> ().localPosition = new Vector3(317,-46,0);
		// With t = min*60 + secnd, the score is 3t + (180 - t), which equals 2t + 180. For 1:30, t
		// = 90 gives 270 + 90 = 360.
		scre = ((min * 60) + secnd)*3 + (180-((min*60)+secnd));
        // Stops at 10, the last level.
        if (PlayerPrefs.GetInt("UnLockedLevels") < 10)
        {
            int incre = PlayerPrefs.GetInt("UnLockedLevels") + 1;
            PlayerPrefs.SetInt("UnLockedLevels", incre);
        }
		setScore (scre);
        if (PlayerPrefs.GetInt("LevelNo") == 10)
        {
            NextBtn.SetActive(false);
        }
        Debug.Log ("playerpref value in gamecomplete : " + PlayerPrefs.GetInt ("LevelNo"));
		// LevelNo is moved on so that reloading the scene plays the next level. Level 10 stays 10,
		// and Next is hidden for it.
		if (PlayerPrefs.GetInt ("LevelNo") < 10) {
			int increment = PlayerPrefs.GetInt ("LevelNo") + 1;
			Debug.Log ("leve; num : " + increment);
			PlayerPrefs.SetInt ("LevelNo", increment);
		}
	}
	public void LevelFail(){
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        sound1.playGameOverClip();
        Debug.Log("secnd : " + (int)time.sec);
		Debug.Log ("Mint : " + time.min);
        secnd = (int)time.sec;
		min = time.min;
		Debug.Log ("level fail");
        Rotation.stopsteer = false;
        levelfail.SetActive (true);
		timer.GetComponent<RectTransform> ().localPosition = new Vector3(317,-46,0);
		// Failure and time-up both score 0.
		scre = 0;
		setScore (scre);
	}

	public void TimeUp() {
        sound1.playGameOverClip();
        Debug.Log("secnd : " + (int)time.sec);
		Debug.Log ("Mint : " + time.min);
        secnd = (int)time.sec;
		min = time.min;
		Debug.Log ("time up");
        Rotation.stopsteer = false;
        timeup.SetActive (true);
		timer.GetComponent<RectTransform> ().localPosition = new Vector3(317,-46,0);
		scre = 0;
	    setScore (scre);
	}
	public void warningdialoge() {
        sound1.playClickSound();
        Rotation.stopsteer = false;
		warning.SetActive (false);
		LevelFail ();
	}
}
