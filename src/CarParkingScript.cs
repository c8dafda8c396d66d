/*
 * Acts as the drop-off trigger for cars carried on the tow truck and on the lifter. OnTriggerEnter
 * reacts when something first enters. It ends the level for a loaded main car or loader truck. For
 * objects tagged "Boats" it shows the lower button and freezes the tow truck. OnTriggerStay does
 * the unloading once TowTruckAnim.towupanimdown is set, using the "cars" PlayerPrefs value written
 * by CarworkingwithTrailer to tell which car is on board. State is shared through static flags on
 * CarworkingwithTrailer, TowTruckAnim, TowtruckWorking and LifterWorking, so the order in which
 * those scripts set them decides what happens here.
 */
using UnityEngine;

public class CarParkingScript : MonoBehaviour {
    GameCompleteScript gamecompscript;
	public GameObject car1;
	public GameObject car2;
    public ArrowScript lifterarrow;
	public ArrowScript arrow;
	public GameObject animationupbtn;
	public GameObject animationdownbtn;
	public GameObject gearup;
	public GameObject geardown;
	public GameObject gearneutral;
    /// <summary>
    /// Static, so it survives scene reloads, which is why Start resets it. In levels 5 and 10 it is
    /// set when the first lifted car is dropped, so the second drop can complete the level.
    /// </summary>
    public static bool parked =false;
	CarMoving maincar;
	public GameObject MainCam;
	public SmoothFollow smoothFollowScript;
    bool carlifteddone;
	/// <summary>
	/// Guards the one-time Rigidbody setup while a car stays inside the trigger.
	/// </summary>
	bool done = false;

	// Use this for initialization
	void Start () {
        parked = false;
		done = false;
		maincar = (CarMoving)GameObject.FindGameObjectWithTag ("Maincar").GetComponent ("CarMoving");
        gamecompscript = (GameCompleteScript)GameObject.Find("GameCompCond").GetComponent("GameCompleteScript");
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so a check1 or check2 set elsewhere is cleared again on this script's
		// next Update.
		TowtruckWorking.check1 = false;
		TowtruckWorking.check2 = false;
	}

	void OnTriggerStay(Collider collision){
		Debug.Log ("on trigger stay parking script : " + collision.gameObject.tag);
		Debug.Log ("towdown anim : " + TowTruckAnim.towupanimdown);
		// First car drop: needs car1 loaded, the tow lowered and "cars" equal to 1.
		if (collision.gameObject.tag == "Boats" && CarworkingwithTrailer.car1load == true && TowTruckAnim.towupanimdown == true && PlayerPrefs.GetInt("cars") == 1) {
			if (done == false) {
				done = true;
				Debug.Log ("car1 active");
                // Gives the dropped car physics of its own again, since CarworkingwithTrailer
                // removes its Rigidbody on pickup. Detaching it from the truck lets it stay where
                // it was dropped.
                Rigidbody body = car1.AddComponent<Rigidbody>();
                body.mass = 200;
                body.useGravity = true;
                body.drag = 2;
                car1.transform.parent = null;
				car1.SetActive (false);
				car1.SetActive (true);
			}
			// When the internal camera is on, this branch switches it off and flips the main
			// camera's active state, returning to the outside view.
			if (maincar.internalcm.enabled == true) {
				if (maincar.internalcm.enabled == false) {
					maincar.internalcm.enabled = true;
				} else {
					maincar.internalcm.enabled = false;
				}
				MainCam.SetActive (!(MainCam.activeSelf));
			}
			Debug.Log ("towupanim value in parking : " + TowTruckAnim.towupanim);
			// Undoes the kinematic freeze applied in OnTriggerEnter so the truck can move again.
			GameObject.Find ("Tow_Truck").GetComponent<Rigidbody> ().isKinematic = false;
			Debug.Log ("player prefs of car1 : " + PlayerPrefs.GetInt ("cars"));
			// Brings in the second car and points the arrow at it.
			car2.SetActive (true);
			arrow.setTarget (car2.name);
			animationupbtn.SetActive (true);
            // Moves this trigger to the next drop-off spot in levels 1 and 6, or in levels 3 and
            // 8; in other levels it stays in place.
            if (PlayerPrefs.GetInt("LevelNo") == 1 || PlayerPrefs.GetInt("LevelNo") == 6)
            {
                gameObject.transform.position = new Vector3(157f, 2f, 655.2f);
            }
            else if (PlayerPrefs.GetInt("LevelNo") == 3 || PlayerPrefs.GetInt("LevelNo") == 8)
            {
                gameObject.transform.position = new Vector3(462.97f, 0.8f, -298.77f);
            }
			// Clearing the lowered flag stops this block from repeating on later frames while the
			// car is still inside.
			TowTruckAnim.towupanimdown = false;
			done = false;
			smoothFollowScript.distance = 10f;
		}
		// Second car drop, keyed on car2load and on "cars" equal to 2.
		if (collision.gameObject.tag == "Boats" && CarworkingwithTrailer.car2load == true && TowTruckAnim.towupanimdown == true && PlayerPrefs.GetInt("cars") == 2) {
			if (done == false) {
				done = true;
				Debug.Log ("car2 active");
                Rigidbody body = car2.AddComponent<Rigidbody>();
                body.mass = 200;
                body.drag = 2;
                body.useGravity = true;
                car2.transform.parent = null;
				car2.SetActive (false);
				car2.SetActive (true);
			}
			if (maincar.internalcm.enabled == true) {
				if (maincar.internalcm.enabled == false) {
					maincar.internalcm.enabled = true;
				} else {
					maincar.internalcm.enabled = false;
				}
				MainCam.SetActive (!(MainCam.activeSelf));
			}
			// Both load flags are cleared, so neither drop block can fire again until a new load.
			CarworkingwithTrailer.car1load = false;
			CarworkingwithTrailer.car2load = false;
            // In levels 3 and 8, control passes to the lifter: the tow truck is hidden, the camera
            // follows "Lifter", the lifter arrow targets car1, and any engaged gear button goes
            // back to neutral. In other levels the drop ends the level through LevelComp.
            if (PlayerPrefs.GetInt("LevelNo") == 3 || PlayerPrefs.GetInt("LevelNo") == 8)
            {
                animationupbtn.SetActive(true);
                GameObject.Find("Tow_Truck").SetActive(false);
                smoothFollowScript.SetTarget(GameObject.Find("Lifter").transform);
                lifterarrow.setTarget(car1.name);
                if (gearup.activeSelf == true)
                {
                    gearup.SetActive(false);
                    gearneutral.SetActive(true);
                }
                else if (geardown.activeSelf == true)
                {
                    geardown.SetActive(false);
                    gearneutral.SetActive(true);
                }
            }
            else
            {
                gamecompscript.LevelComp();
                // LevelComp already sets timeScale to 0 through setScore; this line sets it again.
                Time.timeScale = 0;
            }
			TowTruckAnim.towupanimdown = false;
			smoothFollowScript.distance = 10f;
		}
	}

