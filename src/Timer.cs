using UnityEngine;
using UnityEngine.UI ;

public class Timer : MonoBehaviour
{
		public GameObject text ;
		public float sec = 59 ;
		public int min = 6 ;
		GameCompleteScript gamecompscript ;
		
		// Use this for initialization
		void Start () {

				// Start always resets the clock to 9:59 and overrides any inspector values.
				sec = 59 ;
				min = 9 ;
				gamecompscript = (GameCompleteScript) GameObject.Find("GameCompCond").GetComponent("GameCompleteScript");

		}
		
		// Update is called once per frame
		void Update () 
		{
				// TimeUp is called on every frame while min is 0, not once.
				if(min == 0)
				{
						gamecompscript.TimeUp();
				}
				sec = sec - Time.deltaTime ;
				// The minute drops as soon as sec falls below 1. For example, 9:00.98 becomes
				// 8:59, so ":00" is never shown.
				if (((int)sec) == 0)
				{
						min -- ;
						sec = 59  ;
				}
				if(min>0)
				{
						if (sec < 10)
						{
							text.GetComponent<Text>().text ="0" + min + ":0" + ((int)sec).ToString () ;
						}
						else
						{
							text.GetComponent<Text>().text ="0" + min + ":" + ((int)sec).ToString () ;
						}
			
				}
				else if(min == 0)
				{
						if (sec < 10)
						{
							text.GetComponent<Text>().text ="00:0" + ((int)sec).ToString () ;
						}
						else
						{
							text.GetComponent<Text>().text ="00:" + ((int)sec).ToString () ;
						}
				}
		}
}
