/*
 * Sets up a level scene from the saved "LevelNo" PlayerPrefs value. At start it slides in a banner
 * sprite for that number. It then activates or hides the lifter, tow truck and truck, places the
 * two cars, the parking area and other props, and points the follow camera at the vehicle the
 * player drives. The banner uses an iTween chain whose completion callback, MoveBack, sends it
 * back out. Levels 6 to 10 repeat the setup of levels 1 to 5 step for step, and any other number
 * leaves the scene as authored apart from the banner.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelManager : MonoBehaviour {
	public GameObject lifter;
	public GameObject Truck;
	public GameObject TowTruck;
	public GameObject car1;
	public GameObject car2;
	public GameObject parkingarea;
	public GameObject trailerupercollider;
	public GameObject trailer;
	public GameObject truck;
	public SmoothFollow smoothFollowScript;
	public GameObject names;
	public GameObject plan;
	/// <summary>
	/// Image on the "Names" object, looked up in MoveTheLevelNumber and reused by MoveBack, so
	/// MoveBack must only run after that lookup.
	/// </summary>
	private Image banner;
	// Use this for initialization
	void Start ()
	{
		// The banner runs before the level branch, so it also plays for a level number that
		// matches no branch.
		MoveTheLevelNumber ();
		Debug.Log ("player pref in level manager : " + PlayerPrefs.GetInt ("LevelNo"));

			// GetInt returns 0 when "LevelNo" was never saved, which matches no branch. Level 1
			// uses only the tow truck, and the camera follows it.
			if (PlayerPrefs.GetInt ("LevelNo") == 1)
			{

				
			lifter.SetActive(false);
				Truck.SetActive(false);
				TowTruck.SetActive(true);
				TowTruck.transform.position = new Vector3(-73f,3f,-12.9f);
				smoothFollowScript.SetTarget(TowTruck.transform);
				car1.transform.position = new Vector3(12.9f,4f,-25);
			car2.transform.position = new Vector3(23.2f,4f,-24.7f);
				car1.transform.Rotate(new Vector3(0,0,0));
				car2.transform.Rotate(new Vector3(0,0,0));

				parkingarea.transform.position = new Vector3(158.16f,1.52f,606.7f);
		
			}
			else if(PlayerPrefs.GetInt("LevelNo") == 2)
			{
			// Level 2 makes the lifter the driven vehicle, with the cars far along negative z and
			// the truck placed near the parking area.
			lifter.SetActive(true);
			lifter.transform.position = new Vector3(5.9f,4f,-29.4f);
				  smoothFollowScript.SetTarget(lifter.transform);
				TowTruck.SetActive(false);

				car1.transform.position = new Vector3(2.2f,4f,-573.5f);
				car2.transform.position = new Vector3(2.5f,4f,-528);
				car1.transform.Rotate(new Vector3(0,0,0));
				car2.transform.Rotate(new Vector3(0,0,0));

				parkingarea.transform.position = new Vector3(61.2f,2f,-631f);



				Truck.SetActive(true);
				Truck.transform.position = new Vector3(-83f,-2f,-649);
			

				}
			
			else if(PlayerPrefs.GetInt("LevelNo") == 3)
			{
				// Level 3 keeps the tow truck as the driven vehicle but also leaves the lifter and
				// truck active in the scene.
				TowTruck.SetActive(true);
				TowTruck.transform.position = new Vector3(494f,1f,-30f);
				   smoothFollowScript.SetTarget(TowTruck.transform);
				car1.transform.position = new Vector3(622,4f,-33.7f);
				car2.transform.position = new Vector3(623.9f,4f,-10.7f);
				car1.transform.Rotate(new Vector3(0,0,0));
				car2.transform.Rotate(new Vector3(0,0,0));

				parkingarea.transform.position = new Vector3(451.3f,0.8f,-264.3f);
				lifter.SetActive(true);
				lifter.transform.position = new Vector3(492f,4f,-380);

				Truck.SetActive(true);

				Truck.transform.position = new Vector3(421f,1f,-278f);
				
				
				
			}
			else if(PlayerPrefs.GetInt("LevelNo") == 4)
			{
				lifter.SetActive(true);
				lifter.transform.position = new Vector3(492f,4f,-380);
				  smoothFollowScript.SetTarget(lifter.transform);
				TowTruck.SetActive(false);
				
				car1.SetActive(true);
				car2.SetActive(true);
				
				car1.transform.position = new Vector3(451.3f,4f,-264.3f);
				car2.transform.position = new Vector3(462.97f,4f,-298.77f);
				car1.transform.Rotate(new Vector3(0,0,0));
				car2.transform.Rotate(new Vector3(0,0,0));

				// Both cars were activated before being placed, and car2 is hidden again here, so
				// level 4 runs with car1 alone.
				car2.SetActive(false);
				parkingarea.transform.position = new Vector3(-494.2f,2f,-416.9f);

				Truck.SetActive(true);

				Truck.transform.position = new Vector3(421f,1f,-278f);
				
			}
			else if(PlayerPrefs.GetInt("LevelNo") == 5)
			{
				// Level 5 carries the cars on the trailer. Making the trailer and truck
				// rigidbodies kinematic stops physics from moving them, and parenting the cars to
				// "Trailer" makes the local positions below relative to it. LifterWorking
				// unparents them when the lifter touches a "Boats" object.
				trailerupercollider.SetActive(false);
				lifter.SetActive(true);
				lifter.transform.position = new Vector3(-439f,4f,52);
				   smoothFollowScript.SetTarget(lifter.transform);
				TowTruck.SetActive(false);
				Truck.SetActive(true);
				Truck.transform.position = new Vector3(-495,-3f,175);
				trailer.GetComponent<Rigidbody>().isKinematic = true;
				truck.GetComponent<Rigidbody>().isKinematic = true;
				plan.transform.position = new Vector3(-24f,0.61f,-72);
				car2.SetActive(true);
				// An active object named "Trailer" must exist here, since GameObject.Find returns
				// null otherwise.
				car1.transform.parent = GameObject.Find("Trailer").transform;
				car2.transform.parent = GameObject.Find("Trailer").transform;
				car1.transform.localPosition = new Vector3(-0.024f,0.282f,0.67f);
				car2.transform.localPosition = new Vector3(-0.02f,0.28f,-0.56f);
				car1.transform.Rotate(new Vector3(0,0,0));
				car2.transform.Rotate(new Vector3(0,0,0));
				parkingarea.transform.position = new Vector3(-507.94f,5.19f,369.97f);
				
			}
		else if (PlayerPrefs.GetInt("LevelNo") == 6)
		{
			
			
			// Levels 6 to 10 repeat levels 1 to 5 step for step.
			lifter.SetActive(false);
			Truck.SetActive(false);
			TowTruck.SetActive(true);
			TowTruck.transform.position = new Vector3(-73f,3f,-12.9f);
			smoothFollowScript.SetTarget(TowTruck.transform);
			car1.transform.position = new Vector3(12.9f,4f,-25);
			car2.transform.position = new Vector3(23.2f,4f,-24.7f);
			car1.transform.Rotate(new Vector3(0,0,0));
			car2.transform.Rotate(new Vector3(0,0,0));
			
			parkingarea.transform.position = new Vector3(158.16f,1.52f,606.7f);
			
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 7)
		{
			lifter.SetActive(true);
			lifter.transform.position = new Vector3(5.9f,4f,-29.4f);
			smoothFollowScript.SetTarget(lifter.transform);
			TowTruck.SetActive(false);
			
			car1.transform.position = new Vector3(2.2f,4f,-573.5f);
			car2.transform.position = new Vector3(2.5f,4f,-528);
			car1.transform.Rotate(new Vector3(0,0,0));
			car2.transform.Rotate(new Vector3(0,0,0));
			
			parkingarea.transform.position = new Vector3(61.2f,2f,-631f);
			
			
			
			Truck.SetActive(true);
			Truck.transform.position = new Vector3(-83f,-2f,-649);
			
			
		}
		
		else if(PlayerPrefs.GetInt("LevelNo") == 8)
		{
			TowTruck.SetActive(true);
			TowTruck.transform.position = new Vector3(494f,1f,-30f);
			smoothFollowScript.SetTarget(TowTruck.transform);
			car1.transform.position = new Vector3(622,4f,-33.7f);
			car2.transform.position = new Vector3(623.9f,4f,-10.7f);
			car1.transform.Rotate(new Vector3(0,0,0));
			car2.transform.Rotate(new Vector3(0,0,0));
			
			parkingarea.transform.position = new Vector3(451.3f,0.8f,-264.3f);
			lifter.SetActive(true);
			lifter.transform.position = new Vector3(492f,4f,-380);
			
			Truck.SetActive(true);
			
			Truck.transform.position = new Vector3(421f,1f,-278f);
			
			
			
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 9)
		{
			lifter.SetActive(true);
			lifter.transform.position = new Vector3(492f,4f,-380);
			smoothFollowScript.SetTarget(lifter.transform);
			TowTruck.SetActive(false);
			
			car1.SetActive(true);
			car2.SetActive(true);
			
			car1.transform.position = new Vector3(451.3f,4f,-264.3f);
			car2.transform.position = new Vector3(462.97f,4f,-298.77f);
			car1.transform.Rotate(new Vector3(0,0,0));
			car2.transform.Rotate(new Vector3(0,0,0));
			
			car2.SetActive(false);
			parkingarea.transform.position = new Vector3(-494.2f,2f,-416.9f);
			
			Truck.SetActive(true);
			
			Truck.transform.position = new Vector3(421f,1f,-278f);
			
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 10)
		{
			// Same trailer setup as level 5; LifterWorking treats levels 5 and 10 alike when the
			// cars are lifted and released.
			trailerupercollider.SetActive(false);
			lifter.SetActive(true);
			lifter.transform.position = new Vector3(-439f,4f,52);
			smoothFollowScript.SetTarget(lifter.transform);
			TowTruck.SetActive(false);
			Truck.SetActive(true);
			Truck.transform.position = new Vector3(-495,-3f,175);
			trailer.GetComponent<Rigidbody>().isKinematic = true;
			truck.GetComponent<Rigidbody>().isKinematic = true;
			plan.transform.position = new Vector3(-24f,0.61f,-72);
			car2.SetActive(true);
			car1.transform.parent = GameObject.Find("Trailer").transform;
			car2.transform.parent = GameObject.Find("Trailer").transform;
			car1.transform.localPosition = new Vector3(-0.024f,0.282f,0.67f);
			car2.transform.localPosition = new Vector3(-0.02f,0.28f,-0.56f);
			car1.transform.Rotate(new Vector3(0,0,0));
			car2.transform.Rotate(new Vector3(0,0,0));
			parkingarea.transform.position = new Vector3(-507.94f,5.19f,369.97f);
			
		}
	}
	
	/// <summary>
	/// Moves the level number.
	/// </summary>
	private void MoveTheLevelNumber()
	{
		Debug.Log ("level number move");
		// Requires an active object named "Names" that carries an Image component.
		banner = GameObject.Find ("Names").GetComponent<Image> ();
		// The path is built from the level number, so level 3 loads "Names/l3" from a Resources
		// folder. A missing asset yields a null sprite.
		Sprite sprite = (Sprite)Resources.Load("Names/l" + PlayerPrefs.GetInt("LevelNo"),typeof(Sprite));
		banner.sprite = sprite;
		// Slides the banner to local x 7.06 over 2.5 seconds. oncompletetarget makes iTween call
		// MoveBack on this object instead of on the banner.
		iTween.MoveTo (banner.gameObject, iTween.Hash ("x", 7.06f, "time", 2.5f, "islocal", true,
											   "oncomplete","MoveBack","oncompletetarget", gameObject));

	}
	/// <summary>
	/// Moves the back.
	/// </summary>
	private void MoveBack()
	{
		// Without islocal this move targets world x 20.9, unlike the local x used for the slide
		// in.
		iTween.MoveTo (banner.gameObject, iTween.Hash ("x", 20.9f, "time", 2.5f));
		                                          
	}
	// Update is called once per frame
	void Update () {
	
	}
}
