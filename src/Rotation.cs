using UnityEngine;

/// <summary>
/// The steering wheel. A press in the left half of the screen turns it by the pointer's horizontal
/// travel, one pixel a degree, at most 180 either way; released, it is back at 0. Each frame the
/// wheel angle over the car's divider becomes the steer of the Maincar's CarMoving.
/// </summary>
public class Rotation : MonoBehaviour {
	/// <summary>
	/// False while a dialog is up: the wheel then takes no input.
	/// </summary>
	public static bool stopsteer = true;
	public float angle;
	bool steering;
	float startX;

	void Start () {
		// Statics outlive a scene reload, so steering is given back here.
		stopsteer = true;
	}

	void Update () {
		if (stopsteer) {
			if (Input.GetMouseButtonDown (0) && Input.mousePosition.x < Screen.width / 2) {
				steering = true;
				startX = Input.mousePosition.x;
			}
			if (steering && Input.GetMouseButton (0)) {
				angle = Mathf.Clamp (Input.mousePosition.x - startX, -180f, 180f);
			} else {
				steering = false;
				angle = 0;
			}
		}
		transform.localRotation = Quaternion.Euler (0, 0, -angle);
		CarMoving car = (CarMoving)GameObject.FindGameObjectWithTag ("Maincar").GetComponent ("CarMoving");
		car.steer = angle / car.divider;
	}
}
