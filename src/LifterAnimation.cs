/*
 * Button handlers that move the lifter and the tow truck together by setting the flags that
 * LifterWorking and TowtruckWorking act on. animateup raises both, while animatedown lowers the
 * tow truck and toggles the lifter between lowered and normal through the touch counter.
 */
using UnityEngine;

public class LifterAnimation: MonoBehaviour {
	public LifterWorking lift;
	public TowtruckWorking tow;
	public GameObject lifterup;
	public GameObject lifterdown;

	private int touch = 1;
	private int touchup = 1;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void animateup()
	{
		touch = 1;

		if (!lift.liftup)
		{
			lift.liftdown = false;
			lift.liftup= true;
		}

		if (!tow.towup)
		{
			tow.towdown = false;
			tow.towup = true;
		}
	}

	public void animatedown()
	{
		


		Debug.Log ("touch value %d" + touch );
		if (!tow.towdown)
		{
			tow.towdown = true;
			tow.towup = false;
		}
		// The lifter toggle advances only while its animation is idle, so a press during playback
		// changes nothing for the lifter.
		if (touch == 1 && !lift.GetComponent<Animation>().isPlaying)
		{



			touch = 0;
			lift.liftdown = true;
			lift.liftdownNormal = false;




		}
		else if (!lift.GetComponent<Animation>().isPlaying && touch == 0)
		{



			touch = 1;
			lift.liftdown = false;
			lift.liftdownNormal = true;


		}
	}
}
