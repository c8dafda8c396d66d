/*
 * Handles the gear buttons. Each press plays a click, sets Gearvalue on the car tagged Maincar,
 * and swaps which gear button images are visible. GearForward sets -1 and shows only geardown;
 * GearNeutral and GearBack both set 1 and show only gearup.
 */
using UnityEngine;

public class gearScript : MonoBehaviour
{
		CarMoving maincar ;
		public GameObject gearup ;
		public GameObject geardown ;
		public GameObject gearNeutral ;
		float startpos;
		float endpos;
		public SoundManager sound1 ;
		
		// Use this for initialization
		void Start () {
				sound1 =(SoundManager) GameObject.Find ("Game play Sound").GetComponent ("SoundManager");
			
		}
		
		// Update is called once per frame
		void Update () 
		{
			// The car is looked up again every frame, so a press uses whichever Maincar object
			// exists at that time; before the first Update it is null.
			maincar =(CarMoving) GameObject.FindGameObjectWithTag("Maincar").GetComponent("CarMoving") ;
		}
		
		public void GearForward()
		{
			sound1.playClickSound();
				
				Debug.Log ("in gear forward");
				
				
				
				maincar.Gearvalue = -1 ;
				
				
				gearup.SetActive(false);
				geardown.SetActive(true);
				gearNeutral.SetActive(false);
				
		}
		public void GearNeutral()
		{
			sound1.playClickSound();
				
				Debug.Log ("in gearneutral");
				
				maincar.Gearvalue = 1;
				
		
				gearup.SetActive(true);
				geardown.SetActive(false);
				gearNeutral.SetActive(false);	
				
		}
		public void GearBack()
		{
			sound1.playClickSound();
				
				Debug.Log ("in gear backward");
				
				
				geardown.SetActive(false);
				gearup.SetActive(true);
				gearNeutral.SetActive(false);		
				
				maincar.Gearvalue = 1;
				
				
				
		}

}
