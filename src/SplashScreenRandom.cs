using UnityEngine;

public class SplashScreenRandom : MonoBehaviour {

	public SpriteRenderer splashScreenRenderer;
	public Sprite[] splashScreens;
	// Use this for initialization
	void Start () {
		SetSplashScreen();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetSplashScreen(){
		// The integer overload excludes the maximum, so the index is always valid, given at least
		// one sprite.
		splashScreenRenderer.sprite = splashScreens[UnityEngine.Random.Range(0, splashScreens.Length)];
	}
}
