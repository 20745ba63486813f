/*
 * Exercises the game's services in turn: the coin total with its counters and toasts, store
 * products, the promo code, the rate, share and quit dialogs, video and interstitial ads falling
 * back between networks, paid installs of promoted games, settings from the shipped file, install
 * counting, achievements, and saving and loading progress. Tests reach the shared singletons
 * directly and read what the game prints to see outside effects such as toasts, browser opens and
 * ads shown. A purchase pays only after Purchaser.Instance.paysForTest is set, and Restart starts
 * again with the stored prefs kept.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ServiceTests
{
	/// <summary>
	/// Both shortcuts read the singleton on every use, so they follow any instance replaced by a
	/// restart.
	/// </summary>
	static AdsManager Ads { get { return AdsManager.Instance; } }
	static GameData Data { get { return PlayerProgress.gameData; } }

	static string Text(string name)
	{
		return Play.Named(name).GetComponent<Text>().text;
	}

	// The next start on the same phone: what was saved is kept.
	static string Restart()
	{
		// Returns what the restart and the following second printed.
		return Play.Printed("restart", "wait 1");
	}

	static void Open(string scene)
	{
		SceneManager.LoadScene(scene);
		Play.Do("wait 1");
	}

	static int Count(string text, string part)
	{
		// Counts the occurrences of part. For example, splitting "a[D]b[D]" on "[D]" gives three
		// pieces, so the count is 2.
		return text.Split(part).Length - 1;
	}

	[Fact]
	public void CoinsAddedShowOnTheMenuWithAToast()
	{
		Play.NewGame();
		// Passing true asks for a toast. The menu counter shows "Coins : ", the total and a
		// trailing space.
		string printed = Play.Printed(() => Ads.AddCoins(300, true));
		Assert.Equal("Coins : 300 ", Text("CoinsText"));
		Assert.Contains("[Toast] 300 Cash added successfully", printed);
	}

	[Fact]
	public void CoinsAddedShowOnEveryOpenScreenAndToastOnlyWhenAskedForMoreThanNothing()
	{
		Play.Level(1);
		// No toast appears either for a call without the flag or for a zero amount with it.
		Assert.DoesNotContain("[Toast]", Play.Printed(() => { Ads.AddCoins(250); Ads.AddCoins(0, true); }));
		// Both in-level counters show the bare total.
		Assert.Equal("250", Text("ccoinstext"));
		Assert.Equal("250", Text("fcoinstext"));
		Open("CharacterSelection");
		// With the character screen's store open, both of its counters must show 300, which is 250
		// plus 50.
		Play.Do("click CharacterSelection CharacterSelectionActions Store", "wait 1");
		Ads.AddCoins(50);
		Assert.Equal("300", Text("coinstext"));
		Assert.Equal("300", Text("coinsText"));
	}

	[Fact]
	public void ACoinPackPaidForAddsItsCoins()
	{
		Play.NewGame();
		Purchaser.Instance.paysForTest = true;
		// Product 5 is the largest coin pack, 500000.
		string printed = Play.Printed("click AdsManager BuyProductID 5");
		Assert.Equal(500000, Data.coins);
		Assert.Contains("[Toast] 500000 Cash added successfully", printed);
	}

	[Fact]
	public void EachProductGivesItsOwnGoodsAndOnlyWhenPaid()
	{
		Play.NewGame();
		// Unpaid, product 19 grants nothing, so forest levels stay at the default 1.
		Play.Do("click AdsManager BuyProductID 19");
		Assert.Equal(1, Data.forestUnlockedLevels);
		Purchaser.Instance.paysForTest = true;
		// Products 0 to 5 are coin packs of these sizes, in order, each added to the current
		// total.
		int[] packs = { 5000, 25000, 50000, 100000, 250000, 500000 };
		for (int i = 0; i < packs.Length; i++)
		{
			int before = Data.coins;
			Play.Do("click AdsManager BuyProductID " + i);
			Assert.Equal(before + packs[i], Data.coins);
		}
		// Product 17 sets the Level pref to 16 but leaves the city unlock count at 1.
		Play.Do("click AdsManager BuyProductID 17");
		Assert.Equal(16, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, Data.cityUnlockedLevels);
		Assert.Equal(0, PlayerPrefs.GetInt("Dino9_unlockStatus"));
		// Product 16 unlocks dino 9 through its pref.
		Play.Do("click AdsManager BuyProductID 16");
		Assert.Equal(1, PlayerPrefs.GetInt("Dino9_unlockStatus"));
		Assert.False(PlayerPrefs.HasKey("Discount"));
		// Product 19 creates the Discount pref with value 1.
		Play.Do("click AdsManager BuyProductID 19");
		Assert.Equal(1, PlayerPrefs.GetInt("Discount"));
	}

	[Fact]
	public void TheUpgradePurchaseMaxesTheChosenDinoOnly()
	{
		Play.NewGame();
		// Dino 3 is chosen and its details sit at index 2, one below the dino number.
		Data.allDinoDetails[2].unlockStatus = 1;
		CharacterSelection.dino = 3;
		Open("CharacterSelection");
		Play.Do("click CharacterSelection CharacterSelectionActions Unlock");
		// Unpaid, the upgrade leaves health at 3.
		Assert.Equal(3, Data.allDinoDetails[2].health);
		Purchaser.Instance.paysForTest = true;
		Play.Do("click CharacterSelection CharacterSelectionActions Unlock");
		var dino = Data.allDinoDetails[2];
		// Paid, all four stats become 10 and are stored in prefs such as Dino2_speed, and the
		// button hides. Index 0 keeps health 1, so only the chosen dino changes.
		Assert.Equal(new[] { 10, 10, 10, 10 }, new[] { dino.health, dino.strength, dino.power, dino.speed });
		Assert.Equal(10, PlayerPrefs.GetInt("Dino2_speed"));
		Assert.False(Play.Named("unlockbutton").activeSelf);
		Assert.Equal(1, Data.allDinoDetails[0].health);
	}

	[Fact]
	public void ThePromoCodeAddsItsCash()
	{
		Play.NewGame();
		// The typed answer is checked against the code from the settings file, and the right code
		// adds 5000.
		string printed = Play.Printed("click AdsManager ShowPromoPopup", "answer DINO5000");
		Assert.Equal(5000, Data.coins);
		Assert.Contains("[Toast] Promo code applied successfully 5000 cash added", printed);
	}

	[Fact]
	public void ThePromoCodeWorksOnceInAnyCaseAndAWrongOneIsRefused()
	{
		Play.NewGame();
		// A near miss is refused. The lowercase entry that follows is accepted, so case does not
		// matter.
		Assert.Contains("[Toast] Invalid code entered", Play.Printed("click AdsManager ShowPromoPopup", "answer DINO500"));
		Play.Do("click AdsManager ShowPromoPopup", "answer dino5000");
		Assert.Equal(5000, Data.coins);
		// The one-time use survives a restart, so entering the code again is refused and coins
		// stay at 5000.
		Restart();
		Assert.Contains("[Toast] Promo code is valid for one time", Play.Printed("click AdsManager ShowPromoPopup", "answer DINO5000"));
		Assert.Equal(5000, Data.coins);
	}

	[Fact]
	public void RatingOpensTheStorePageAndPaysItsBonus()
	{
		Play.NewGame();
		// Yes opens the game's store page and pays 500.
		string printed = Play.Printed("click AdsManager ShowRateDialog", "answer yes");
		Assert.Contains("[Browser] opens market://details?id=com.example.dinosaurhunting", printed);
		Assert.Contains("[Toast] 500 Cash added successfully", printed);
		Assert.Equal(500, Data.coins);
	}

	[Fact]
	public void DialogAnswersDoTheirOwnThingAndBonusesArePaidOnce()
	{
		Play.NewGame();
		// Holding Escape for 0.1 s opens exactly one dialog. No keeps the game running, and yes
		// quits.
		Assert.Equal(1, Count(Play.Printed("key Escape 0.1"), "[Dialog]"));
		Assert.DoesNotContain("quits", Play.Printed("answer no"));
		Play.Do("key Escape 0.1");
		Assert.Contains("[App] the game quits", Play.Printed("answer yes"));
		// Share is offered only at the configured levels 2 and 4, so level 3 shows nothing. Rating
		// shows nothing at 4 but does at 3.
		Assert.DoesNotContain("[Dialog]", Play.Printed(() => { Ads.ShowShareDialog(3); Ads.ShowRateDialog(4); }));
		Ads.ShowRateDialog(3);
		Play.Do("answer no");
		// Declining the rate dialog pays nothing.
		Assert.Equal(0, Data.coins);
		Play.Do("click AdsManager ShowRateDialog", "answer yes");
		// Once rated, none of these calls prints a dialog.
		Assert.DoesNotContain("[Dialog]", Play.Printed(() => { Ads.ShowRateDialog(); Ads.ShowRateDialog(5); Ads.RateGame(); }));
		// Sharing twice at level 2 shows the share both times, yet the total is 1000: 500 for
		// rating plus 500 for the first share only.
		for (int i = 0; i < 2; i++)
		{
			Ads.ShowShareDialog(2);
			Assert.Contains("[Share] Facebook", Play.Printed("answer yes", "wait 2.5"));
		}
		Assert.Equal(1000, Data.coins);
	}

	[Fact]
	public void AFreeCoinsVideoPaysFiveHundred()
	{
		Play.Level(1);
		string printed = Play.Printed("click GameHandler InGameActions FreeCoins");
		Assert.Contains("[Toast] 500 Cash added successfully", printed);
		Assert.Equal("500", Text("ccoinstext"));
	}

	[Fact]
	public void VideosComeFromTheFirstNetworkWithAnAd()
	{
		Play.NewGame();
		// Keeps the trimmed [Ad] lines printed for one request and joins them with "|", so the
		// order of networks tried can be read off.
		string video(string type = "Coins") => string.Join("|", Play.Printed("click AdsManager ShowRewardedVideo " + type).Split('\n').Where(l => l.StartsWith("[Ad]")).Select(l => l.Trim()));
		Assert.Equal("[Ad] Unity Ads rewarded video played to its end", video());
		// Coins gets a rewarded video, and None a skippable one.
		Assert.Equal("[Ad] Unity Ads skippable video shown", video("None"));
		UnityVideoHandler.Instance.hasAd = false;
		// With the first network empty the request falls through to the next one, and then to the
		// third.
		Assert.Equal("[Ad] Unity Ads: no rewarded video available|[Ad] Vungle rewarded video played to its end", video());
		VungleAdsHandler.Instance.hasAd = false;
		Assert.EndsWith("Vungle: no rewarded video available|[Ad] AdMob rewarded video played to its end", video());
		Ads.isUnityVideoOnTop = false;
		UnityVideoHandler.Instance.hasAd = true;
		// With isUnityVideoOnTop off, the network that came last is asked first. When it has
		// nothing, the request falls back through the others.
		Assert.Equal("[Ad] AdMob rewarded video played to its end", video());
		AdmobHandler.Instance.hasAd = false;
		Assert.Matches("^\\[Ad\\] AdMob: no rewarded video available.*Unity Ads rewarded video played", video());
		// Five Coins videos played to the end at 500 each give 2500. The skippable one pays
		// nothing.
		Assert.Equal(2500, Data.coins);
	}

	[Fact]
	public void EachVideoRewardDoesItsOwnThing()
	{
		Play.NewGame();
		MenuScript.myScript.dinosaurCurrentIndex = 3;
		Play.Do("click AdsManager ShowRewardedVideo Unlock", "click AdsManager ShowRewardedVideo None");
		// With dino index 3 chosen, an Unlock video lowers WatchVideoTo5 from 5 to 4, and a None
		// video pays nothing.
		Assert.Equal(4, PlayerPrefs.GetInt("WatchVideoTo5"));
		Assert.Equal(0, Data.coins);
		var level = Play.Level(1);
		level.reward = 120;
		// Reward2 pays the level reward of 120 and shows it doubled, as 240.
		Play.Do("click GameHandler InGameActions Reward2");
		Assert.Equal(120, Data.coins);
		Assert.Equal("240", level.rewardtext.text);
		// With 0.1 s left on the timer, the extra-life panel must appear within a second.
		GameTimerHandler.myScript.mf_LevelCompleteTimer = 0.1f;
		Play.Do("click GameHandler InGameActions HideTask", "wait 1");
		Assert.True(level.lifeobj.activeSelf);
		// The resume video hides the panel and sets the timer back to between 58 and 60 s.
		Play.Do("click GameHandler WatchResume", "wait 1");
		Assert.False(level.lifeobj.activeSelf);
		Assert.InRange(GameTimerHandler.myScript.mf_LevelCompleteTimer, 58f, 60f);
	}

	[Fact]
	public void ALostLevelShowsAnInterstitial()
	{
		Play.Level(1);
		// Closing the life panel shows an interstitial.
		Assert.Contains("[Ad] AdMob interstitial shown", Play.Printed("click GameHandler LifeClose", "wait 1.5"));
	}

	[Fact]
	public void PageAdsAlternateNetworksWithADelayUntilAdsAreBought()
	{
		Play.NewGame();
		Play.Do("wait 2");
		Func<ReachedPage, string> page = p => Play.Printed(() => Ads.SetStatus(p));
		// Reaching the menu or the game itself shows no ad.
		Assert.DoesNotContain("shown", page(ReachedPage.Menu) + page(ReachedPage.InGame));
		// Level ends take turns. An interstitial shows, then a miss that does not use up the turn,
		// then an interstitial, a skippable video and an interstitial. After that nothing shows
		// until 30 s have passed.
		Assert.Contains("AdMob interstitial shown", page(ReachedPage.LevelComplete));
		AdmobHandler.Instance.hasAd = false;
		Assert.Contains("AdMob: no interstitial", page(ReachedPage.LevelFail));
		AdmobHandler.Instance.hasAd = true;
		Assert.Contains("AdMob interstitial shown", page(ReachedPage.LevelFail));
		Assert.Contains("Unity Ads skippable video shown", page(ReachedPage.LevelFail));
		Assert.Contains("AdMob interstitial shown", page(ReachedPage.LevelFail));
		Assert.DoesNotContain("[Ad]", page(ReachedPage.LevelFail));
		Play.Do("wait 30");
		Assert.Contains("Unity Ads skippable video shown", page(ReachedPage.LevelFail));
		Purchaser.Instance.paysForTest = true;
		// After buying product 18, no page ad shows, even past the 30-second gap.
		Play.Do("click AdsManager BuyProductID 18", "wait 31");
		Assert.DoesNotContain("[Ad]", page(ReachedPage.LevelFail) + page(ReachedPage.LevelComplete) + page(ReachedPage.InGame));
	}

	[Fact]
	public void MoreGamesOpensThePublishersPage()
	{
		Play.Level(1);
		// With no package set, the publisher's search page opens. Once moreGamesPackage is set,
		// that game's details page opens instead.
		Assert.Contains("[Browser] opens market://search?q=pub:ExampleGameStudio", Play.Printed("click GameHandler InGameActions Moregames"));
		Ads.moreGamesPackage = "com.example.dinoracer";
		Assert.Contains("[Browser] opens market://details?id=com.example.dinoracer", Play.Printed("click GameHandler InGameActions Moregames"));
	}

	[Fact]
	public void APromotedGameInstalledIsPaidOnResume()
	{
		Play.NewGame();
		Assert.Contains("[Browser] opens market://details?id=com.example.dinoracer", Play.Printed("click MoreGameButton InstallMoreGame"));
		// The install happens between pause and resume. The second resume adds nothing, so the
		// 1000 is paid once.
		string printed = Play.Printed("pause", "install com.example.dinoracer", "resume", "resume");
		Assert.Equal(1000, Data.coins);
		Assert.Contains("[Toast] Thank you for installing, You have earned 1000 coins", printed);
		// The package goes into the stored list and the button hides.
		Assert.Equal("com.example.dinoracer", PlayerPrefs.GetString(ReadXML.DOWNLOADED_GAMES));
		Assert.False(Play.Named("MoreGameButton").activeSelf);
	}

	[Fact]
	public void OnlyAnInstallMadeWhileAwayIsPaidAndEachGameOnce()
	{
		Play.NewGame();
		// Only the first resume after the click checks for the install, and the game was not
		// installed yet then, so nothing is paid. A fresh click and resume find it installed and
		// pay 1000.
		Play.Do("click MoreGameButton InstallMoreGame", "resume", "install com.example.dinoracer", "resume");
		Assert.Equal(0, Data.coins);
		Play.Do("click MoreGameButton InstallMoreGame", "resume");
		Assert.Equal(1000, Data.coins);
		Assert.Contains("MoreGameButton is disabled", Play.Printed("click MoreGameButton InstallMoreGame"));
		// After a restart the next package is offered. Its install pays another 1000 and is
		// appended to the stored list after "#".
		Restart();
		Assert.Equal("com.example.junglerun", Ads.currentPackageMoreGame);
		Play.Do("click MoreGameButton InstallMoreGame", "install com.example.junglerun", "resume");
		Assert.Equal("com.example.dinoracer#com.example.junglerun", PlayerPrefs.GetString(ReadXML.DOWNLOADED_GAMES));
		Assert.Equal(2000, Data.coins);
	}

	[Fact]
	public void TheSettingsComeFromTheShippedFile()
	{
		Play.NewGame();
		// These values come from the settings file read at start, including the 30-second gap
		// between ads.
		Assert.Equal("1", Ads.discountshow);
		Assert.Equal(1000, Ads.moreGamesPopupBundleIdsValues["com.example.junglerun"]);
		Assert.Equal("com.example.dinoracer", Ads.currentPackageMoreGame);
		Assert.Equal("DINO5000", Ads.promoSuccessCode);
		Assert.Equal(new[] { 2, 4 }, Ads.shareLevels);
		Assert.Equal("com.example.dinosaurhunting.premium", Ads.productIds[19].id);
		Assert.Equal(30f, Ads.adtoAdDelay);
	}

	[Fact]
	public void TheInstallIsCountedUntilItSucceeds()
	{
		// Counting the install fails here, so no key is stored and the count is tried again on the
		// next start. Once the key holds "Increased", no attempt is printed.
		Assert.Contains("Download count couldn't be increased", Play.Printed(Play.NewGame));
		Assert.False(PlayerPrefs.HasKey("CountIncreasedOnInstall"));
		Assert.Contains("Download count couldn't be increased", Restart());
		PlayerPrefs.SetString("CountIncreasedOnInstall", "Increased");
		Assert.DoesNotContain("Download count", Restart());
	}

	[Fact]
	public void LevelsAndDinosUnlockAchievements()
	{
		Play.NewGame();
		// Levels are summed across themes, so 3 forest plus the default 1 city makes 4. That is
		// enough for 4_levels but not 7_levels, and dino index 1 gives dino_2.
		Data.forestUnlockedLevels = 3;
		Data.allDinoDetails[1].unlockStatus = 1;
		PlayGameServicesHandler.Instance.SaveData();
		string printed = Play.Printed(Ads.CheckAchievements);
		Assert.Contains("[Sign-in] Achievement achievement_4_levels progress 100", printed);
		Assert.Contains("[Sign-in] Achievement achievement_dino_2 progress 100", printed);
		Assert.DoesNotContain("achievement_7_levels", printed);
	}

	[Fact]
	public void EachAchievementNeedsItsCount()
	{
		Play.NewGame();
		// Keeps only the achievement ids from what was printed, in order.
		Func<string> reported = () => string.Join(" ", Play.Printed(Ads.CheckAchievements).Split(' ').Where(w => w.StartsWith("achievement_")));
		Data.forestUnlockedLevels = 8;
		Data.cityUnlockedLevels = 6;
		// With 14 levels (8 forest plus 6 city) and dinos 0 to 8 unlocked, every level achievement
		// up to 11 is reported, interleaved with dino ones, and achievement_dinos comes twice.
		for (int i = 0; i < 9; i++) Data.allDinoDetails[i].unlockStatus = 1;
		PlayGameServicesHandler.Instance.SaveData();
		Assert.Equal("achievement_4_levels achievement_dino_2 achievement_7_levels achievement_dino_3 achievement_9_levels achievement_dino_5 achievement_11_levels achievement_dino_7 achievement_dinos achievement_dinos", reported());
		// One more forest level makes 15, which adds 15_levels.
		Data.forestUnlockedLevels = 9;
		PlayGameServicesHandler.Instance.SaveData();
		Assert.EndsWith("achievement_dino_7 achievement_15_levels achievement_dinos achievement_dinos", reported());
	}

	[Fact]
	public void ProgressIsLoadedBackAtTheNextStart()
	{
		Play.NewGame();
		Play.Do("click AdsManager ShowPromoPopup", "answer DINO5000");
		Restart();
		// The coins are loaded back and shown in the menu counter.
		Assert.Equal(5000, Data.coins);
		Assert.Equal("Coins : 5000 ", Text("CoinsText"));
	}

	[Fact]
	public void EveryPartOfTheProgressRoundTripsAndAFirstStartGetsTheDefaults()
	{
		Play.NewGame();
		// A first start gives 0 coins, one level open in each theme, dino index 0 unlocked and
		// dino index 9 at its default stats.
		Assert.Equal(new[] { 0, 1, 1 }, new[] { Data.coins, Data.forestUnlockedLevels, Data.cityUnlockedLevels });
		Assert.Equal(new DinosaurDetails { unlockStatus = 0, health = 1, strength = 5, power = 4, speed = 6 }, Data.allDinoDetails[9]);
		Assert.Equal(1, Data.allDinoDetails[0].unlockStatus);
		Data.forestUnlockedLevels = 7;
		Data.cityUnlockedLevels = 3;
		Data.allDinoDetails[4] = new DinosaurDetails { unlockStatus = 1, health = 2, strength = 6, power = 7, speed = 8 };
		// A copy of the list is kept to compare after reloading.
		var saved = Data.allDinoDetails.ToArray();
		// The other changes were made in memory only. After the restart they all come back
		// alongside the 42 coins.
		Ads.AddCoins(42);
		Restart();
		Assert.Equal(new[] { 42, 7, 3 }, new[] { Data.coins, Data.forestUnlockedLevels, Data.cityUnlockedLevels });
		Assert.Equal(saved, Data.allDinoDetails);
	}

	[Fact]
	public void ThePlusOneButtonShowsInTheMenuHidesOnOtherScenesAndIsRefreshedOnlyWhileShown()
	{
		// The +1 button shows in the menu at start, printed with the game's store address.
		Assert.Contains("[+1] +1 button shown for https://market.android.com/details?id=com.example.dinosaurhunting (", Play.Printed(Play.NewGame));
		// A resume refreshes the button while it is shown.
		Assert.Contains("refreshed", Play.Printed("resume"));
		SceneManager.LoadScene("CharacterSelection");
		// On another scene the button is hidden, and a resume does not refresh it.
		string printed = Play.Printed("wait 0.1", "resume");
		Assert.Contains("hidden", printed);
		Assert.DoesNotContain("refreshed", printed);
		SceneManager.LoadScene("Menu");
		// Back in the menu it shows again, this time printed without the address.
		printed = Play.Printed("wait 0.1");
		Assert.Contains("[+1] +1 button shown", printed);
		Assert.DoesNotContain("shown for", printed);
	}
}
