/*
 * Switches between the car's internal camera and the main camera object from a UI button.
 */
using UnityEngine;

public class InternalCamScript : MonoBehaviour {
	CarMoving maincar;
	public GameObject MainCam;
    public SoundManager sound1;
	// Use this for initialization
	void Start () {
        sound1 = (SoundManager)GameObject.Find("Game play Sound").GetComponent("SoundManager");
    }
	
	// Update is called once per frame
	void Update () {
		// Looked up again every frame, so the reference follows whichever object currently has the
		// "Maincar" tag.
		maincar = (CarMoving)GameObject.FindGameObjectWithTag ("Maincar").GetComponent ("CarMoving");
	}
    public void IntercamEn()
    {
        sound1.playClickSound();
        Debug.Log("in internal cam fucnt");
        if (maincar.internalcm.enabled == false)
        {
            maincar.internalcm.enabled = true;
        }
        else
        {
            maincar.internalcm.enabled = false;
        }
        // Flipping MainCam together with the internal camera keeps exactly one view on, provided
        // the two start in opposite states.
        MainCam.SetActive(!(MainCam.activeSelf));
    }
}
