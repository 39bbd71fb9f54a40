// The host that plays the engine's part: it starts the game at a scene as the phone does, runs
// commands from standard input (wait S, tap, key K, click NAME, drag NAME DX DY) and prints the
// screen after each. PlayerPrefs live in a file of the user's local application data.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Facebook.Unity.Example;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static void Main(string[] args)
	{
		PlayerPrefs.Load(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Program", "PlayerPrefs.txt"));
		Start(args.Length > 0 ? args[0] : "SplashScreen");
		Console.Write(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
			Console.Write(Screen());
		}
		PlayerPrefs.Save();
	}

	public static void Start(string scene)
	{
		Scenes.Register();
		Engine.Start(scene);
		Engine.Frame();
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ');
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "wait":
				for (float end = Time.time + Number(rest) - 0.001f; Time.time < end && !Engine.quit;) Engine.Frame();
				return;
			case "tap":
				Engine.Tap();
				break;
			case "key":
				Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				break;
			case "click":
				Click(rest);
				break;
			case "drag":
				Drag(string.Join(" ", words.Skip(1).Take(words.Length - 3)), Number(words[words.Length - 2]), Number(words[words.Length - 1]));
				break;
			default:
				Console.WriteLine("commands: wait S, tap, key K, click NAME, drag NAME DX DY");
				return;
		}
		Engine.Frame();
		MenuBase.clicked = null;
		// A scene that this frame loaded starts in the next one, and physics catches up, before the
		// screen shows.
		Engine.Frame();
	}

	// A UI button on a visible object, else the banner ad, else an OnGUI button.
	static void Click(string name)
	{
		GameObject target = Engine.objects.FirstOrDefault(g => g.name == name && g.GetComponent<Button>() != null && Visible(g));
		if (target != null) target.GetComponent<Button>().Click();
		else if (name == "banner") BannerView.Tap();
		else MenuBase.clicked = name;
	}

	// A finger moves the object over ten frames.
	static void Drag(string name, float dx, float dy)
	{
		Transform target = GameObject.Find(name).transform;
		for (int i = 0; i < 10; i++)
		{
			target.position += new Vector3(dx / 10, dy / 10, 0);
			Engine.Frame();
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	// Active and under no disabled Canvas.
	static bool Visible(GameObject g)
	{
		for (Transform t = g.transform; t != null; t = t.parent)
			if (t.GetComponent<Canvas>() != null && !t.GetComponent<Canvas>().enabled) return false;
		return g.activeInHierarchy;
	}

	// The scene's name, then each visible Text and SpriteRenderer.
	public static string Screen()
	{
		var screen = new StringBuilder("== " + Application.loadedLevelName + "\n");
		foreach (GameObject g in Engine.objects.Where(Visible))
		{
			Text text = g.GetComponent<Text>();
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
			if (text != null && text.enabled) screen.AppendLine(g.name + ": " + text.text);
			if (sprite != null && sprite.enabled) screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00})", g.name, g.transform.position.x, g.transform.position.y));
		}
		return screen.ToString();
	}
}
