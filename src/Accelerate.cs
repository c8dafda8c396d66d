using UnityEngine;

/// <summary>
/// Forwards on-screen gas presses to the CarMoving on the Maincar object.
/// </summary>
public class Accelerate : MonoBehaviour {

	private CarMoving accelerateLifter;
	public GameObject lifter;

	void Start () {

		}
	 void Update () {

		// Looked up every frame, so clicks reach whichever object carries the Maincar tag now.
		accelerateLifter = (CarMoving)GameObject.FindGameObjectWithTag( "Maincar").GetComponent("CarMoving");
	 }

	public void clickstart(){
		Debug.Log("in clickstart");
		accelerateLifter.RaceValue=1;

	}
	
	public void clickend(){
		Debug.Log("in clickend end");
		accelerateLifter.RaceValue=0;

	}
}
