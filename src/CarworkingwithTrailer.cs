/*
 * Controls one car's pickup and delivery. The car is attached to the tow truck or the trailer by
 * reparenting it and removing its physics components, and crashes are reported. OnCollisionStay
 * loads it onto the tow truck when it touches the main car while TowtruckWorking.liftnow is 2 and
 * the tow-up animation flag is set. It then publishes car1load or car2load and the "cars"
 * PlayerPrefs value that CarParkingScript reads. OnCollisionEnter seats the car on the trailer
 * once OnTriggerEnter has seen the trailer's upper collider, moves on from car 1 to car 2, and
 * sets the static loaded flag after the second. Update then hands the camera to the truck.
 */
using UnityEngine;

public class CarworkingwithTrailer : MonoBehaviour {
	/// <summary>
	/// Set by OnTriggerEnter and used up by the next qualifying loaderTruck collision, so a car is
	/// seated only after passing through the trailer's upper collider.
	/// </summary>
	public bool trailerUpercollisionFlag = false;
	public GameObject trailer;
	public GameObject car2;
	
	public GameObject lifter;
	public GameObject Towtruck;
	public Accelerate truck;
	public GameObject gearup;
	public GameObject geardown;
	public GameObject gearneutral;
	public GameObject animationupbtn;
	public GameObject animationdownbtn;
	/// <summary>
	/// One-shot request raised when the second car is seated; Update carries out the camera
	/// handover and clears it.
	/// </summary>
	bool controltotruck = false;
	/// <summary>
	/// Static flags shared with CarParkingScript and GameController. GameController clears car1load
	/// and car2load on restart, and Start here clears loaded.
	/// </summary>
	public static bool loaded = false;
	public static bool car1load = false;
	public static bool car2load = false;
	bool leveldone = false;
	/// <summary>
	/// Which car this component is handling, 1 or 2; it changes from 1 to 2 once the first car is
	/// seated on the trailer.
	/// </summary>
	public int car;
    public GameObject carparkingpoint;
	public Camera internalcm;
	public GameObject maincam;
	public SmoothFollow smoothFollowScript;
	public ArrowScript cararrow;
	public ArrowScript towarrow;
    GameCompleteScript gamecompscript;
    public GameObject trailerUperObject;//trailer upper collider object
    /// <summary>
    /// Once true, it blocks both trailer-seating branches in OnCollisionEnter.
    /// </summary>
    bool parked = false;
    public static bool car1parked;
    public SoundManager sound1;
	// Use this for initialization
	void Start () {
        sound1 = (SoundManager)GameObject.Find("Game play Sound").GetComponent("SoundManager");
        loaded = false;
		trailerUpercollisionFlag = false;
        parked = false;
		controltotruck = false;
		gamecompscript = (GameCompleteScript)GameObject.Find("GameCompCond").GetComponent("GameCompleteScript");
	}
	
	// Update is called once per frame
	void Update () {
		if (controltotruck == true) {
			maincam.SetActive(true);
			Debug.Log ("control to truck");
			lifter.SetActive (false);
            // Only in levels other than 5 does the follow camera retarget to "Truck", at distance
            // 15 and height 7.
            if (GameObject.Find("Truck").activeSelf == true && PlayerPrefs.GetInt("LevelNo") != 5)
            {
                smoothFollowScript.SetTarget(GameObject.Find("Truck").transform);
                smoothFollowScript.distance = 15f;
                smoothFollowScript.height = 7f;
            }
			// Any engaged gear button drops back to neutral, as CarParkingScript does at the
			// lifter handover.
			if (gearup.activeSelf == true) {
				gearup.SetActive (false);
				gearneutral.SetActive (true);
			} else if (geardown.activeSelf == true) {
				geardown.SetActive (false);
				gearneutral.SetActive (true);
			}
			controltotruck = false;
		}
	}

	void OnTriggerEnter (Collider collision){
		if (collision.GetComponent<Collider> ().tag == "trailerUperCollider") {
            // The flag is raised only while the upper collider object is active.
            if (trailerUperObject.activeSelf == true) {
                Debug.Log("idr q ni a rha");
                trailerUpercollisionFlag = true;
            }
		}
	}

