/*
 * Main menu controller. On start it preloads five interstitial ads and shows the banner through
 * MoPubAds, then shows the start interstitial unless Constants.gamePause is set. On Android it
 * also prepares a native exit dialog, which Update opens on the Escape key. The button handlers
 * play a click sound, then load the first level, open an email composer or open a store search.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	public GameObject playbtn;
	public GameObject rateusbtn;
	public GameObject morefun;
	public SoundManager sound1;
	// Use this for initialization
	void Start () {
		MoPubAds.loadAd (MoPubAds._interstitialOnPause);
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
		MoPubAds.loadAd (MoPubAds._interstitialOnStartId);
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd (MoPubAds._interstitialOnExit);

		MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);

		MoPubAds.showBanner ();

		if(! Constants.gamePause)
		{
			Debug.Log("In main menu = "+Constants.gamePause);
			MoPubAds.showAd(MoPubAds._interstitialOnStartId);
		}

		// exitClassObject is assigned only on Android, which is why Update repeats the platform
		// check before using it.
		if(Application.platform == RuntimePlatform.Android)  
		{
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call ("CreateExitDialog");
		}


	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Debug.Log("SHOW EXIT DIALOGE");

			if(Application.platform == RuntimePlatform.Android)  
			{
			exitClassObject.Call("ShowExitDialog");
			// The exit interstitial is loaded again right before it is shown, on top of the
			// preload in Start.
			MoPubAds.loadAd(MoPubAds._interstitialOnExit);
			MoPubAds.showAd(MoPubAds._interstitialOnExit);
			}
		}

	}

	public void PlayBtnClicked ()
	{

		Debug.Log("play btn clicked");
		// Each handler requires an active object named "Game play Sound" that has a SoundManager.
		GameObject.Find("Game play Sound").GetComponent<SoundManager>().playClickSound();
		Application.LoadLevel(1);
	}

	public void RateBtnClicked ()
	{
		GameObject.Find("Game play Sound").GetComponent<SoundManager>().playClickSound();
		Debug.Log ("rate btn clicked");

		Debug.Log("feed backkkk");
		// These locals shadow the fields, so the exit dialog object kept for Update is left
		// untouched.
		AndroidJavaObject exitClassObject ;
		AndroidJavaClass exitClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
		exitClassObject.Call("sendEmail", AGameUtils.EMAIL_SUBJECT,AGameUtils.PACKAGE_NAME, AGameUtils.EMAIL_VERSION , AGameUtils.EMAIL_ID);
	}
	public void MorefunBtnClicked ()
	{
		GameObject.Find("Game play Sound").GetComponent<SoundManager>().playClickSound();
		Debug.Log("more btn clicked");
		Application.OpenURL ("market://search?q=pub:Example+Game+Maker");
	}
}
