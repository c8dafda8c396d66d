/*
 * UI handlers that switch the throttle of the car tagged Maincar on and off by setting its
 * RaceValue to 1 or 0.
 */
using UnityEngine;

public class Accelerate : MonoBehaviour {

	private CarMoving maincar;
	public GameObject lifter;

	void Start () {

		}
	 void Update () {

		maincar = (CarMoving)GameObject.FindGameObjectWithTag( "Maincar").GetComponent("CarMoving");
	 }

	public void clickstart(){
		Debug.Log("in clickstart");
		maincar.RaceValue=1;

	}
	
	public void clickend(){
		Debug.Log("in clickend end");
		maincar.RaceValue=0;

	}
}
