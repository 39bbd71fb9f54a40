// The game's scenes, built in code as the scene files would hold them: objects, tags, components,
// inspector values, the buttons' onClick listeners and blank placeholder sprites. No game logic.
using System;
using System.Linq;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Scenes
{
	static readonly string[] allCharacters = { "Eggy", "Chick", "Ninja", "Pirate", "Robot", "Zombie" };
	static readonly string[] legendaryCharacters = { "Super Eggy", "Alien", "Ghost" };
	static readonly string[] epicCharacters = { "Ninja", "Robot", "Alien", "Ghost" };

	public static void Register()
	{
		Engine.scenes["SplashScreen"] = SplashScreen;
		Engine.scenes["Choose"] = Choose;
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["Secret"] = Secret;
		Engine.scenes["Game"] = Game;
		Engine.scenes["AppEvents"] = () => Make("AppEvents").AddComponent<AppEvents>();
		Engine.scenes["AppLinks"] = () => Make("AppLinks").AddComponent<AppLinks>();
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static T Add<T>(GameObject g, Action<T> set) where T : Component, new()
	{
		T component = g.AddComponent<T>();
		set(component);
		return component;
	}

	static Sprite Art(string name) { return new Sprite(name); }

	static Text Label(string name, GameObject parent, string text, float x = 0, float y = 0)
	{
		return Add<Text>(Make(name, parent, x, y), t => t.text = text);
	}

	static Image Picture(string name, GameObject parent, float x = 0, float y = 0)
	{
		return Add<Image>(Make(name, parent, x, y), i => i.sprite = Art(name));
	}

	// A button with its image and, on the same object, its caption.
	static Button Press(string name, GameObject parent, UnityAction onClick, float x = 0, float y = 0)
	{
		Image image = Picture(name, parent, x, y);
		Button button = image.gameObject.AddComponent<Button>();
		Add<Text>(image.gameObject, t => t.text = name.ToUpper());
		button.onClick.AddListener(onClick);
		return button;
	}

	static AudioSource Sound(string name, GameObject parent = null) { return Make(name, parent).AddComponent<AudioSource>(); }

	static SpriteRenderer Shape(string name, float x, float y, string tag = "Untagged")
	{
		return Add<SpriteRenderer>(Make(name, null, x, y, tag), s => s.sprite = Art(name));
	}

	static BoxCollider2D Box(GameObject g, float width, float height, bool trigger)
	{
		return Add<BoxCollider2D>(g, b => { b.size = new Vector2(width, height); b.isTrigger = trigger; });
	}

	static GameObject Popup(string name)
	{
		GameObject popup = Make(name, null, 0, 0, "PopUpGui");
		popup.AddComponent<Canvas>().enabled = false;
		return popup;
	}

	static void SplashScreen()
	{
		GameObject splash = Make("SplashScreen");
		LoadLevels loadLevels = splash.AddComponent<LoadLevels>();
		Add<SplashScreenController>(splash, s => { s.loadLevels = loadLevels; s.timeToLive = 2; });
		Add<SetTargetFrameRate>(splash, s => s.frameRateTarget = 60);
		SpriteRenderer picture = Make("Splash").AddComponent<SpriteRenderer>();
		Add<SplashScreenRandom>(picture.gameObject, s => { s.splashScreenRenderer = picture; s.splashScreens = new[] { Art("splash 1"), Art("splash 2"), Art("splash 3") }; });
		Make("AdsSpamTimer").AddComponent<AdsSpamTimer>();
		Add<AdsController>(Make("AdsController"), a => a.useAdColony = true);
	}

	static void Choose()
	{
		GameObject choose = Make("Choose");
		ChoosingEgg choosingEgg = Add<ChoosingEgg>(choose, c => c.loadLevels = choose.AddComponent<LoadLevels>());
		foreach (Button egg in new[] { Press("Eggy Boy", null, choosingEgg.ChooseEggyBoy, -1.5f), Press("Eggy Girl", null, choosingEgg.ChooseEggyGirl, 1.5f) })
			Add<BlinkScript>(egg.gameObject, b => { b.playerSprite = egg.image.sprite; b.playerSpriteBlink = Art(egg.name + " blink"); });
	}

	static void Menu()
	{
		GameObject controllers = Make("CharactersController");
		LoadLevels loadLevels = controllers.AddComponent<LoadLevels>();
		CharactersController characters = controllers.AddComponent<CharactersController>();
		PopupMenuController popups = Make("PopupMenu").AddComponent<PopupMenuController>();
		SoundController sound = Make("SoundController").AddComponent<SoundController>();
		Debugs debugs = Make("Debugs").AddComponent<Debugs>();
		Add<BackButton>(Make("BackButton"), b => { b.sceneToLoad = "Quit"; b.loadLevels = loadLevels; });

		// The character row; the selector sits over the first character.
		GameObject row = Make("Characters");
		string[] everyone = allCharacters.Concat(legendaryCharacters).ToArray();
		for (int i = 0; i < everyone.Length; i++)
		{
			string name = everyone[i];
			GameObject character = Make(name, row, 2 * i, 0, "MenuCharacters");
			Add<Image>(character, image => { image.sprite = Art(name); image.color = new Color(0.3f, 0.3f, 0.3f, 1); });
			character.AddComponent<Animator>();
			Box(character, 1, 1, true);
			Add<CharacterSelectController>(character, c =>
			{
				c.charName = name;
				c.color = new Color(0.1f * i, 0.5f, 1 - 0.1f * i, 1);
				c.sentences = new[] { "I am " + name + "!", "Tap when I touch the ball!", "Bounce with me!" }.Take(2 + i % 2).ToArray();
				c.playerSprite = Art(name);
				c.playerSpriteBlink = Art(name + " blink");
				c.isEpic = epicCharacters.Contains(name);
				c.isLegend = name == "Super Eggy";
				c.scoreToUnlock = c.isLegend ? 80 : 0;
			});
		}
		GameObject eggy = GameObject.Find("Eggy");
		Add<EggyGirlController>(eggy, e => { e.eggyCharObject = eggy; e.eggyGirlColor = new Color(1, 0.4f, 0.7f, 1); e.eggyGirlSprite = Art("Eggy Girl"); e.eggyGirlSpriteBlink = Art("Eggy Girl blink"); });
		characters.charactersNumberLabel = Label("CharactersCount", null, "", 0, 4);

		GameObject selector = Make("Selector", null, 0, 0);
		Box(selector, 0.5f, 0.5f, true);
		GameObject bubble = Make("SpeechBubble", null, 0, 2);
		bubble.AddComponent<Animator>();
		Add<SelectorController>(selector, s =>
		{
			s.speachBubble = bubble;
			s.speachBubbleAnimator = bubble.GetComponent<Animator>();
			s.speachBubbleText = Label("Sentence", bubble, "");
			s.bigGlare = Picture("Glare", null);
			s.loadLevels = loadLevels;
			s.chooseButton = Press("Play", null, () => s.PlayWithSelectedCharacter(), 0, -2);
			s.chooseButtonText = s.chooseButton.GetComponent<Text>();
			s.characterLabel = Label("CharacterName", null, "", 0, 1.2f);
			s.speechBubbleStartWait = 1;
			s.legendText = Label("Legend", null, "LEGEND", 0, 1.6f).gameObject;
			s.epicText = Label("Epic", null, "EPIC", 0, 1.6f).gameObject;
			s.scoreToUnlockText = Label("ScoreToUnlock", null, "", 0, -1.2f);
			s.scrollSound = Sound("ScrollSound");
		});
		foreach (string badge in new[] { "Legend", "Epic", "ScoreToUnlock" }) GameObject.Find(badge).SetActive(false);

		// The buttons panel, hidden while the wheel spins.
		GameObject buttons = Make("Buttons", null, 0, -4);
		Press("Statistics", buttons, () => popups.OpenGui("StatisticsPopup"), -2);
		Press("Settings", buttons, () => popups.OpenGui("SettingsPopup"), -1);
		Press("SecretRoom", buttons, () => popups.OpenGui("SecretPopup"), 1);
		PresentController present = Add<PresentController>(Make("PresentController"), p =>
		{
			p.charactersConrtroller = characters;
			p.presentButton = Press("Present", buttons, () => popups.OpenGui("PresentPopup"), 2);
		});
		Add<Currency>(Make("Currency"), c =>
		{
			c.presentController = present;
			c.currencyLabel = Label("Coins", null, "", 2, 4);
			c.currencyAnimator = c.currencyLabel.gameObject.AddComponent<Animator>();
			present.currency = c;
		});
		present.selectorController = selector.GetComponent<SelectorController>();

		GameObject statistics = Popup("StatisticsPopup");
		Add<StatisticsController>(statistics, s =>
		{
			s.gamesPlayedText = Label("GamesPlayed", statistics, "");
			s.collectedItemsText = Label("ItemsCollected", statistics, "");
			s.EggiesCollectedText = Label("OwnedCharacters", statistics, "");
			s.AvarageScoreText = Label("AverageScore", statistics, "");
		});

		GameObject settings = Popup("SettingsPopup");
		Press("Music", settings, sound.MusicButton, -1);
		Press("SFX", settings, sound.SFXButton, 1);
		Press("Reset", settings, debugs.ForgetPlayerPrefs, 0, -1);
		sound.musicSoundWaves = Picture("MusicWaves", settings, -1, 1);
		sound.sfxSoundWaves = Picture("SFXWaves", settings, 1, 1);
		sound.musicList = new[] { Sound("MenuMusic") };

		GameObject secret = Popup("SecretPopup");
		SecretRoomButtons secretRoom = Add<SecretRoomButtons>(secret, s => s.loadLevels = loadLevels);
		Press("Red", secret, () => secretRoom.ColorClick("r"), -2);
		Press("Blue", secret, () => secretRoom.ColorClick("b"), -1);
		Press("Green", secret, () => secretRoom.ColorClick("g"), 1);
		Press("Yellow", secret, () => secretRoom.ColorClick("y"), 2);

		// The present popup: the wheel of six characters turns under the arrow, far above the row.
		GameObject presentPopup = Popup("PresentPopup");
		GameObject wheel = Make("Wheel", presentPopup, 0, 20);
		characters.wheelChars = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			double angle = i * Math.PI / 3;
			GameObject wheelChar = Make("Wheel " + (i + 1), wheel, 2 * (float)Math.Sin(angle), 2 * (float)Math.Cos(angle), "Arrow");
			wheelChar.AddComponent<Image>();
			Box(wheelChar, 0.8f, 0.8f, true);
			Add<WheelCharController>(wheelChar, w => { w.offColor = new Color(1, 1, 1, 1); w.onColor = new Color(1, 0.9f, 0.2f, 1); });
			Make("Char", wheelChar).AddComponent<Image>();
			characters.wheelChars[i] = wheelChar;
		}
		GameObject arrow = Make("Arrow", presentPopup, 0, 22);
		Box(arrow, 0.3f, 0.3f, true);
		AudioSource wheelTic = Sound("WheelTic");
		Add<ArrowController>(arrow, a => { a.offColor = new Color(1, 1, 1, 1); a.onColor = new Color(1, 0.9f, 0.2f, 1); a.WheelTicSound = wheelTic; });
		sound.sfxList = new[] { selector.GetComponent<SelectorController>().scrollSound, wheelTic };
		Add<FortuneWheel>(wheel, f => { f.arrowController = arrow.GetComponent<ArrowController>(); f.charactersController = characters; });

		GameObject surprise = Make("Surprise", presentPopup, 0, 2);
		characters.fortuneWheel = wheel.GetComponent<FortuneWheel>();
		characters.popupPresentGui = presentPopup;
		characters.presentController = present;
		characters.allCharacters = allCharacters;
		characters.legendaryCharacters = legendaryCharacters;
		characters.surpriseCharacter = Picture("SurprisePicture", surprise);
		characters.surpriseCharacterName = Label("SurpriseName", surprise, "");
		characters.surpriseCharacterTextPanel = surprise;
		characters.buyButton = Press("Buy", presentPopup, present.OpenPresent, 0, -2).gameObject;
		characters.playCharButton = Press("PlaySurprise", presentPopup, characters.PlaySurprise, 0, -2).gameObject;
		characters.buttonsPanel = buttons;
		Press("Close", presentPopup, () => { characters.CleanPresentOpeningGui(); characters.ActivateButtons(); popups.CloseGui("PresentPopup"); }, 2, 3);
		surprise.SetActive(false);
		characters.playCharButton.SetActive(false);
	}

	static void Secret()
	{
		GameObject player = Shape("Player", 0, -3, "Player").gameObject;
		Box(player, 1, 1, false);
		foreach (string name in new[] { "Alien", "Ghost" })
		{
			SpriteRenderer pickup = Shape(name, name == "Alien" ? -2 : 2, 1);
			Box(pickup.gameObject, 1, 1, true);
			Add<SecretPlayers>(pickup.gameObject, s => { s.playerName = name; s.pointSound = Sound("PointSound", pickup.gameObject); });
		}
		GameObject back = Make("BackButton");
		Add<BackButton>(back, b => { b.sceneToLoad = "Menu"; b.loadLevels = back.AddComponent<LoadLevels>(); });
	}

	static void Game()
	{
		foreach (string name in allCharacters.Concat(legendaryCharacters))
			Add<PlayersTexturesRepos>(Make(name), r => { r.Player = Art(name); r.PlayerBlink = Art(name + " blink"); r.Collectible = Art(name + " ball"); });
		Add<EggyGirlGameScene>(GameObject.Find("Eggy"), e => { e.eggyGirlSprite = Art("Eggy Girl"); e.eggyGirlBlinkSprite = Art("Eggy Girl blink"); });
		GameObject controllers = Make("GameController");
		LoadLevels loadLevels = controllers.AddComponent<LoadLevels>();
		GameController game = controllers.AddComponent<GameController>();
		Make("AdsSpamTimer").AddComponent<AdsSpamTimer>();

		Box(Shape("Floor", 0, -4, "Floor").gameObject, 6, 1, false);
		Shape("Background", 0, 0, "Background");
		Add<EnvironmentRandom>(Make("Environment"), e =>
		{
			e.forestFloor = Art("forest floor");
			e.forestBG = Art("forest background");
			e.desertFloor = Art("desert floor");
			e.desertBG = Art("desert background");
			e.snowFloor = Art("snow floor");
			e.snowBG = Art("snow background");
			e.labFloor = Art("lab floor");
			e.labBG = Art("lab background");
		});

		// The ball, a prefab that CollectiblesCreator clones into its pool.
		GameObject ball = Make("Collectible", null, 0, 0, "Collectible");
		Box(ball, 0.8f, 0.8f, true);
		ball.AddComponent<Animator>();
		Add<CollectibleController>(ball, c => c.eggSprite = Art("golden egg"));
		Make("BALL", ball).AddComponent<SpriteRenderer>();
		Engine.Prefab(ball);

		Text instructions = Label("Instructions", null, "TAP WHEN THE EGG TOUCHES THE BALL", 0, -1);
		instructions.gameObject.AddComponent<Animator>();
		Add<CollectiblesCreator>(Make("CollectibleCreator"), c =>
		{
			c.instructions = instructions.gameObject;
			c.gameController = game;
			c.top = Make("Top", null, 0, 0.5f);
			c.bottom = Make("Bottom", null, 0, -2);
			c.pooledAmount = 3;
			c.Collectible = ball;
		});

		// The game-over menu, hidden until the run ends.
		GameObject gameOver = Make("GameOver");
		GameObject adsSection = Picture("AdsSection", gameOver).gameObject;
		GameObject charSection = Label("CharSection", gameOver, "NEW CHARACTERS WAIT IN THE MENU").gameObject;
		AdsButton adsButton = Add<AdsButton>(Make("AdsButton"), a => a.adsSection = adsSection.GetComponent<Image>());
		AdsController ads = Add<AdsController>(Make("AdsController"), a =>
		{
			a.rewardMin = 10;
			a.rewardMax = 20;
			a.rewardedAmountLabel = Label("Reward", adsSection, "");
			a.gameController = game;
			a.chaChingSound = Sound("ChaChing");
			a.adsButton = adsButton;
			a.useAdColony = true;
		});
		adsButton.adsSButton = Press("Watch", adsSection, ads.ShowAd);
		Press("Retry", gameOver, () => loadLevels.LoadScene("Game"), -1, -3);
		Press("Home", gameOver, () => loadLevels.LoadScene("Menu"), 1, -3);
		MedalSet medals = Add<MedalSet>(Make("MedalSet"), m =>
		{
			m.bronze = Art("bronze");
			m.silver = Art("silver");
			m.gold = Art("gold");
			m.diamond = Art("diamond");
			m.medalImage = Picture("Medal", gameOver, 0, 2);
		});
		FacebookController facebook = Make("FacebookController").AddComponent<FacebookController>();
		Image runMedal = Picture("RunMedal", null, 2, 4);
		ScoreController score = Add<ScoreController>(Make("Score", null, 0, 4), s =>
		{
			s.newImage = Picture("New", gameOver, 1, 1).gameObject;
			Add<Text>(s.newImage, t => t.text = "NEW");
			s.guiScore = Label("FinalScore", gameOver, "0", 0, 1);
			s.guiBest = Label("Best", gameOver, "0", 0, 0);
			s.medalAnimator = runMedal.gameObject.AddComponent<Animator>();
			s.medalImage = runMedal;
			s.MedalSet = medals;
			s.facebookController = facebook;
			s.medalSound = Sound("MedalSound");
		});
		Add<Text>(score.gameObject, t => t.text = "0");
		Currency currency = Add<Currency>(Make("Currency"), c =>
		{
			c.currencyLabel = Label("Coins", null, "", 2, 4.5f);
			c.currencyAnimator = c.currencyLabel.gameObject.AddComponent<Animator>();
		});
		ads.currency = currency;
		Add<BackButton>(Make("BackButton"), b => { b.sceneToLoad = "Menu"; b.loadLevels = loadLevels; b.adsController = ads; });

		GameObject player = Shape("Player", 0, -3, "Player").gameObject;
		Box(player, 1, 1, false);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Animator>();
		PlayerController playerController = Add<PlayerController>(player, p =>
		{
			p.xSign = Shape("X", 0, -20).gameObject;
			p.instructions = instructions.gameObject;
			p.currencyController = currency;
			p.scoreController = score;
			p.gameController = game;
			p.jumpForce = 450;
			p.Point = Sound("Point", player);
			p.eggPoint = Sound("EggPoint", player);
			p.die = Sound("Die", player);
			p.fall = Sound("Fall", player);
		});
		Add<SoundController>(Make("SoundController"), s =>
		{
			s.musicList = new AudioSource[0];
			s.sfxList = new[] { playerController.Point, playerController.eggPoint, playerController.die, playerController.fall, score.medalSound, ads.chaChingSound };
		});
		Add<SmoothCamera>(Make("Main Camera", null, 0, 0), c => c.target = player.transform).gameObject.AddComponent<Camera>();

		game.gameOverMenu = gameOver;
		game.charSection = charSection;
		game.scoreController = score;
		game.adsController = ads;
		game.adsButton = adsButton;
		foreach (GameObject hidden in new[] { gameOver, adsSection, charSection, score.newImage, medals.medalImage.gameObject }) hidden.SetActive(false);
	}
}
