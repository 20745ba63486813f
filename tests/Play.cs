// The tests' way in: a new game built by the start program's scene builders, driven by the
// commands a player types.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>A first start: nothing saved, the managers built and the Menu loaded.</summary>
	public static void NewGame()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		CharacterSelection.dino = 1;
		CharacterSelection.reachedupgrade = 1;
		SettingsPage.sound = true;
		Loading_RS.levelName = "Forest_Final";
		MoreGamesPopupHandler.isInstallingMoreGames = false;
		Random.InitState(1);
		Scenes.Start();
	}

	/// <summary>Any command of the start program, e.g. "tap Btn_Play" or "wait 2".</summary>
	public static void Do(params string[] commands)
	{
		foreach (var command in commands) Program.Command(command);
	}

	public static GameObject Named(string name) { return Program.Named(name); }
}
