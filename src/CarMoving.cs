/*
 * Turns integer control fields set by other scripts into motion: RaceValue (1 means throttle on),
 * BrakeValue (1 means braking) and Gearvalue (1 forward, -1 reverse). Each frame Update derives
 * AcceleratorValue, sets motor torque Speed*AcceleratorValue*10 on every wheel collider, applies
 * brake torque while braking, switches the brake and reverse lights, and points the SmoothFollow
 * camera at BackCameraPointer in reverse. The applybreak coroutine clears breaktriger and the
 * brake light one second after it starts.
 */
using UnityEngine;
using System.Collections;

public class CarMoving : MonoBehaviour {

	public GameObject[] wheelarray;
	public GameObject[] wheelcollider;
	public GameObject backlight;
	public float steer;
	public GameObject reverselight;
	public GameObject headlight;
	public GameObject[] particles;
	
	public int Speed=15;
	public float steerangle = 20f;
	public float divider = 30f ;
	public int RaceValue;
	public int BrakeValue;
	public int Gearvalue;
	public float AcceleratorValue;
	public float SteeringTiltValue;
	public bool breaktriger;

	SmoothFollow smoothFollowScript;
	public GameObject BackCameraPointer;
	public Vector3 centerofmass;
	public Camera internalcm;
	
	// Use this for initialization
	void Start () {
		smoothFollowScript = (SmoothFollow) GameObject.Find("Main Camera").GetComponent("SmoothFollow"); 
	
	}
	IEnumerator applybreak()
	{
		yield return new WaitForSeconds (1f);
		breaktriger = false;

		if(backlight != null)
		{
			backlight.SetActive(false);
		}
		
	}
	void OnTriggerEnter(Collider temp)
	{
	}
	// Update is called once per frame
	void Update ()
	{

		steerangle = steer;
		float RPM = wheelcollider [1].GetComponent<WheelCollider>().rpm;
		GetComponent<Rigidbody>().centerOfMass = centerofmass ;
		Debug.Log ("pos x : %f" + AcceleratorValue);
		// Braking overrides the throttle: RaceValue is forced to 0, so the chain below sets
		// AcceleratorValue to 0.
		if(BrakeValue == 1)
		{
			RaceValue = 0;
			AcceleratorValue = 0.0f;
		}

		// With Gearvalue 0 and RaceValue 1, no branch matches and AcceleratorValue keeps its
		// previous value.
		if(Gearvalue == -1 && RaceValue == 1)
		{
			AcceleratorValue = -1.0f;
		}

		else if(Gearvalue == 1 && RaceValue == 1)
		{
			AcceleratorValue = RaceValue;
		}

		else if(RaceValue ==0)
		{
			AcceleratorValue = 0.0f;
		}
		
		//Head Light On
		if(Input.GetKeyUp(KeyCode.L)){
			headlight.SetActive(!headlight.activeSelf);
		}
		//Brakes
		if(breaktriger && BrakeValue == 1) {
			for(int i=0;i<wheelcollider.Length;i++)
			{
				Debug.Log("in break cond");
				wheelcollider[i].GetComponent<WheelCollider>().brakeTorque = (Speed *10);
			}
		} else {
			for(int i=0;i<wheelcollider.Length;i++){
				wheelcollider[i].GetComponent<WheelCollider>().brakeTorque = (Speed *0);
			}
		}
		
		if(Gearvalue == -1) {
			//Backlight On
			if(reverselight != null)
			{
				reverselight.SetActive(true);
			}

			BackCameraPointer.SetActive(true);
			smoothFollowScript.SetTarget(BackCameraPointer.transform);

		}else
			if(Gearvalue == 1) {
			//BackCamera Of
			if(BackCameraPointer.activeSelf){
				BackCameraPointer.SetActive(false);
				smoothFollowScript.SetTarget(this.transform);
			}

			if(reverselight != null && backlight !=null)
			{
				reverselight.SetActive(false);
				backlight.SetActive(false);
			}
		}
		if(BrakeValue == 1) {
			breaktriger = true;

			if(reverselight == null || !reverselight.activeSelf)
			{
			backlight.SetActive(true);
			}
		}

		Debug.Log ("RaceValue = %d" + RaceValue);
		// Any other RaceValue skips both the motor torque and the tyre spin.
		if (RaceValue == 1 || RaceValue == -1|| RaceValue == 0) {
			for (int i= 0; i< wheelcollider.Length; i++){
				Debug.Log ("in speed for loop" + Speed * AcceleratorValue);
				Debug.Log ("SPeedd " + Speed);
				// For example, Speed 15 gives 150 forward and -150 in reverse.
				wheelcollider [i].GetComponent<WheelCollider> ().motorTorque = Speed * AcceleratorValue *10;
				
			}
			//Tyre Rotate
			for (int i=0;i<wheelarray.Length;i++){
				wheelarray[i].GetComponent<Transform>().Rotate(new Vector3(RPM*7*Time.deltaTime,0,0));
			}	
		}
		//Steer
		for (int i=0;i<wheelarray.Length/2;i++){
			wheelarray[i].GetComponent<Transform>().localRotation = Quaternion.Euler(0,steerangle*5,0);
			wheelarray[i].transform.GetChild(0).GetComponent<Transform>().Rotate(new Vector3(RPM*7*Time.deltaTime,0,0));
			wheelcollider[i].GetComponent<Transform>().localRotation = Quaternion.Euler(0,steerangle*5,0);
			wheelcollider[i].GetComponent<WheelCollider>().steerAngle = steerangle*5;
		}
	}
}
