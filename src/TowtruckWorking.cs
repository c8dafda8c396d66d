/*
 * Drives the tow truck's lift. Update plays the TowUp clip on the second child forward when towup
 * is set and backward when towdown is set, and defaultanim makes the two alternate. Trigger hits
 * from objects tagged leftdoor and rightdoor each add to the shared counter liftnow once, which
 * check1 and check2 track. Lowering also sets the TowTruckAnim flags, and a coroutine sets them
 * again two seconds later.
 */
using UnityEngine;
using System.Collections;

public class TowtruckWorking : MonoBehaviour
{
	public bool towup;
	public bool towdown;
	bool defaultanim ;
	public GameObject car1;
	public static bool check1 , check2 ;
		
		/// <summary>
		/// Static and shared by all instances. Start resets it along with check1 and check2, and
		/// the triggers cap it at 2, one per door tag.
		/// </summary>
		public static int liftnow = 0;

		
		// Use this for initialization
		void Start () {
				check1 = false ;
				check2 = false ;
				liftnow = 0 ;

				defaultanim = false;

		}
		IEnumerator animdown()
		{
				Debug.Log ("in animation down");
				yield  return new WaitForSeconds (2f);
				TowTruckAnim.towupanimdown =true ;
				TowTruckAnim.towupanim = false ;
				
		}
		void OnTriggerStay(Collider collision)
	    {
		}
		void OnTriggerEnter(Collider  collision)
		{
			Debug.Log("on trigger enter in towtruck working : "+collision.gameObject.tag );
			Debug.Log("check 1 value : "+check1);
			Debug.Log("check 2 value : "+check2);
			Debug.Log("loftnow value in towtruck working : "+liftnow);
			if(collision.gameObject.tag == "leftdoor" && !check1)
				{
						Debug.Log("in left door chewck1");
						if(liftnow<2)
							liftnow++ ;
						check1 = true ;

				}

				if(collision.gameObject.tag == "rightdoor" && !check2)
				{
						Debug.Log("both door collides");
						if(liftnow<2)
							liftnow++ ;
						check2 = true ;

				}
		}

    void Update()
 	{
		if(towup && defaultanim==false && !GetComponent<Animation>().isPlaying)
		{
			defaultanim=true ;
			TowTruckAnim.towupanimdown =false ;
			towup = false ;
			transform.GetChild(1).GetComponent<Animation>()["TowUp"].speed = 1 ;
			transform.GetChild(1).GetComponent<Animation>()["TowUp"].time = 0 ;
			transform.GetChild(1).GetComponent<Animation>().Play("TowUp");
		}
		if (towdown && defaultanim == true && !GetComponent<Animation>().isPlaying == true)
				{
						defaultanim = false;
						TowTruckAnim.towupanimdown = true ;
						TowTruckAnim.towupanim = false ;
						StartCoroutine(animdown());
						towdown = false ;
						// Speed -1 starting at time 1 plays TowUp backward from the one-second
						// mark.
						transform.GetChild(1).GetComponent<Animation>()["TowUp"].speed = -1 ;
						transform.GetChild(1).GetComponent<Animation>()["TowUp"].time =  1;
						transform.GetChild(1).GetComponent<Animation>().Play("TowUp");
					
				}
	}
}
