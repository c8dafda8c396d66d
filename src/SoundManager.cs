/*
 * Holds the game's sound clips and plays each as a one-shot on this object's AudioSource, so
 * overlapping sounds don't cut each other off.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	private AudioSource source;
	public AudioClip buttonClip;
	public AudioClip gameoverclip;
	public AudioClip gamecompleteclip;
	public AudioClip collision;
	public AudioClip carbreak;
	// Use this for initialization
	void Start ()
	{
				// The cached source is set only here, so every play method except playClickSound
				// needs Start to have run first.
				source = gameObject.GetComponent < AudioSource > ();			
	}
	
	// Update is called once per frame
	void Update ()
	{	
			
	}
		
	public void playClickSound()
	{
				 GetComponent < UnityEngine.AudioSource > ().PlayOneShot(buttonClip);
		
	}
		
	public void playGameOverClip()
	{
				source.PlayOneShot (gameoverclip);
				
	
	}
	public void playGameCompClip()
	{
				source.PlayOneShot (gamecompleteclip);
	}	
	public void playCollision()
	{
				
				source.PlayOneShot(collision);
	}
	public void playCarBreak()
	{
				source.PlayOneShot (carbreak);
	}
}
