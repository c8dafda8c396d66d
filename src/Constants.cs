using UnityEngine;

public class Constants : MonoBehaviour {
    /// <summary>
    /// Static so every script sees it. rateuscounter is reset each time this object starts.
    /// </summary>
    public static bool gamePause=false;
    public static int rateuscounter;
	// Use this for initialization
	void Start () {
        rateuscounter = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
