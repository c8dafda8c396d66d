/*
 * Turns this object every frame to face a scene object that setTarget looks up by name.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour {

	public GameObject target;

	void Start () {
	
	}

	public void setTarget(string t)
	{
		Debug.Log("gameObject name : " + t);
		target = GameObject.Find(t);

	}

	void Update () {

		this.gameObject.transform.LookAt (target.transform);
	}
}
