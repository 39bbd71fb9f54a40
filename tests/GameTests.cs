/*
 * Plays the Game scene through the host's commands. ToGame picks an egg in the menu and clicks
 * Play. The tests then collect or miss balls and check the score and coin texts, the player's
 * transform, the prefs stored at game over, the medals, rewarded videos and the banner. The coin
 * checks take 100 coins as the starting balance.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// Jobs 10 to 13: the Game scene.
public class GameTests
{
	static void ToGame(string egg = "Eggy Boy")
	{
		ToMenu(egg);
		Do("click Play");
	}

	[Fact]
	public void ARunCollectsBallsUntilATapMisses()
	{
		ToGame();
		Assert.True(Shows("Instructions: "));
		Collect();
		Do("wait 0.3");
		Assert.False(Shows("Instructions: "));
		Collect();
		Assert.Equal("2", Text("Score"));
		// Exactly one ball is left uncollected, and its height must lie between -2 and 0.5.
		Assert.InRange(GameObject.FindGameObjectsWithTag("Collectible").Single(ball => !ball.GetComponent<CollectibleController>().collected).transform.position.y, -2f, 0.5f);
		Miss();
		// A z of 1 means the quaternion (0, 0, 1, 0), a half turn about z, since sin(180° / 2) =
		// 1.
		Assert.Equal(1f, GameObject.Find("Player").transform.rotation.z, 3);
		// The X mark sits about 0.2 below the player, within 0.5.
		Assert.Equal(GameObject.Find("Player").transform.position.y - 0.2f, GameObject.Find("X").transform.position.y, 0.5f);
		Assert.True(Shows("FinalScore: "));
	}

	[Fact]
	public void EggBallsRaiseTheCoinLabelAndAreBankedAtGameOver()
	{
		ToGame();
		int eggs = 0;
		while (eggs == 0) if (Collect()) eggs++;
		Assert.Equal("101", Text("Coins"));
		Miss();
		Assert.Equal(101, PlayerPrefs.GetInt("Currency", 0));
	}

	[Fact]
	public void ThreeAndFourBallsInOneBounceAreAchievements()
	{
		ToGame();
		// The loop stops after 300 collections or once both flags are set. Each flag must then
		// equal exactly 1, a mark rather than a count.
		for (int i = 0; i < 300 && PlayerPrefs.GetInt("tripledose", 0) + PlayerPrefs.GetInt("quadro", 0) < 2; i++) Collect();
		Assert.Equal(1, PlayerPrefs.GetInt("tripledose", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("quadro", 0));
	}

	[Fact]
	public void TheEnvironmentAndEggyGirlDressTheScene()
	{
		ToGame("Eggy Girl");
		string floor = Get<SpriteRenderer>("Floor").sprite.name;
		Assert.Contains(floor.Split(' ')[0], new[] { "forest", "desert", "snow", "lab" });
		Assert.Equal(floor.Replace("floor", "background"), Get<SpriteRenderer>("Background").sprite.name);
		Assert.Equal("Eggy Girl", Get<SpriteRenderer>("Player").sprite.name);
	}

	[Fact]
	public void GameOverCountsTheScoreStoresTheRecordAndTheMedals()
	{
		ToGame();
		var output = Output();
		for (int i = 0; i < 20; i++) Collect();
		Assert.Equal("bronze", Get<Image>("RunMedal").sprite.name);
		Miss();
		Do("wait 1.2");
		Assert.True(Shows("New: NEW\nFinalScore: 20\nBest: 20"));
		Assert.Contains("FB POST /me/scores score=20", output.ToString());
		Assert.Equal("bronze", Get<Image>("Medal").sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("bronze", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("GamesPlayed", 0));
		Assert.Equal(20, PlayerPrefs.GetInt("TotalItemsCollected", 0));

		Do("click Retry");
		Assert.Equal("0", Text("Score"));
		Miss();
		Assert.True(Shows("Best: 20"));
		Assert.False(Shows("New: "));
		Assert.Equal(2, PlayerPrefs.GetInt("GamesPlayed", 0));
		Do("click Home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	/// <summary>
	/// In these cases Super Eggy follows a best of at least 80, from this run (85) or stored before
	/// (80 with a run of 20). A run of 45 with no best leaves it out.
	/// </summary>
	[Theory]
	[InlineData(45, "silver", 0, false)]
	[InlineData(85, "diamond", 0, true)]
	[InlineData(20, "bronze", 80, true)]
	public void MedalRangesOverlapAndABestOfEightyGivesSuperEggy(int score, string medal, int best, bool superEggy)
	{
		ToGame();
		PlayerPrefs.SetInt("HighScore", best);
		// RaiseScore is called directly, so no balls are needed to reach the score.
		for (int i = 0; i < score; i++) Get<ScoreController>("Score").RaiseScore(1);
		Miss();
		Assert.Equal(medal, Get<Image>("Medal").sprite.name);
		Assert.Equal(superEggy, PlayerPrefs.GetString("OwnedCharacters", "Eggy").Contains("Super Eggy"));
	}

	[Fact]
	public void RewardedVideosPayFromBothVendorsInTurn()
	{
		ToGame();
		// The first game over offers no video. The second does, after a Retry and 20 seconds.
		Miss();
		Assert.False(Shows("Watch: "));
		Do("click Retry", "wait 20");
		Miss();
		Do("click Watch", "wait 1.5");
		int reward = int.Parse(Get<AdsController>("AdsController").rewardedAmountLabel.text);
		Assert.InRange(reward, 10, 20);
		Assert.Equal((100 + reward).ToString(), Text("Coins"));
		Assert.Equal(100 + reward, PlayerPrefs.GetInt("Currency", 0));
		Assert.True(Shows("CharSection: "));
		Assert.False(Shows("Watch: "));
		Assert.Equal("Unity", PlayerPrefs.GetString("LastAdVendor", ""));

		// The vendor alternates, Unity then AdColony. The second reward adds at least 10 coins and
		// both views are counted.
		Do("click Retry", "wait 35");
		Miss();
		Do("click Watch");
		Assert.Equal("AdColony", PlayerPrefs.GetString("LastAdVendor", ""));
		Assert.True(PlayerPrefs.GetInt("Currency", 0) >= 110 + reward);
		Assert.Equal(2, PlayerPrefs.GetInt("Rewarded_Videos_Watched", 0));
	}

	[Fact]
	public void TheBannerShowsAtGameOverCountsTapsAndGoesWithEscape()
	{
		ToGame();
		// A tap before game over, or after Escape has gone to Menu, leaves the count unchanged.
		// Only the tap at game over counts.
		Do("click banner");
		Miss();
		Do("click banner");
		Assert.Equal(1, PlayerPrefs.GetInt("Admob_Banners_Clicked", 0));
		Do("key Escape", "click banner");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Admob_Banners_Clicked", 0));
	}
}