	void OnTriggerEnter(Collider collision){
		Debug.Log ("in Ontriigerenter funct in parking script" + collision.GetComponent<Collider>().gameObject.tag);
		// A main car or loader truck arriving while CarworkingwithTrailer.loaded is set completes
		// the level. The flag is cleared first, so the same load cannot complete the level twice.
		if (collision.GetComponent<Collider>().gameObject.tag == "Maincar" || collision.GetComponent<Collider>().gameObject.tag == "loaderTruck") {
			if (CarworkingwithTrailer.loaded == true) {
				Debug.Log ("level over");
				CarworkingwithTrailer.loaded = false;
                gamecompscript.LevelComp();
                Time.timeScale = 0;
            }
		}
		if (collision.GetComponent<Collider>().gameObject.tag == "Boats") {
			// Freezing the tow truck while a loaded car is inside keeps it in place until
			// OnTriggerStay releases it after the drop.
			if (CarworkingwithTrailer.car1load == true || CarworkingwithTrailer.car2load == true) {
				Debug.Log ("add rigid body here");
				animationdownbtn.SetActive (true);
				GameObject.Find ("Tow_Truck").GetComponent<Rigidbody> ().isKinematic = true;
			}
		}
		if (collision.GetComponent<Collider> ().gameObject.tag == "Boats") {
            
            // Lifter drop sequence for levels 5 and 10: the first lifted car sets parked and moves
            // this trigger, then a second lifted car completes the level.
            if(PlayerPrefs.GetInt("LevelNo") == 5 || PlayerPrefs.GetInt("LevelNo") == 10)
            {
            if (parked == false && LifterWorking.car1lifteddone == true) {
                Debug.Log ("car1 parked");
				parked = true;
                lifterarrow.setTarget(GameObject.Find("Car2").name);
				car1.SetActive (false);
				car1.SetActive (true);
				gameObject.transform.position = new Vector3 (-507.94f, 5.36f, 357.86f);
                }
                // Runs right after the check above, so if car2lifteddone is already true when the
                // first car lands, both blocks fire in the same entry.
                if (parked == true && LifterWorking.car2lifteddone == true)
                {
                    Debug.Log("car2 parked");
                    gamecompscript.LevelComp();
                }
            }
		}
	}
}
