/*
 * Makes the taphere image pulse without end. fadeIn raises alpha from 0 to 1 in 11 steps, waits
 * 0.2 s, then starts fadeOut, which lowers alpha back and starts fadeIn again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ImageFadeInOut : MonoBehaviour {
	public Image taphere;
	public float fadeInTime = 2f;
	public float fadeOutTime = 2f;
	// Use this for initialization

	IEnumerator fadeIn() {
		for (float f = 0; f <= 10;f++) {
			taphere.color = new Color (taphere.color.r,taphere.color.g,taphere.color.b, f/10f);
			// Each of the 11 steps waits fadeInTime/10, so the default of 2 gives 11 × 0.2 = 2.2 s
			// per fade.
			yield return new WaitForSeconds (fadeInTime/10f);
		} 
		yield return new WaitForSeconds (0.2f);
		StartCoroutine(fadeOut());
	}
	IEnumerator fadeOut() {
		for (float f = 10f; f >= 0; f--) {
			taphere.color = new Color (taphere.color.r, taphere.color.g, taphere.color.b, f/10f);
			yield return new WaitForSeconds (fadeOutTime/10f);
		} 
		StartCoroutine (fadeIn());
	}
	void Start () {
		StartCoroutine (fadeIn());
		
	}
	


	
	// Update is called once per frame
	void Update () {
	
	}
}
