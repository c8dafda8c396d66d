/*
 * Shows the splash screen for 1.5 seconds, then loads the scene at build index 3.
 */
using UnityEngine;

public class SplashScreenScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("replaceScene",1.5f);
	
	}

	private void replaceScene()
	{
		Debug.Log ("in replace sceneeee..........");
		Application.LoadLevel (3);
	}
}
