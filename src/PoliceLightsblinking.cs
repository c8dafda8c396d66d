/*
 * Blinks a pair of lights. A coroutine started once in Start loops forever, showing red and then
 * blue, each for delayDuration seconds while the other is hidden.
 */
using UnityEngine;
using System.Collections;

public class PoliceLightsblinking : MonoBehaviour
{
		public float delayDuration = 0.5f;
		public float offDurationMin;
		public float offDurationMax;
		public float onDurationMin;
		public float onDurationMax;
		public GameObject blue;
		public GameObject red;
		void Start ()
		{
		StartCoroutine (lights ());
		}
		

		IEnumerator lights ()
		{
				
				while (true)
				{
						blue.gameObject.SetActive (false);
						red.gameObject.SetActive (true);
						// With the default 0.5, one full red and blue cycle takes 1 second.
						yield return new WaitForSeconds (delayDuration);
						blue.gameObject.SetActive (true);
						red.gameObject.SetActive (false);
						yield return new WaitForSeconds (delayDuration);
				}
		}

		// Update is called once per frame
		void Update ()
		{
		
		}
}
