using UnityEngine;

public class TowTruckAnim : MonoBehaviour {

	/// <summary>
	/// These flags are static, so all instances share them, and Start clears them on each scene
	/// load.
	/// </summary>
	public static bool towupanim = false ;
	public static bool towupanimdown ;
	// Use this for initialization
	void Start () {
		towupanim = false;
		towupanimdown = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setAnimbool()
	{
		towupanim =true;
	}
	public void setAnimbooldown()
	{
		towupanimdown = true ;
	}
}
