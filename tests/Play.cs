using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the example's host, as a user types at the start command.
static class Play
{
	public static void Launch(bool keepProgress = false)
	{
		if (!keepProgress) PlayerPrefs.DeleteAll();
		Host.Start("SplashScreen");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Host.Command(command);
	}

	public static void ToMenu(string egg = "Eggy Boy")
	{
		Launch();
		Do("wait 2.1", "click " + egg);
	}

	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	public static string Text(string name) { return Get<Text>(name).text; }
	public static bool Shows(string name) { return Host.Screen().Contains("\n" + name); }

	public static StringWriter Output()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		return output;
	}

	static CollectibleController Ball()
	{
		return GameObject.FindGameObjectsWithTag("Collectible").Select(g => g.GetComponent<CollectibleController>()).First(ball => !ball.collected);
	}

	static float Gap() { return Math.Abs(Ball().transform.position.y - GameObject.Find("Player").transform.position.y); }

	// Taps while the player overlaps the ball, at a human pace that lets the pool of three balls
	// refill, or when it is far from the ball.
	public static bool Collect()
	{
		Do("wait 0.3");
		for (int i = 0; i < 300 && Gap() > 0.5f; i++) Engine.Frame();
		bool egg = Ball().isEgg;
		Do("tap");
		return egg;
	}

	public static void Miss()
	{
		for (int i = 0; i < 300 && Gap() < 1.5f; i++) Engine.Frame();
		Do("tap");
	}
}
