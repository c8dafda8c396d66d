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
				// The clock stops once the time is up, so TimeUp is called once.
				if(min < 0)
				{
						return;
				}
				sec = sec - Time.deltaTime ;
				// The minute drops when sec falls below 0, so ":00" shows for a whole second. Below
				// 00:00 the time is up.
				if (sec < 0)
				{
						min -- ;
						sec = sec + 60  ;
				}
				if(min < 0)
				{
						gamecompscript.TimeUp();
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
