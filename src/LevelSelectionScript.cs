/*
 * Handles the level selection buttons. Each public method logs the choice, stores the number in
 * the static levelnum and loads the scene whose build index equals that number. Levels 2 to 10 are
 * refused while the single levelbtnlocks object is active, so one lock object gates all of them
 * together. Level 1 loads regardless of the lock.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {
	/// <summary>
	/// Static, so the last chosen number survives the scene load; it holds 0 until a level is
	/// chosen.
	/// </summary>
	public static int levelnum=0;
	public GameObject[] levelbtns;
	public GameObject levelbtnlocks;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Level1 this instance.
	/// </summary>
	public void level1()
	{
		Debug.Log("Level 1 Selected");
		levelnum = 1;
         // Loads build index 1, the same index the main menu's play button loads.
         Application.LoadLevel(1);
	}
	/// <summary>
	/// Level2 this instance.
	/// </summary>
	public void level2()
	{
		Debug.Log ("Level 2 Selected");
		// While the lock is active the click does nothing: no scene loads and levelnum keeps its
		// previous value.
		if (levelbtnlocks.activeSelf)
		{
				
		}
		else
		{
				Debug.Log("level 2 unlocked");
			levelnum=2;
			Application.LoadLevel(2);
		}
	}
	/// <summary>
	/// Level3 this instance.
	/// </summary>
	public void level3()
	{
		Debug.Log ("Level 3 Selected");
		if (levelbtnlocks.activeSelf)
		{
			
		}
		else
		{
			Debug.Log("level 3 unlocked");
			
			levelnum = 3;
			Application.LoadLevel(3);
		}
	}
	/// <summary>
	/// Level4 this instance.
	/// </summary>
	public void level4()
	{
		Debug.Log ("Level 4 Selected");
		if (levelbtnlocks.activeSelf)
		{
			
		}
		else
		{
			Debug.Log("level 4 unlocked");
			
			levelnum = 4;
			Application.LoadLevel(4);
		}

	}
	public void level5()
	{
		Debug.Log ("Level 5 Selected");
		if (levelbtnlocks.activeSelf)
		{
			
		}
		else
		{
			Debug.Log("level 5 unlocked");
			
			levelnum = 5;
			Application.LoadLevel(5);
		}
	}
	public void level6()
	{
		Debug.Log ("Level 6 Selected");
		if (levelbtnlocks.activeSelf)
		{
			
		}
		else
		{
			Debug.Log("level 6 unlocked");
			
			levelnum = 6;
			Application.LoadLevel(6);
		}
	}
	public void level7()
	{
		Debug.Log ("Level 7 Selected");
		if (levelbtnlocks.activeSelf)
		{
			
		}
		else
		{
			Debug.Log("level 7 unlocked");
			
			levelnum = 7;
			Application.LoadLevel(7);
		}
	}

	public void level8()
	{
		Debug.Log ("Level 8 Selected");
		if (levelbtnlocks.activeSelf)
		{
			
		}
		else
		{
			Debug.Log("level 8 unlocked");
			
			levelnum = 8;
			Application.LoadLevel(8);
		}
	}
	public void level9()
	{
		Debug.Log ("Level 9 Selected");
		if (levelbtnlocks.activeSelf)
		{
			
		}
		else
		{
			Debug.Log("level 9 unlocked");
			
			levelnum = 9;
			Application.LoadLevel(9);
		}
	}
	public void level10()
	{
		Debug.Log ("Level 10 Selected");
		if (levelbtnlocks.activeSelf)
		{
			
		}
		else
		{
			Debug.Log("level 10 unlocked");
			
			levelnum = 10;
			// Loading build index 10 requires at least eleven scenes in the build settings.
			Application.LoadLevel(10);
		}
	}
}
