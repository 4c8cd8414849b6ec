using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example host's scene 0 afresh, with the scripts' statics reset, and keeps what it prints.
public abstract class GameTest
{
	protected readonly List<string> printed = new List<string>();

	protected GameTest()
	{
		Engine.Print = printed.Add;
		Application.systemLanguage = SystemLanguage.English;
		Restart();
	}

	protected static void Restart(int width = 800, int height = 480)
	{
		Host.Start(width, height);
		MoreGames.instance = null;
		TranslatePolice.distance = 0;
		Velocimeter.frenandose = false;
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands) Assert.True(Host.Command(command), command);
	}

	// From scene 0 through the menu's play button into the game.
	protected static void Play(params string[] prefs)
	{
		Do("wait 4");
		Do(prefs);
		Do("tap 400 240", "wait 2.1");
		Assert.Equal(2, Engine.scene);
	}

	protected static T Get<T>(string name) where T : Component => Host.Find(name).GetComponent<T>();

	protected int Count(string line) => printed.FindAll(printed => printed == line).Count;

	// Runs frames until the condition holds, at most the seconds given.
	protected static bool RunUntil(System.Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds; t += Engine.step)
		{
			if (condition()) return true;
			Engine.Frame();
		}
		return condition();
	}
}
