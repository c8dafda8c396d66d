using UnityEngine;

public class BreakScript : MonoBehaviour {
	
	private CarMoving maincar;
	
	void Start () {
		
	}
	
	void Update () {
		
		// Looked up every frame so brake presses reach the current Maincar's CarMoving.
		maincar = (CarMoving)GameObject.FindGameObjectWithTag( "Maincar").GetComponent("CarMoving");
	}
	
	public void ApplyBreak(){		
			maincar.BrakeValue =1;		
	}
	
	public void RemoveBreak(){
			
			maincar.BrakeValue =0;			
			// Clears the brake trigger and the brake light a second later.
			maincar.StartCoroutine("applybreak");
	}
}
