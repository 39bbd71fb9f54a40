/*
 * Tracks the round's score. RaiseScore updates the on-screen number and plays a medal slide at
 * exactly 20, 40, 60 and 80. At game over, SetGameOverGUI counts the result up on screen, saves
 * and reports any new best, and records medal flags in PlayerPrefs. Each medal flag also sets the
 * lower ones, and a best of 80 or more adds "Super Eggy" to the owned characters list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScoreController : MonoBehaviour {
	
	public GameObject newImage;
	public Text guiScore;
	public Text guiBest;
	public Animator medalAnimator;
	public Image medalImage;
	public MedalSet MedalSet;

	public FacebookController facebookController;

	 Text scoreText;

	int highScore;
	int finalScore;
	int currentScore;


	public AudioSource medalSound;



	// Use this for initialization
	void Start () {
		scoreText = gameObject.GetComponent<Text>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void RaiseScore(int addedNumber){
			currentScore += addedNumber;
			UpdateScoreString();
			MedalCheck();
	}

	IEnumerator PlayMedalSound(){
		yield return new WaitForSeconds(0.5f);
		medalSound.Play();
	}

	void MedalCheck(){
		// Only exact values match, so a score that jumps past a threshold in one RaiseScore call,
		// e.g. 19 to 21, skips that slide.
		switch (currentScore){
			case 20:
				medalImage.sprite = MedalSet.bronze;
				medalAnimator.Play("MedalSlide");
				StartCoroutine(PlayMedalSound());
				break;
			case 40:
				medalImage.sprite = MedalSet.silver;
				medalAnimator.Play("MedalSlide");
				StartCoroutine(PlayMedalSound());
				break;
			case 60:
				medalImage.sprite = MedalSet.gold;
				medalAnimator.Play("MedalSlide");
				StartCoroutine(PlayMedalSound());
				break;
			case 80:
				medalImage.sprite = MedalSet.diamond;
				medalAnimator.Play("MedalSlide");
				StartCoroutine(PlayMedalSound());
				break;
		}
	}

	public int GetCurrentScore(){
		return currentScore;
	}
	public int GetFinalScore(){
		return finalScore;
	}
	public int GetHighScore(){
		return PlayerPrefs.GetInt("HighScore",0);
	}

	public void SetHighScore(int score){
		highScore = score;
		PlayerPrefs.SetInt("HighScore",score);
		newImage.SetActive(true);
	}

	public void UpdateScoreString(){
		
		scoreText.text = currentScore.ToString();
	}

	public void SetGameOverGUI(){
		guiScore.text = "0";
		StartCoroutine(CountToCurrentScore());
		// The stored best is read before the comparison, and guiBest shows the new score only when
		// SetHighScore has replaced it.
		highScore = GetHighScore();
		if(currentScore > highScore){
			SetHighScore(currentScore);
			facebookController.SetScore(currentScore);
		}
		guiBest.text = highScore.ToString();
		
		CheckMedal();
	}

	void CheckMedal(){
		
		// The ranges overlap, so several branches can run and the last one decides SetMedal: 45
		// runs bronze then silver, 85 runs gold then diamond.
		if (currentScore >= 20 && currentScore < 50){
			MedalSet.SetMedal("bronze");
			PlayerPrefs.SetInt("bronze", 1);
			CheckSuperEggyAward();
		}

		if (currentScore >= 40 && currentScore < 75){
			MedalSet.SetMedal("silver");
			PlayerPrefs.SetInt("bronze", 1);
			PlayerPrefs.SetInt("silver", 1);
			CheckSuperEggyAward();
		}

		if (currentScore >= 60 && currentScore < 100){
			MedalSet.SetMedal("gold");
			PlayerPrefs.SetInt("bronze", 1);
			PlayerPrefs.SetInt("silver", 1);
			PlayerPrefs.SetInt("gold", 1);
			CheckSuperEggyAward();
		}

		if (currentScore >= 80){
			MedalSet.SetMedal("diamond");
			PlayerPrefs.SetInt("bronze", 1);
			PlayerPrefs.SetInt("silver", 1);
			PlayerPrefs.SetInt("gold", 1);
			PlayerPrefs.SetInt("diamond", 1);
			CheckSuperEggyAward();
		}
	}

	IEnumerator CountToCurrentScore(){
		
		// Spreads the count over about half a second, e.g. a score of 10 waits 0.05 s per step.
		// With a score of 0 the loop never runs.
		float timeBetweenEachPoint = 0.5f/currentScore;
		
		yield return new WaitForSeconds(0.5f);

		for (int i = 1; i <= currentScore;i++){
			guiScore.text = i.ToString();
			yield return new WaitForSeconds(timeBetweenEachPoint);
		}
	}

	void CheckSuperEggyAward(){
		// Reads highScore, which SetGameOverGUI sets before CheckMedal. Appending ",Super Eggy"
		// keeps the comma-separated list format.
		if (highScore >= 80 && ! PlayerPrefs.GetString("OwnedCharacters", "Eggy").Contains("Super Eggy")){
            // if not, add it to the player prefs
			PlayerPrefs.SetString("OwnedCharacters", PlayerPrefs.GetString("OwnedCharacters", "Eggy")+",Super Eggy");
        }
	}
}
