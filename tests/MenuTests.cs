/*
 * Drives the Menu scene with scripted taps and waits, then checks which screens and buttons are
 * showing, which theme, level and dino get started, how dinos unlock, how the daily reward streak
 * moves, and the menu ad, camera and background sizing. Most tests start from Play.NewGame. The
 * Menu and Daily helpers instead preset the stored prefs the menu reads on start, then reload the
 * scene so each start-up branch can be reached directly. Waits of about three seconds let menu
 * animations settle before the next tap or check.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// An object counts as on screen when its position lies in the 0..1 square on both x and y; z
	/// is ignored. For example, the settings panel at (0.03, 0.87) is on, while a panel moved out
	/// to x = 1.5 would be off.
	/// </summary>
	static bool On(string name)
	{
		var p = Play.Named(name).transform.position;
		return p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1;
	}

	/// <summary>
	/// Reads the name of the texture the object's GUITexture is showing. The level tests use this
	/// to tell locked buttons from unlocked ones.
	/// </summary>
	static string Texture(string name) { return Play.Named(name).GetComponent<GUITexture>().texture.name; }

	/// <summary>
	/// The prefs are written before the load because the menu reads them on start to pick its
	/// screen. The 3-second wait lets that run before MenuScript.myScript is returned, so the
	/// caller gets the new scene's script.
	/// </summary>
	static MenuScript Menu(string fromGame = "false", int mode = 2, int theme = 2)
	{
		PlayerPrefs.SetString(MyGameprefs.FromGame, fromGame);
		PlayerPrefs.SetInt(MyGameprefs.GameMode, mode);
		PlayerPrefs.SetInt(MyGameprefs.GameTheme, theme);
		SceneManager.LoadScene("Menu");
		Play.Do("wait 3");
		return MenuScript.myScript;
	}

	[Fact]
	public void TheMenuComesInAndItsButtonsOpenTheirScreens()
	{
		Play.NewGame();
		Play.Do("wait 3", "tap Btn_Set", "wait 3");
		// Compared through ToString, so the check follows Vector3's rounded text form rather than
		// exact floats.
		Assert.Equal(new Vector3(0.03f, 0.87f, 0).ToString(), Play.Named("Back_Settings").transform.position.ToString());
		Play.Do("tap Btn_Home_Set", "wait 3", "tap Btn_Store", "wait 3");
		Assert.True(On("Btn_Home_Store"));
		// Opening the store must also have moved the settings panel off screen.
		Assert.False(On("Back_Settings"));
		Play.Do("tap Btn_Home_Store", "wait 3", "tap Btn_Gift", "wait 3");
		Assert.True(On("Gift_BackBTn"));
		Play.Do("tap Gift_BackBTn", "wait 3", "tap Btn_Play", "wait 3");
		Assert.True(On("Btn_City_ST") && On("Btn_Forest_ST"));
		Play.Do("tap Back_Themeselection", "wait 3");
		Assert.True(On("Btn_Play") && !On("Btn_City_ST"));
	}

	[Fact]
	public void ATapWhileTheMenuAnimatesIsIgnored()
	{
		Play.NewGame();
		// At 1.2 seconds the Play button is already on screen but the menu is still animating. The
		// tap below must have no effect, even after 3 more seconds.
		Play.Do("wait 1.2");
		Assert.True(On("Btn_Play"));
		Play.Do("tap Btn_Play", "wait 3");
		Assert.False(On("Btn_City_ST"));
		Assert.True(On("Btn_Play"));
	}

	[Fact]
	public void EachLevelScreenShowsItsSavedUnlocksAndOnlyAnOpenLevelLeadsOn()
	{
		Play.NewGame();
		// The unlock counts go into the saved progress and are saved before the menu reloads, so
		// the level screens read them back from storage.
		PlayerProgress.gameData.cityUnlockedLevels = 3;
		PlayerProgress.gameData.forestUnlockedLevels = 2;
		PlayGameServicesHandler.Instance.SaveData();
		Menu();
		Play.Do("tap Btn_Play", "wait 3");
		// Each row holds the theme, a level button that must be open, the first locked one, the
		// open button's texture, and the pref that receives the picked level. Buttons are counted
		// from 0, so City with 3 unlocks has C0..C2 open and C3 locked, and Forest with 2 has 1
		// open and 2 locked.
		foreach (var (theme, open, locked, texture, key) in new[] { ("City", "Btn_LevelsC2", "Btn_LevelsC3", "UnLockedTexture2", MyGameprefs.Current1Level), ("Forest", "Btn_Levels1", "Btn_Levels2", "UnLockedTexture_F1", MyGameprefs.Current2Level) })
		{
			Play.Do("tap Btn_" + theme + "_ST", "wait 3");
			Assert.Equal(texture, Texture(open));
			Assert.StartsWith("LockedTexture", Texture(locked));
			Play.Do("tap " + locked, "wait 3");
			Assert.False(On("Btn_Play2"));
			Play.Do("tap " + open, "wait 3");
			Assert.True(On("Btn_Play2"));
			// The stored level is the button index plus one: C2 gives 3 and Forest button 1 gives
			// 2.
			Assert.Equal(theme == "City" ? 3 : 2, PlayerPrefs.GetInt(key));
			Play.Do("tap Btn_Home_DS", "wait 3");
		}
	}

	[Fact]
	public void ComingBackFromALevelReopensTheRightScreen()
	{
		Play.NewGame();
		// Each row presets fromGame, mode and theme, and names the control the menu must land on.
		// For example, ("LC", 2, 1) must open the screen with SLC_BackBTN. Only the row with an
		// empty fromGame returns to the main Play button.
		foreach (var (from, mode, theme, shown) in new[] { ("LC", 1, 2, "Btn_Play2"), ("LC", 2, 1, "SLC_BackBTN"), ("LC", 2, 2, "SL_BackBTN"), ("LF", 2, 1, "Btn_Play2"), ("", 1, 1, "Btn_Play") })
		{
			Menu(from, mode, theme);
			Assert.True(On(shown), shown);
			// Btn_Play must be on screen exactly when it is the expected control, which proves the
			// main menu stays hidden for the other rows.
			Assert.Equal(shown == "Btn_Play", On("Btn_Play"));
		}
		Menu("LC", 1, 2);
		// After going home, re-entering City must show the Btn_Play2 screen again and not the
		// SLC_BackBTN one.
		Play.Do("tap Btn_Home_DS", "wait 3", "tap Btn_City_ST", "wait 3");
		Assert.True(On("Btn_Play2"));
		Assert.False(On("SLC_BackBTN"));
	}

	[Fact]
	public void PlayStartsTheThemesLevelWithTheChosenDino()
	{
		Play.NewGame();
		PlayerPrefs.SetString(MyGameprefs.UnLckDino2, "true");
		var menu = Menu("LF");
		// Two Next taps reach a dino that needs 5 videos, so the lock shows. Back returns to dino
		// 2, unlocked through its pref, and the lock hides.
		Play.Do("tap Btn_Next", "tap Btn_Next");
		Assert.True(menu._lockSymbol.enabled);
		Assert.Equal("Watch 5 videos to unlock", menu.DinoUnLock_TexT[0].text);
		Play.Do("tap Btn_Back");
		Assert.False(menu._lockSymbol.enabled);
		Play.Do("tap Btn_Play2", "wait 1");
		// The loader records the target scene, and one second later that scene is the loaded one
		// with dino 2 chosen.
		Assert.Equal("Forest_Final", Loading_RS.levelName);
		Assert.Equal("Forest_Final", Application.loadedLevelName);
		Assert.Equal(2, CharacterSelection.dino);
		Assert.True(Play.Named("MyDino1").activeSelf);
	}

	[Fact]
	public void ALockedDinoDoesNotPlayAndItsStoreTapsDoNotPay()
	{
		Play.NewGame();
		var menu = Menu("LF", 2, 1);
		// Five Next taps from the first dino reach one that needs 10 videos. Play must then leave
		// the Menu scene loaded.
		Play.Do("tap Btn_Next", "tap Btn_Next", "tap Btn_Next", "tap Btn_Next", "tap Btn_Next");
		Assert.Equal("Watch 10 videos to unlock", menu.DinoUnLock_TexT[0].text);
		Play.Do("tap Btn_Play2", "wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		// Its unlock button prints a purchase that was not made, so nothing is granted.
		Assert.Contains("[Store] Purchase not made", Play.Printed("tap Btn_UA_Dino"));
		// Five Back taps return to dino 1, which is open. With theme 1, Play starts City_Theme.
		Play.Do("tap Btn_Back", "tap Btn_Back", "tap Btn_Back", "tap Btn_Back", "tap Btn_Back", "tap Btn_Play2", "wait 1");
		Assert.Equal("City_Theme", Application.loadedLevelName);
		Assert.Equal(1, CharacterSelection.dino);
	}

	[Fact]
	public void SharingAndVideosUnlockDinos()
	{
		Play.NewGame();
		var menu = Menu("LF");
		Play.Do("tap Btn_Next");
		// Dino 2 unlocks by sharing: the tap prints a share line, writes "true" to its pref and
		// hides the lock at once.
		Assert.Contains("[Share] Facebook", Play.Printed("tap VideoBTNs2"));
		Assert.Equal("true", PlayerPrefs.GetString(MyGameprefs.UnLckDino2));
		Assert.False(menu._lockSymbol.enabled);
		Play.Do("tap Btn_Next");
		// The next dino's counter starts at 5 and drops by one per video tap. Four taps leave 1,
		// and the fifth unlocks it and hides its video button.
		Assert.Equal("5", menu.VideoCount.text);
		Play.Do("tap VideoBTNs3", "tap VideoBTNs3", "tap VideoBTNs3", "tap VideoBTNs3");
		Assert.Equal("1", menu.VideoCount.text);
		Play.Do("tap VideoBTNs3");
		Assert.Equal("true", PlayerPrefs.GetString(MyGameprefs.UnLckDino3));
		Assert.False(menu._lockSymbol.enabled);
		Assert.False(menu.VideoBTNs[3].gameObject.activeSelf);
	}

	[Fact]
	public void EachVideoButtonCountsItsOwnDino()
	{
		Play.NewGame();
		// Video counters are keyed by how many videos a dino needs. A stored 0 for the 10-video
		// dino should make it show as done when reached.
		PlayerPrefs.SetInt("WatchVideoTo10", 0);
		var menu = Menu("LF");
		Play.Do("tap Btn_Next", "tap Btn_Next", "tap Btn_Next");
		Assert.Equal("7", menu.VideoCount.text);
		Play.Do("tap VideoBTNs4");
		// The 7-video dino's button lowers only WatchVideoTo7, from 7 to 6. The 5-video counter
		// keeps its starting 5.
		Assert.Equal(6, PlayerPrefs.GetInt("WatchVideoTo7"));
		Assert.Equal(5, PlayerPrefs.GetInt("WatchVideoTo5"));
		Play.Do("tap Btn_Next");
		Assert.Equal("true", PlayerPrefs.GetString(MyGameprefs.UnLckDino5));
		Assert.False(menu._lockSymbol.enabled);
		// The next dino, whose counter is 0, is unlocked, while the 7-video dino at 6 stays
		// locked.
		Assert.Equal("false", PlayerPrefs.GetString(MyGameprefs.UnLckDino4));
	}

	[Fact]
	public void EveryThirdVisitToDinoSelectShowsTheUnlockPopup()
	{
		Play.NewGame();
		var menu = Menu("LF", 1);
		// The dino-select camera pose is set to 350 degrees, so the range check below fails if the
		// camera settles anywhere else.
		menu.Pos_AtDS.transform.localEulerAngles = new Vector3(0, 350f, 0);
		// Loading the menu counts as visit 1, so two trips home and back into Forest reach visit
		// 3.
		for (int visit = 2; visit <= 3; visit++)
		{
			Assert.False(menu.Page_DinoPopUp.activeSelf);
			Play.Do("tap Btn_Home_DS", "wait 3", "tap Btn_Forest_ST", "wait 3");
			// Each time, the camera must end between 350 and 359.9 degrees, near the set pose.
			Assert.InRange(menu.MyGameCam.transform.localEulerAngles.y, 350f, 359.9f);
		}
		Assert.True(menu.Page_DinoPopUp.activeSelf);
		// Yes on the popup prints an unpaid purchase line and closes the popup.
		Assert.Contains("[Store] Purchase not made", Play.Printed("tap Btn_Yes"));
		Assert.False(menu.Page_DinoPopUp.activeSelf);
	}

	static DailyReward Daily(int daysAgo, int totalDays, int claimed)
	{
		// Stores the last play date as daysAgo days before now, along with the streak length and
		// the RewardClaimed flag. It then reloads the menu and returns its DailyReward component.
		PlayerPrefs.SetString("PlayDate", DateTime.Now.AddDays(-daysAgo).ToString());
		PlayerPrefs.SetInt("TotalDays", totalDays);
		PlayerPrefs.SetInt("RewardClaimed", claimed);
		SceneManager.LoadScene("Menu");
		Play.Do("wait 1");
		return Play.Named("DailyReward").GetComponent<DailyReward>();
	}

	[Fact]
	public void ADailyClaimPaysTheDaysCoinsOnceAndBringsTheMenuIn()
	{
		Play.NewGame();
		// Last played yesterday with a 2-day streak, so the streak grows to 3 and button index 2
		// is the one to claim.
		var daily = Daily(1, 2, 1);
		Assert.True(daily.daytex[2].GetComponent<Button>().interactable);
		Play.Do("click daytex2 Claim");
		// The first click pays. The second click finds the button already disabled.
		Assert.Contains("daytex2 is disabled", Play.Printed("click daytex2 Claim", "wait 3"));
		// Day 3 pays 300 coins, up from a fresh 0.
		Assert.Equal(300, PlayerProgress.gameData.coins);
		Assert.True(daily.menuobj.activeSelf && !daily.thisobj.activeSelf);
		// Reloading on the same day with the stored claim flag must not let day 3 pay a second
		// time.
		daily = Daily(0, 3, PlayerPrefs.GetInt("RewardClaimed"));
		Assert.Contains("daytex2 is disabled", Play.Printed("click daytex2 Claim", "wait 3"));
		Assert.Equal(300, PlayerProgress.gameData.coins);
	}

	[Fact]
	public void TheStreakFollowsTheDaysAwayUpToSeven()
	{
		Play.NewGame();
		// Each row is days away, streak before and expected streak. The same day keeps 4, one day
		// grows 4 to 5, a two-day gap resets to 1, and 7 stays 7.
		foreach (var (daysAgo, before, after) in new[] { (0, 4, 4), (1, 4, 5), (2, 4, 1), (1, 7, 7) })
		{
			var daily = Daily(daysAgo, before, 1);
			Assert.Equal(after, PlayerPrefs.GetInt("TotalDays"));
			// Only the button for the current day, at index after - 1, may be clickable.
			for (int i = 0; i < 7; i++) Assert.Equal(i == after - 1, daily.daytex[i].GetComponent<Button>().interactable);
		}
	}

	[Fact]
	public void AnUnclaimedDaysRewardPanelShows()
	{
		Play.NewGame();
		// The panel shows when today is still unclaimed, on the next day after a claim, and after
		// a gap of several days.
		Assert.True(Daily(0, 1, 0).thisobj.activeSelf);
		Assert.True(Daily(1, 1, 1).thisobj.activeSelf);
		Assert.True(Daily(3, 4, 1).thisobj.activeSelf);
	}

	[Fact]
	public void TheMenuAdShowsClosesIntoTheMenuAndOpensItsStorePage()
	{
		Play.NewGame();
		var ad = MenuAdHandler.Instance.menuAdBg.sprite;
		// The ad must use the 512 by 256 MenuAd sprite.
		Assert.Equal(("MenuAd", 512f, 256f), (ad.name, ad.rect.width, ad.rect.height));
		Assert.True(Play.Named("MenuAdHandler").activeSelf);
		var menu = MenuScript.myScript;
		// Close keeps the same MenuScript for 1.9 seconds. By 2.1 seconds a new instance has taken
		// over and the ad stays hidden.
		Play.Do("click MenuAdHandler Close", "wait 1.9");
		Assert.Same(menu, MenuScript.myScript);
		Play.Do("wait 0.2");
		Assert.NotSame(menu, MenuScript.myScript);
		Assert.False(Play.Named("MenuAdHandler").activeSelf);
		Play.Do("restart");
		// After a restart the ad shows again. Tapping it opens the promoted game's page in the
		// browser and hides the ad.
		Assert.Contains("[Browser] opens https://example.com/games/dinoracer", Play.Printed("click MenuAdHandler ClickOnAd"));
		Assert.False(Play.Named("MenuAdHandler").activeSelf);
	}

	[Fact]
	public void TheBackgroundIsScaledToTheScreen()
	{
		// The screen size is set for this test, and finally sets it to 1280 by 800 afterwards even
		// if an assertion fails.
		Screen.width = 1920;
		Screen.height = 1080;
		try
		{
			Play.NewGame();
			var inset = Play.Named("BG_Layer").GetComponent<GUITexture>().pixelInset;
			// The background's pixel inset must fill all 1920 by 1080 pixels.
			Assert.Equal((1920f, 1080f), (inset.width, inset.height));
		}
		finally
		{
			Screen.width = 1280;
			Screen.height = 800;
		}
	}

	[Fact]
	public void TheCameraButtonCyclesFourViewpoints()
	{
		Play.NewGame();
		var target = Play.Named("Target").transform;
		// Each Cam tap moves the target's x through 2, 4, 6 and back to 0, while y stays 1 and z
		// stays -10. Five seconds lets each move finish.
		foreach (var x in new[] { 2, 4, 6, 0 })
		{
			Play.Do("tap Btn_Cam", "wait 5");
			Assert.Equal(new Vector3(x, 1, -10).ToString(), target.localPosition.ToString());
		}
	}

	[Fact]
	public void TheMoreGamesButtonOpensTheStorePage()
	{
		Play.NewGame();
		// The button opens the publisher's search page in the store.
		Assert.Contains("[Browser] opens market://search?q=pub:ExampleGameStudio", Play.Printed("wait 3", "tap Btn_Mg"));
	}

	[Fact]
	public void TheCamButtonTurnsTheViewTheShortWayToTheNextViewpoint()
	{
		Play.NewGame();
		var cams = Play.Named("CamScript").GetComponent<CamScript>();
		// The next viewpoint is set to 350 degrees. After only half a second the target must
		// already be between 350 and 359.9, so it turned the shorter way.
		cams.CamAtPos2.transform.localEulerAngles = new Vector3(0, 350f, 0);
		Play.Do("tap Btn_Cam", "wait 0.5");
		Assert.InRange(cams.Target.transform.localEulerAngles.y, 350f, 359.9f);
	}

	[Fact]
	public void ALevelGetsItsTaskAndItsCreatures()
	{
		// Play.Level(1) starts level 1 directly, and it must spawn ten dinos and ten other
		// animals.
		var level = Play.Level(1);
		Assert.Equal(10, level.dinolist.Count);
		Assert.Equal(10, level.animallist.Count);
	}
}
