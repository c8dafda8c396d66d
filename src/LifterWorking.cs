/*
 * Runs the lifter's animation state machine and its collision rules. Update reads the externally
 * set flags liftup, liftdown and liftdownNormal and plays "up", "Down" forward or backward, or
 * "normal", each only after the current clip has stopped. defaultanimation and liftupword record
 * which pose the lifter is in. Collision callbacks record in static flags which car was touched,
 * show a warning when Car2 comes first and point the arrow at the parking point. In levels 5 and
 * 10 they also release the cars from the trailer on touching a "Boats" object.
 */
using UnityEngine;
public class LifterWorking : MonoBehaviour
{
		/// <summary>
		/// These static flags persist across scene loads, so Start resets them each time the level
		/// begins.
		/// </summary>
		public static bool car1lifted = false;
		public static bool car1lifteddone = false;
		public static bool car2lifteddone = false;
		public GameObject car1;
		public GameObject car2;
		public bool liftup = false;
		public bool liftdown = false;
		public bool liftdownNormal = false;
		public GameObject warningdialoge;
		public GameObject taphere;
		public bool defaultanimation = true;
		private GameCompleteScript gamecompscript;
		public GameObject AeroPlane;
		public ArrowScript arrow;
		public GameObject carparkingpoint;
		bool opened = false;
		bool liftupword = true;
		// Use this for initialization
		void Start ()
		{

				car1lifteddone = false;
				car2lifteddone = false;
				car1lifted = false;
				defaultanimation = true;
				gamecompscript = (GameCompleteScript)GameObject.Find ("GameCompCond").GetComponent ("GameCompleteScript");
		}

		// Update is called once per frame
		void Update ()
		{
		Debug.Log ("animation"+GetComponent<Animation>().isPlaying);
				// First raise from the default pose. The flag stays set while a clip plays, so the
				// request waits, frame after frame, until the clip ends.
				if (liftup == true && defaultanimation && liftupword == true)
				{
						Debug.Log ("liftup is true");
						if (GetComponent<Animation>().isPlaying == false)
						{
								liftupword = false;
								liftup = false;
							this.gameObject.GetComponent<Animation>().Play("up");
						}
				}
		else if (liftup && !defaultanimation)
		{
			if (GetComponent<Animation>().isPlaying == false)
			{


			
			Debug.Log("Upward animation");
			defaultanimation = true;
				liftup = false;
				liftupword = false;
			// Raising from the lowered pose replays "Down" backward from time 1 instead of using a
			// separate clip.
			this.gameObject.GetComponent<Animation>()["Down"].speed = -1;
			this.gameObject.GetComponent<Animation>()["Down"].time = 1f;
			this.gameObject.GetComponent<Animation>().Play("Down");
				}
	}
				if (liftdown == true && liftupword != true)
				{
						Debug.Log ("liftdown is true");
						// liftupword is reset before the playing check, so a later liftup can be
						// accepted even while this lowering still waits to start.
						liftupword = true;
						if (GetComponent<Animation>().isPlaying == false)
						{

							defaultanimation = false;
								liftdown = false;
								this.gameObject.GetComponent<Animation>()["Down"].time = 0f;
								this.gameObject.GetComponent<Animation>()["Down"].speed = 1;
								this.gameObject.GetComponent<Animation>().Play("Down");
						}
				}
				// liftdownNormal acts only after a lowering, when defaultanimation is false, and
				// it returns the state to default.
				if (defaultanimation == false)
				{
						if (liftdownNormal == true)
						{
								Debug.Log ("liftdownNormal is true");
								if (GetComponent<Animation>().isPlaying == false)
								{


										defaultanimation = true;
										liftdownNormal = false;
										this.gameObject.GetComponent<Animation>().Play("normal");
								}
						}
				}
		}



		void OnCollisionStay(Collision collision)
		{
				// Neither if has braces, so the level check guards only the nested if. In levels 5
				// and 10, touching a "Boats" object points the arrow at "CarParking" until
				// CarParkingScript reports a parked car.
				if (PlayerPrefs.GetInt("LevelNo") == 5 || PlayerPrefs.GetInt("LevelNo") == 10)


				if (collision.gameObject.tag == "Boats" && CarParkingScript.parked == false)
				{
						Debug.Log ("saly andr q ni a rha");
						arrow.setTarget (GameObject.Find ("CarParking").name);
				}


		}

		void OnCollisionEnter (Collision collision)
		{
		Debug.Log ("in lifter working on collision enter ............ : " + car1lifted);
		if (PlayerPrefs.GetInt("LevelNo") == 3 || PlayerPrefs.GetInt("LevelNo") == 5 || PlayerPrefs.GetInt("LevelNo") == 8 || PlayerPrefs.GetInt("LevelNo") == 10 )
		{
				if (collision.gameObject.name == "Car1")
				{
						car1lifted = true;
				}          
		}
		
		if (PlayerPrefs.GetInt("LevelNo") == 3 || PlayerPrefs.GetInt("LevelNo") == 5 || PlayerPrefs.GetInt("LevelNo") == 8 || PlayerPrefs.GetInt("LevelNo") == 10 )
		{
				// Touching Car2 before Car1 in these levels shows the warning dialog and clears
				// Rotation.stopsteer.
				if (collision.gameObject.name == "Car2" && car1lifted == false)
				{
						Debug.Log("level fail here");
						warningdialoge.SetActive(true);
						Rotation.stopsteer = false;

						
				}
		}
		
				// The level check again governs only the next if. In levels 5 and 10, touching
				// either car marks it done and retargets the arrow.
				if (PlayerPrefs.GetInt("LevelNo") == 5 || PlayerPrefs.GetInt("LevelNo") == 10)
				if (collision.gameObject.name == "Car1" || collision.gameObject.name == "Car2")
				{
						
						if (collision.gameObject.name == "Car1")
						{
								car1lifteddone = true;
						}
						else if (collision.gameObject.name == "Car2")
						{
								car2lifteddone = true;
						}
						arrow.setTarget (carparkingpoint.name);
						
						
				}
				Debug.Log ("in Lifter working oncollision enter : " + collision.gameObject.tag);
		if (collision.gameObject.tag == "Boats")
		{
				if (PlayerPrefs.GetInt("LevelNo") == 5 || PlayerPrefs.GetInt("LevelNo") == 10)
				{
						Debug.Log ("in booasts enter");
						// Releases both cars from the "Trailer" parent that LevelManager sets in
						// levels 5 and 10. Clearing the parent keeps their world positions.
						car1.transform.parent =null;
						car2.transform.parent = null;
				}


		}
		
		}

		void OnTriggerEnter (Collider coll)
		{
				Debug.Log ("Lifter working trigger enter : " + coll.GetComponent<Collider> ().tag);
				// opened is never cleared here, so the aeroplane opens at most once per scene. An
				// entry while the lifter is animating is ignored and not retried until the next
				// entry.
				if (coll.GetComponent<Collider> ().tag == "PlanArea" && opened == false)
				{
						Debug.Log ("enter in plan area");
		
							if (GetComponent<Animation>().isPlaying == false)
							{
									AeroPlane.GetComponent<Animation>().Play("open");
									opened = true;
							}
						

				}

		
		
		}
}