	void OnCollisionStay(Collision coll){
		// Loading requires the tow not lowered, liftnow equal to 2 and the tow truck active.
		if (TowTruckAnim.towupanimdown == false && TowtruckWorking.liftnow == 2 && Towtruck.activeSelf == true) {
			if (coll.gameObject.tag == "Maincar") {
				// Passes unless both cars are already loaded.
				if (car1load == false || car2load == false) {
					if (TowTruckAnim.towupanim == true) {
						Debug.Log ("in car load funct");
						if (car == 1 && car1load == false) {
							Debug.Log ("in car1load false");
							// Parenting the car to the tow truck and removing its Rigidbody makes
							// it ride along with the truck instead of being simulated alone.
							// CarParkingScript adds a new Rigidbody when the car is dropped.
							gameObject.transform.parent = Towtruck.transform;
							Destroy (gameObject.GetComponent<Rigidbody> ());
							gameObject.SetActive (false);
							gameObject.SetActive (true);
							cararrow.setTarget (carparkingpoint.name);
							towarrow.setTarget (carparkingpoint.name);
							smoothFollowScript.distance = 13f;
							animationupbtn.SetActive (false);
							animationdownbtn.SetActive (false);
							car1load = true;
							TowtruckWorking.check1 = false;
							TowtruckWorking.check2 = false;
							// CarParkingScript checks this value to decide which car's drop block
							// to run.
							PlayerPrefs.SetInt ("cars", 1);
						} else if (car == 2 && car2load == false) {
							Debug.Log ("in car2load false");
							gameObject.transform.parent = Towtruck.transform;
							Destroy (gameObject.GetComponent<Rigidbody> ());
							gameObject.SetActive (false);
							gameObject.SetActive (true);
							cararrow.setTarget (carparkingpoint.name);
							towarrow.setTarget (carparkingpoint.name);
							smoothFollowScript.distance = 13f;
							animationupbtn.SetActive (false);
							animationdownbtn.SetActive (false);
							car2load = true;
							PlayerPrefs.SetInt ("cars", 2);
						}
						// Resetting liftnow to 0 stops the same contact from loading again on the
						// next physics step.
						TowtruckWorking.liftnow = 0;
					}
				}
			}
		}
	}

	void OnCollisionEnter(Collision collision){
		foreach (ContactPoint contact in collision.contacts) {
			// Touching the lifter's tool redirects the car arrow to the trailer.
			if (contact.otherCollider.tag == "LifterTool") {
				cararrow.setTarget (trailer.name);
			}
            // A "park" contact finishes the level straight away. The break stops scanning further
            // contacts, but the checks below still run.
            if (contact.otherCollider.tag == "park") {
                gamecompscript.LevelComp();
                break;
            }
        }
        Debug.Log("in oncollisionenter .................................."+collision.gameObject.tag);
        // Seats car 1: the local offsets place it on the trailer, and removing the Rigidbody and
        // Collider makes it move with the trailer.
        if (collision.gameObject.tag == "loaderTruck" && parked == false && trailerUpercollisionFlag == true && car == 1) {
            trailerUpercollisionFlag = false;
            // Because parked is set here, the car 2 branch below does not run in this same call,
            // even though car becomes 2.
            parked = true;
			gameObject.transform.parent = trailer.gameObject.transform;
			gameObject.transform.localPosition = new Vector3 (-0.024f, 0.282f, 0.67f);
			gameObject.transform.localRotation = Quaternion.Euler (0, 0, 0);
			Destroy (transform.GetComponent<Rigidbody> ());
			Destroy (transform.GetComponent<Collider> ());
			car2.SetActive (true);
			car = 2;
            Debug.Log("parking point name : " + carparkingpoint.name);
            // In levels 5 and 10 the arrow points to the parking point; in other levels it points
            // to car2.
            if (PlayerPrefs.GetInt("LevelNo") == 5 || PlayerPrefs.GetInt("LevelNo") == 10)
            {
                Debug.Log("saly andr q ni a rha");
                cararrow.setTarget(carparkingpoint.name);
            }
            else
            {
                cararrow.setTarget(car2.name);
            }
		}
		// Seats car 2 at its own offset on the trailer, then requests the camera handover and
		// marks the trailer as loaded for CarParkingScript.
		if (collision.gameObject.tag == "loaderTruck" && parked == false && trailerUpercollisionFlag == true && car == 2) {

            trailerUpercollisionFlag = false;
            parked = true;
			gameObject.transform.parent = trailer.gameObject.transform;
			gameObject.transform.localPosition = new Vector3 (-0.02f, 0.28f, -0.56f);
			gameObject.transform.localRotation = Quaternion.Euler (0, 0, 0);
			Destroy (transform.GetComponent<Rigidbody> ());
			Destroy (transform.GetComponent<Collider> ());
			controltotruck = true;
			loaded = true;
            if (PlayerPrefs.GetInt("LevelNo") == 5 || PlayerPrefs.GetInt("LevelNo") == 10)
            {
                cararrow.setTarget(carparkingpoint.name);
            }
            Debug.Log("car1lifted : " + LifterWorking.car1lifted);
            // In levels 3 and 8, the level ends here only if LifterWorking reports car1 lifted.
            if (PlayerPrefs.GetInt("LevelNo") == 3 || PlayerPrefs.GetInt("LevelNo") == 8)
            {
                if (LifterWorking.car1lifted == true)
                {
                    gamecompscript.LevelComp();
                }
            }
		}
		// leveldone makes the failure fire at most once per component.
		if (leveldone == false) {
			Debug.Log ("car down");
			foreach (ContactPoint contact in collision.contacts) {
				Debug.Log ("OnCollisionStay Funtion car down" + contact.thisCollider.name + "  " + contact.thisCollider.tag);
				// A contact between this object's "Boats" collider and a "PLAN" or "body" collider
				// counts as a crash and fails the level.
				if ((contact.thisCollider.tag == "Boats" && contact.otherCollider.tag == "PLAN") || (contact.thisCollider.tag == "Boats" && contact.otherCollider.tag == "body")) {
                    sound1.playCollision();
                    gamecompscript.LevelFail();
					leveldone = true;
					break;
				}
			}
		}
	}
}
