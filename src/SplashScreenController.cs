/*
 * After timeToLive seconds, loads "Choose" if "DidChoose" was never set, since a missing key reads
 * as 0, and otherwise loads "Menu".
 */
using UnityEngine;

public class SplashScreenController : MonoBehaviour {
	
	public LoadLevels loadLevels;

	public float timeToLive;

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt("DidChoose", 0) == 0){
			Invoke("FadeOutAndLoadChoosingEgg", timeToLive);
		}else{
			Invoke("FadeOutAndLoadMenu", timeToLive);
		}
		
	}
	
	void FadeOutAndLoadMenu(){
		loadLevels.LoadScene("Menu");
	}

	void FadeOutAndLoadChoosingEgg(){
		loadLevels.LoadScene("Choose");
	}

	
	
}
