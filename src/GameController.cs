using UnityEngine;

/// <summary>
/// Holds the state of the run ("ready", "play", "gameover") and opens the game-over menu.
/// </summary>
public class GameController : MonoBehaviour {

	public string gameState = "ready";

	public GameObject gameOverMenu;
	public GameObject charSection;
	public ScoreController scoreController;
	public AdsController adsController;
	public AdsButton adsButton;

	public void SetGameState(string state){
		gameState = state;
	}

	public void StartGameOverMenu(){
		gameOverMenu.SetActive(true);
		scoreController.SetGameOverGUI();
		RecordGame(scoreController.GetCurrentScore());

		adsController.ShowBanner();

		if (AdsSpamTimer.Instance.showAd && adsController.IsAnyVendorReady()){
			adsButton.SetAdSectionEnabled(true);
		}
	}

	/// <summary>
	/// Called after a rewarded video: the character section takes the place of the ads section.
	/// </summary>
	public void SetCharSectionEnabled(){
		adsButton.SetAdSectionEnabled(false);
		charSection.SetActive(true);
	}

	/// <summary>
	/// The statistics of all runs; GamesPlayedWithZero counts the runs in a row that scored 0, from
	/// the 2 that CollectiblesCreator assumes before any run.
	/// </summary>
	void RecordGame(int score){
		PlayerPrefs.SetInt("GamesPlayed", PlayerPrefs.GetInt("GamesPlayed", 0) + 1);
		PlayerPrefs.SetInt("TotalItemsCollected", PlayerPrefs.GetInt("TotalItemsCollected", 0) + score);
		PlayerPrefs.SetInt("GamesPlayedWithZero", score == 0 ? PlayerPrefs.GetInt("GamesPlayedWithZero", 2) + 1 : 0);
	}
}
