using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game on the example's scene and drives it with the example's commands.
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Constants.isAnimalUnlockPress = false;
		ExperienceManager.currentExpLevel = 0;
		Time.timeScale = 1f;
		Input.touchCount = 0;
		Console.SetOut(log);
		Host.Load();
	}

	protected static void Run(params string[] commands)
	{
		foreach(string command in commands)
			Host.Run(command);
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static string Sprite(string name)
	{
		return Find(name).GetComponent<UISprite>().spriteName;
	}

	protected static string Label(string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}
}
