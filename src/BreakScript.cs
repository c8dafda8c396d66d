using UnityEngine;

public class BreakScript : MonoBehaviour {
	
	private CarMoving BreakApply;
	
	void Start () {
		
	}
	
	void Update () {
		
		// Looked up every frame so brake presses reach the current Maincar's CarMoving.
		BreakApply = (CarMoving)GameObject.FindGameObjectWithTag( "Maincar").GetComponent("CarMoving");
	}
	
	public void ApplyBreak(){		
			BreakApply.BrakeValue =1;		
	}
	
	public void RemoveBreak(){
			
			BreakApply.BrakeValue =0;			
			// Clears the brake trigger and the brake light a second later.
			BreakApply.StartCoroutine("applybreak");
	}
}
