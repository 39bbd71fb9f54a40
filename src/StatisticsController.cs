/*
 * Reads lifetime counters from PlayerPrefs at start and writes them once to the statistics labels.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StatisticsController : MonoBehaviour {

	public Text gamesPlayedText;
	public Text collectedItemsText;
	public Text EggiesCollectedText;
	public Text AvarageScoreText;

	int gamesPlayed;
	int collectedItems;
	int EggiesCollected;
	double AvarageScore;


	// Use this for initialization
	void Start () {
		gamesPlayed = PlayerPrefs.GetInt("GamesPlayed", 0);
		collectedItems = PlayerPrefs.GetInt("TotalItemsCollected", 0);
		// Counts the comma-separated names, so the default "Eggy" counts as 1.
		EggiesCollected = PlayerPrefs.GetString("OwnedCharacters", "Eggy").Split(',').Length;
		// Items per game rounded to three decimals, e.g. 10 items over 3 games gives 3.333; with
		// no games played it shows 0.
		AvarageScore = gamesPlayed > 0 ? Math.Round((double) collectedItems / gamesPlayed,3) : 0;
		SetStatistics();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void SetStatistics(){
		gamesPlayedText.text = gamesPlayed.ToString();
		collectedItemsText.text = collectedItems.ToString();
		EggiesCollectedText.text = EggiesCollected.ToString();
		AvarageScoreText.text = AvarageScore.ToString();

	}
}
