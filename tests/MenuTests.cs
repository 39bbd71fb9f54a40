/*
 * Walks the SplashScreen, Choose, Menu and Secret scenes with the helpers from Play: splash
 * timing, the egg choice, the character selector, the present wheel, sound toggles, statistics,
 * popups and Escape, the colour code and Reset. Several tests store prefs or progress, call Launch
 * with keepProgress and check what the next start shows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// Jobs 1 to 9: the SplashScreen, Choose, Menu and Secret scenes.
public class MenuTests
{
	[Fact]
	public void SplashShowsAPictureThenChooseOnTheFirstStartAndMenuAfter()
	{
		Launch();
		Assert.StartsWith("splash ", Get<SpriteRenderer>("Splash").sprite.name);
		// The splash still shows at 1.9 s. By 2.1 s (1.9 + 0.2) a first start has moved on to
		// Choose, where an egg is clicked; a later start reaches Menu instead.
		Do("wait 1.9");
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		Do("wait 0.2", "click Eggy Boy");
		Launch(keepProgress: true);
		Do("wait 2.1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ChoosingAnEggStoresItAndEggyGirlDressesTheMenusEggy()
	{
		ToMenu("Eggy Boy");
		Assert.Equal("Eggy", Get<CharacterSelectController>("Eggy").charName);
		ToMenu("Eggy Girl");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("EggyGirl", 0));
		Assert.Equal("EGGY GIRL", Text("CharacterName"));
		Assert.Equal("Eggy Girl", Get<Image>("Eggy").sprite.name);
	}

	[Fact]
	public void TheSelectorShowsTheCharacterUnderItAndPlaysOnlyOwnedOnes()
	{
		ToMenu();
		// Nine characters and one owned. Owned ones are drawn at full red 1, locked ones dimmed to
		// 0.3.
		Assert.Equal("1/9", Text("CharactersCount"));
		Assert.Equal(1f, Get<Image>("Eggy").color.r);
		Assert.Equal(0.3f, Get<Image>("Ninja").color.r);

		// The drags add up to -4 - 8 + 12 = 0, so the last one brings Eggy back under the
		// selector. The 1.1 s wait lets its sentence appear.
		Do("drag Characters -4 0");
		Assert.Equal("NINJA", Text("CharacterName"));
		Assert.True(Shows("Epic: EPIC"));
		Assert.Equal("LOCKED", Text("Play"));
		Do("click Play");
		Assert.Equal("Menu", Application.loadedLevelName);

		Do("drag Characters -8 0");
		Assert.True(Shows("Legend: LEGEND"));
		Assert.True(Shows("ScoreToUnlock: Score 80 to unlock"));

		Do("drag Characters 12 0", "wait 1.1");
		CharacterSelectController eggy = Get<CharacterSelectController>("Eggy");
		Assert.Equal("PLAY", Text("Play"));
		Assert.Equal(eggy.color, Get<Image>("Play").color);
		Assert.Contains(Text("Sentence"), eggy.sentences);
		Assert.True(Shows("Sentence: "));
		Do("click Play");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("Eggy", PlayerPrefs.GetString("SelectedCharacter", ""));
	}

	[Fact]
	public void APresentCostsAHundredCoinsAndTheWheelGivesALockedCharacter()
	{
		ToMenu();
		Do("click Present", "click Buy");
		// The default of 100 makes the check fail if the key is missing, so the purchase must have
		// stored 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Currency", 100));
		Do("wait 9");
		// After the 9 s wheel, the new character is the last entry of OwnedCharacters.
		string won = PlayerPrefs.GetString("OwnedCharacters", "").Split(',').Last();
		Assert.Contains(won, new[] { "Chick", "Ninja", "Pirate", "Robot", "Zombie" });
		Assert.Equal(1f, Get<Image>(won).color.r);
		Assert.Equal("2/9", Text("CharactersCount"));
		Assert.True(Shows("SurpriseName: " + won.ToUpper()));
		Assert.StartsWith(won, Get<Image>("SurprisePicture").sprite.name);
		Do("click PlaySurprise");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(won, PlayerPrefs.GetString("SelectedCharacter", ""));

		Launch(keepProgress: true);
		Do("wait 2.1");
		Assert.False(Shows("Present: "));
		// OpenPresent is called directly, with the coins at 0, and must add no second won
		// character.
		Get<PresentController>("PresentController").OpenPresent();
		Do("wait 9");
		Assert.Equal(2, PlayerPrefs.GetString("OwnedCharacters", "").Split(',').Length);
	}

	[Fact]
	public void SoundButtonsToggleStoreAndMuteTheNextScene()
	{
		ToMenu();
		Assert.True(Get<AudioSource>("MenuMusic").isPlaying);
		Do("click Settings", "click Music", "click SFX");
		Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));
		Assert.True(Get<AudioSource>("MenuMusic").mute);
		Do("click Play");
		// The stored mute reaches the Game scene's Point sound, and after Escape the Menu's
		// ScrollSound.
		Assert.True(Get<AudioSource>("Point").mute);
		Do("key Escape");
		Assert.True(Get<AudioSource>("ScrollSound").mute);
		Do("click Settings", "click Music");
		Assert.Equal(1, PlayerPrefs.GetInt("Music", 0));
		Assert.False(Get<AudioSource>("MenuMusic").mute);
	}

	[Fact]
	public void StatisticsShowTheStoredCountsAndTheAverage()
	{
		ToMenu();
		// With no games played the average shows 0.
		Assert.Equal("0", Text("AverageScore"));
		PlayerPrefs.SetInt("GamesPlayed", 3);
		PlayerPrefs.SetInt("TotalItemsCollected", 10);
		PlayerPrefs.SetString("OwnedCharacters", "Eggy,Ninja");
		Launch(keepProgress: true);
		Do("wait 2.1", "click Statistics");
		// 10 items over 3 games give 3.333.
		Assert.True(Shows("GamesPlayed: 3\nItemsCollected: 10\nOwnedCharacters: 2\nAverageScore: 3.333"));
	}

	[Fact]
	public void OnePopupIsOpenAtATimeAndEscapeClosesItOrQuits()
	{
		ToMenu();
		Do("click Statistics", "click Settings");
		// Opening Settings closes Statistics.
		Assert.False(Get<Canvas>("StatisticsPopup").enabled);
		Assert.True(Get<Canvas>("SettingsPopup").enabled);
		// The second Settings click closes it, and the first Escape only closes Statistics. The
		// next Escape, with no popup open, quits.
		Do("click Settings", "click Statistics", "key Escape");
		Assert.False(Get<Canvas>("StatisticsPopup").enabled);
		Assert.False(Engine.quit);
		Do("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheColourCodeOpensSecretWhereAPickupGivesItsCharacterOnce()
	{
		ToMenu();
		Do("click SecretRoom");
		// Each letter clicks the colour button whose name starts with it in capitals, y giving
		// Yellow: 21 clicks in all.
		foreach (char colour in "y rr bb gg yy rr bb gg yy r b g y".Replace(" ", ""))
			Do("click " + new[] { "Red", "Blue", "Green", "Yellow" }.First(name => name[0] == char.ToUpper(colour)));
		Assert.Equal("Secret", Application.loadedLevelName);
		// Reaching Alien appends it once to OwnedCharacters. Restarting Secret hides Alien but
		// still shows Ghost.
		Do("drag Player -2 4", "drag Player 4 0");
		Assert.Equal("Eggy,Alien", PlayerPrefs.GetString("OwnedCharacters", ""));
		Assert.False(Shows("Alien "));
		Host.Start("Secret");
		Assert.False(Shows("Alien "));
		Assert.True(Shows("Ghost "));
	}

	[Fact]
	public void ResetForgetsAllProgress()
	{
		ToMenu();
		// After Reset a restart goes to Choose, as on a first start.
		Do("click Settings", "click Reset");
		Launch(keepProgress: true);
		Do("wait 2.1");
		Assert.Equal("Choose", Application.loadedLevelName);
	}
}
