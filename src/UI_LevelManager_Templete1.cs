/*
 * Runs the level-select screen. On Start it loads and shows an interstitial ad, makes sure the
 * saved LevelNo and UnLockedLevels are at least 1, and hides the lock overlay (first child) on
 * each unlocked level button. Clicking a button resets all button images to normal. It then either
 * saves that level and loads the gameplay scene at index 2, or shows the locked panel.
 */
using UnityEngine;

using UnityEngine.UI ;
public class UI_LevelManager_Templete1 : MonoBehaviour {

public GameObject lockedPanel ;
public Sprite[] NormalImages ;
public Sprite[] PressedImages ;
public GameObject[] levelNumbers ;
public SoundManager sound1 ;


// Use this for initialization
void Start () 
{
	MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
	MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
	setDefaultLevel();
}	
void setDefaultLevel()
{
		Debug.Log("level NO value before :"+PlayerPrefs.GetInt("LevelNo"));
		// GetInt returns 0 for a missing key, so a fresh install starts at level 1.
		if(PlayerPrefs.GetInt("LevelNo")==0)
		{
				
				PlayerPrefs.SetInt("LevelNo",1);
		}

		if(PlayerPrefs.GetInt("UnLockedLevels",0)==0)
		{
						PlayerPrefs.SetInt("UnLockedLevels",1);
		}
		Debug.Log("Unlocked level are :"+PlayerPrefs.GetInt("UnLockedLevels"));
		Debug.Log("level NO are :"+PlayerPrefs.GetInt("LevelNo"));
			if(PlayerPrefs.GetInt("LevelNo") <= PlayerPrefs.GetInt ("UnLockedLevels"))
			{
					for(int i = 0 ; i< PlayerPrefs.GetInt("UnLockedLevels") ; i ++)

					{
								levelNumbers[i].transform.GetChild(0).gameObject.SetActive(false);
					}
			}
			

	
}	
public void GetlevelSetImage(Image ClickedImage)
{
		for(int i=0;i<levelNumbers.Length;i++)
		{
				// NormalImages needs at least as many entries as levelNumbers.
				levelNumbers[i].GetComponent<Image>().sprite=NormalImages[i];
				
		}
		// Sibling index is zero-based while levels start at 1. The third button, at index 2, is
		// level 3 and opens only when UnLockedLevels is at least 3.
		if(ClickedImage.transform.GetSiblingIndex()+1<= PlayerPrefs.GetInt ("UnLockedLevels"))
		{
				GameObject.Find("Game play Sound").GetComponent<SoundManager>().playClickSound();
				Debug.Log ("pressed image value : " + ClickedImage.transform.GetSiblingIndex () ) ;
				ClickedImage.sprite = PressedImages [ClickedImage.transform.GetSiblingIndex () ] ;
				PlayerPrefs.SetInt ("LevelNo", ClickedImage.transform.GetSiblingIndex () + 1) ;
				Application.LoadLevel (2) ;
				
				
		}
		else
		{
			lockedPanel.SetActive(true);
		}

}	
public void OnOK()
{
		GameObject.Find("Game play Sound").GetComponent<SoundManager>().playClickSound();
		lockedPanel.SetActive(false);

}
public void OnBack()
{
		GameObject.Find("Game play Sound").GetComponent<SoundManager>().playClickSound();
			Debug.Log ("on Back is called");
		Application.LoadLevel (0) ;
	}


public void OnPlay()
{
		// Loads the gameplay scene (build index 2) with the stored LevelNo, as GetlevelSetImage does.
		Debug.Log ("on Play is called && loading level :" + PlayerPrefs.GetInt ("LevelNo" , 0));
		Application.LoadLevel (2) ;
}
}
