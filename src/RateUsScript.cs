/*
 * Rating dialog handlers. ILikeIt opens the app's store page and Dismise does not, and both hide
 * the dialog and load scene 0.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour {
	public GameObject rateusdialoge;
	public static string PACKAGE_NAME;
	// Use this for initialization
	void Start () {
		// PACKAGE_NAME is set only here, so a rateUsLink call before any Start concatenates null
		// as an empty string.
		PACKAGE_NAME = "com.example.rescue.car.transporter";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public static void rateUsLink()
	{
		string url = "https://play.google.com/store/apps/details?id="+PACKAGE_NAME+"&hl=en";
		Application.OpenURL (url);
	}
	public void ILikeIt()
	{
		rateusdialoge.SetActive (false);
		rateUsLink ();
		Application.LoadLevel (0);
		Debug.Log ("i like it ");
	}
	public void Dismise()
	{
		rateusdialoge.SetActive (false);
		Application.LoadLevel (0);

		Debug.Log ("Dismmise");
	}
}
