// The tests' way in: a new game built by the start program's scene builders, driven by the
// commands a player types.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>A first start: nothing saved, the managers built and the Menu loaded.</summary>
	public static void NewGame()
	{
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(1);
		Program.Restart();
	}

	/// <summary>A new game, then the Loading scene takes the player into this level of the forest
	/// (or the city), as the menu's Play does.</summary>
	public static GameHandler Level(int level, string scene = "Forest_Final")
	{
		NewGame();
		PlayerProgress.gameData.forestUnlockedLevels = level;
		PlayerProgress.gameData.cityUnlockedLevels = level;
		Loading_RS.levelName = scene;
		SceneManager.LoadScene("Loading");
		Do("wait 1");
		return GameHandler.ins;
	}

	/// <summary>Any command of the start program, e.g. "tap Btn_Play" or "wait 2".</summary>
	public static void Do(params string[] commands)
	{
		foreach (var command in commands) Program.Command(command);
	}

	/// <summary>What the game and the stand-ins print while the commands run.</summary>
	public static string Printed(params string[] commands) { return Printed(() => Do(commands)); }

	/// <summary>What is printed while the action runs.</summary>
	public static string Printed(Action action)
	{
		var saved = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(saved); }
		return output.ToString();
	}

	public static GameObject Named(string name) { return Program.Named(name); }
}
