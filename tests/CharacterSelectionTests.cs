/*
 * Drives the character selection scene through Play's click and wait commands: browsing the
 * dinosaurs, buying stat upgrades, unlocking dinos with coins, a share or a store purchase, the
 * discount offer, and leaving the scene. Each test sets up PlayerProgress.gameData after
 * Play.NewGame and loads the scene. It then acts through Act and compares what the screen shows,
 * read back as short strings by Stats, Select and Buyable.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CharacterSelectionTests
{
	static CharacterSelection Open(int coins = 0)
	{
		Play.NewGame();
		PlayerProgress.gameData.coins = coins;
		return Visit();
	}

	static CharacterSelection Visit()
	{
		SceneManager.LoadScene("CharacterSelection");
		Play.Do("wait 0.1");
		return CharacterSelection.ins;
	}

	static string Act(params string[] names)
	{
		// Each name becomes a click on CharacterSelectionActions with that name, followed by 0.5 s
		// of play. Act("Left", "Right") therefore sends four commands, and the method returns the
		// text printed meanwhile.
		return Play.Printed(names.SelectMany(n => new[] { "click CharacterSelection CharacterSelectionActions " + n, "wait 0.5" }).ToArray());
	}

	static string Stats(CharacterSelection cs)
	{
		// Gives the dino's name, then for each of the four bars the number of active objects below
		// it. GetComponentsInChildren skips inactive subtrees, and the bar's own transform is left
		// out, so "T Rex 1 3 2 4" lists health, strength, power and speed.
		return cs.dinotext.text + string.Concat(new[] { cs.healthobj, cs.strengthobj, cs.powerobj, cs.speedobj }.Select(b => " " + b.GetComponentsInChildren<Transform>().Count(t => t.gameObject.activeSelf && t != b.transform)));
	}

	static string Select(CharacterSelection cs)
	{
		var t = cs.selectbutton.transform;
		// Gives the first child's text, then the second child's text or "-" while that child is
		// hidden, then whether the button shows fbimg. Before its share, the second dino reads " -
		// True".
		return t.GetChild(0).GetComponent<Text>().text + " " + (t.GetChild(1).gameObject.activeSelf ? t.GetChild(1).GetComponent<Text>().text : "-") + " " + (cs.selectbutton.GetComponent<Image>().sprite == cs.fbimg);
	}

	static string Buyable(CharacterSelection cs)
	{
		// Gives one digit per buy button, 1 when the button is active and its Button is enabled,
		// then U while the unlock button shows. "0111U" means only the first stat can't be bought.
		return string.Concat(cs.buys.Select(b => b.activeSelf && b.GetComponent<Button>().enabled ? "1" : "0")) + (cs.unlockbutton.activeSelf ? "U" : "");
	}

	/// <summary>
	/// Returns a reference into the array, and n counts from 1, so Dino(1).health = 9 changes the
	/// stored entry itself.
	/// </summary>
	static ref DinosaurDetails Dino(int n) { return ref PlayerProgress.gameData.allDinoDetails[n - 1]; }

	[Fact]
	public void BrowsingWrapsAroundTheTenDinosWithTheirStats()
	{
		var cs = Open();
		Assert.Equal("T Rex 1 3 2 4", Stats(cs));
		Act("Left");
		Assert.Equal("Dragon 1 5 4 6", Stats(cs));
		Act("Right", "Right");
		// Left from the first dino wraps to the last. Two steps right pass the first dino and land
		// on the second.
		Assert.Equal("Raptor 2 2 3 4", Stats(cs));
	}

	[Fact]
	public void AStatIsUpgradedAtThePriceOfItsLevel()
	{
		var cs = Open(1000);
		Act("Buy1");
		Assert.True(cs.buypopup.activeSelf);
		Assert.Equal("Get more 10% for 200 cash", cs.totaltitletext.text);
		Act("Continue");
		// A health upgrade at level 1 costs 200, so 1000 - 200 = 800 coins remain and health reads
		// 2.
		Assert.Equal("T Rex 2 3 2 4 800", Stats(cs) + " " + cs.coinstext.text);
		Assert.False(cs.buypopup.activeSelf);
	}

	[Fact]
	public void EachBuyButtonPricesAndRaisesItsOwnStat()
	{
		var cs = Open(10000);
		string prices = "";
		foreach (var buy in new[] { "Buy2", "Buy3", "Buy4", "Buy4" })
		{
			Act(buy);
			prices += cs.titlepopup.text + " " + cs.totaltitletext.text.Split(' ')[4] + " ";
			Act("Continue");
		}
		// Each price follows the stat's current level: strength 3 costs 450, power 2 costs 275,
		// speed 4 costs 575 and speed 5 costs 680.
		Assert.Equal("Strength 450 Power 275 Speed 575 Speed 680 ", prices);
		Assert.Equal("T Rex 1 4 3 6", Stats(cs));
		Assert.Equal(10000 - 450 - 275 - 575 - 680, PlayerProgress.gameData.coins);
	}

	[Fact]
	public void TooFewCoinsNeitherUpgradeNorUnlockButFlashNoMoney()
	{
		var cs = Open(199);
		Act("Buy1", "Continue");
		Assert.True(cs.nomoney.activeSelf);
		Assert.False(cs.buypopup.activeSelf);
		Play.Do("wait 1");
		Assert.False(cs.nomoney.activeSelf);
		Act("Right", "Right", "Play");
		Assert.True(cs.nomoney.activeSelf);
		// 199 coins are one short of the 200 price, so health stays 1, no coins are taken and dino
		// 3 stays locked.
		Assert.Equal("1 199 0", Dino(1).health + " " + PlayerProgress.gameData.coins + " " + Dino(3).unlockStatus);
	}

	[Fact]
	public void AStatAtTenCantBeBoughtOnlyOnThatDino()
	{
		Play.NewGame();
		Dino(1).health = 9;
		Dino(2).unlockStatus = 1;
		PlayerProgress.gameData.coins = 1175;
		var cs = Visit();
		Act("Buy1");
		Assert.Equal("Get more 10% for 1175 cash", cs.totaltitletext.text);
		Act("Continue");
		// Health 9 costs 1175 and leaves 0 coins. At 10, only that dino's first buy button is off;
		// dino 2, unlocked above, keeps all four.
		Assert.Equal("0111U", Buyable(cs));
		Assert.Contains("buys0 is disabled", Play.Printed("click buys0 CharacterSelectionActions Buy1"));
		Assert.False(cs.buypopup.activeSelf);
		Act("Right");
		Assert.Equal("1111U", Buyable(cs));
	}

	[Fact]
	public void ADinoBoughtWithCoinsCanBePlayed()
	{
		var cs = Open(10000);
		Act("Right", "Right");
		// The third dino costs 10000, and none of its stats can be bought until it is; after
		// buying, coins fall to 0.
		Assert.Equal("BUY 10000 False 0000", Select(cs) + " " + Buyable(cs));
		Act("Play");
		Assert.Equal("SELECT - False 1111U 0", Select(cs) + " " + Buyable(cs) + " " + cs.coinstext.text);
		Act("Play");
		Play.Do("wait 0.5");
		Assert.Equal("Forest_Final", Application.loadedLevelName);
		Assert.Equal(30, Play.Named("Player").GetComponent<Common>().strength);
	}

	[Fact]
	public void Dino2IsUnlockedByAShare()
	{
		var cs = Open();
		Act("Right");
		Assert.Equal(" - True 0000", Select(cs) + " " + Buyable(cs));
		// The share is printed at once, but the unlock and its 500 coins come only after 2 s.
		Assert.Contains("[Share] Facebook", Act("Play"));
		Assert.Equal(0, Dino(2).unlockStatus);
		Play.Do("wait 2");
		Assert.Equal("SELECT - False 1111U 500", Select(cs) + " " + Buyable(cs) + " " + cs.coinstext.text);
	}

	[Fact]
	public void TheFullUpgradeIsGivenOnlyOncePaid()
	{
		var cs = Open();
		Assert.Contains("[Store] Buy com.example.dinosaurhunting.dino1upgrade", Act("Unlock"));
		Assert.Equal("T Rex 1 3 2 4 1111U", Stats(cs) + " " + Buyable(cs));
		Purchaser.Instance.paysForTest = true;
		Act("Unlock");
		// Only a paid purchase raises every stat to 10 and hides all buy buttons and the unlock
		// button.
		Assert.Equal("T Rex 10 10 10 10 0000", Stats(cs) + " " + Buyable(cs));
	}

	[Fact]
	public void TheDiscountOfferShowsOnAFirstVisitUntilPremiumIsBought()
	{
		Play.NewGame();
		AdsManager.Instance.discountshow = "0";
		Assert.False(Visit().discountobj.activeSelf);
		Assert.True(Open().discountobj.activeSelf);
		Assert.False(Visit().discountobj.activeSelf);
		Purchaser.Instance.paysForTest = true;
		Act("Continue1");
		Assert.Equal(1, PlayerPrefs.GetInt("Discount"));
		Assert.All(PlayerProgress.gameData.allDinoDetails, d => Assert.Equal(1, d.unlockStatus));
		CharacterSelection.reachedupgrade = 1;
		Assert.False(Visit().discountobj.activeSelf);
	}

	[Fact]
	public void BackLeavesAndTheStoreBlocksEveryAction()
	{
		Open();
		Act("Back");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Contains("levelButtons1 is disabled", Play.Printed("click levelButtons1 Level_Pressed"));
		Play.Do("click levelButtons0 Level_Pressed", "wait 0.1");
		Assert.Equal("CharacterSelection", Application.loadedLevelName);
		Act("Back");
		Play.Do("click LevelSelection Back", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
		var cs = Open();
		Act("Store", "Right", "Back", "Buy1");
		// While the store panel is open, Right, Back and Buy1 change nothing: the same dino, the
		// same scene and no buy popup.
		Assert.True(cs.shopanel.activeSelf);
		Assert.Equal("T Rex CharacterSelection False", cs.dinotext.text + " " + Application.loadedLevelName + " " + cs.buypopup.activeSelf);
	}
}
