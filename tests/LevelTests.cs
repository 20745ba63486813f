/*
 * Plays levels through Play's scripted commands (click, collide, trigger, wait, axis, key) and
 * checks what follows. The checks cover the task each level number gives, the clock and its
 * pauses, and creatures' movement and fighting. They also cover eating and drinking, the complete,
 * life and fail pages with their rewards and saved progress, the forest missions, the movement
 * controls and a few scene helpers. Each test opens a level with Play.Level and reaches objects by
 * name through Play.Named. The helpers below bundle the command runs for drinking, killing and
 * eating, and being bitten.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Takes the first creature in the list that is still active and looks it up by name through
	/// Play.Named.
	/// </summary>
	static GameObject First(List<GameObject> list) { return Play.Named(list.First(c => c.activeSelf).name); }

	static Common Body() { return Play.Named("Player").GetComponent<Common>(); }

	/// <summary>
	/// Presses Eat, sends MyDino0 a trigger with Water and lets 2.5 s pass; the tests below use
	/// this to finish a drink task.
	/// </summary>
	static void Drink() { Play.Do("click Player Eat", "trigger MyDino0 Water", "wait 2.5"); }

	static void KillAndEat(GameObject prey)
	{
		// Health 1 makes the next hit kill. A collision before Attack does no damage; only the one
		// after the click hits. After a second, Eat and a further collision eat the prey.
		prey.GetComponent<Common>().health = 1;
		Play.Do($"collide Player {prey.name}", "click Player Attack", $"collide Player {prey.name}", "wait 1", "click Player Eat", $"collide Player {prey.name}", "wait 1");
	}

	// A chaser put next to the player bites once, the player left with that health first.
	static void Bite(GameObject chaser, float health)
	{
		Body().health = health;
		var at = Play.Named("Player").transform.position;
		// Both positions are set relative to where the player stands, so the helper still works
		// after the player has been moved.
		chaser.transform.position = at + new Vector3(20, 0, 0);
		Play.Do($"collide {chaser.name} Player");
		chaser.transform.position = at + new Vector3(2, 0, 0);
		Play.Do("wait 0.1", $"collide {chaser.name} Player");
	}

	[Fact]
	public void ALevelsTaskComesFromItsNumberAndThePanelPausesIt()
	{
		var level = Play.Level(1);
		Assert.Equal("1.Kill and Eat 1 animals\n", level.tasktext.text);
		Assert.True(level.taskobj.activeSelf);
		Play.Do("wait 1", "click GameHandler InGameActions ShowTask");
		// The clock still reads the full 60 s although a second passed with the opening panel up,
		// so it does not run while that panel shows.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(60f, GameTimerHandler.myScript.mf_LevelCompleteTimer);
		Play.Do("click GameHandler InGameActions HideTask", "wait 1");
		Assert.False(level.taskobj.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// Once the panel is hidden, a second of play takes about a second off: 60 - 1 = 59, with
		// half a second of margin.
		Assert.InRange(GameTimerHandler.myScript.mf_LevelCompleteTimer, 58.5f, 59.5f);
	}

	[Fact]
	public void TheLastDigitPicksTheTaskAndTheTensTheKills()
	{
		// Each row gives the level, the task text, the animals to kill, the dinos to kill, and
		// whether water is sought. Levels 10 and 17 share their tens and both want two dinos; 17's
		// last digit adds water; 4 and 28 are survival levels.
		var cases = new[]
		{
			(4, "1.Survive till 60 seconds\n", 0, 0, false),
			(5, "1.Kill and Eat 1 animals\n2.Kill and Eat 1 dinosaurs\n", 1, 1, false),
			(10, "1.Kill and Eat 2 dinosaurs\n", 0, 2, false),
			(17, "1.Kill and Eat 2 dinosaurs\n2.Drink Water", 0, 2, true),
			(28, "1.Survive till 90 seconds\n", 0, 0, false),
		};
		foreach (var c in cases)
		{
			var level = Play.Level(c.Item1);
			Assert.Equal(c.Item2, level.tasktext.text);
			Assert.Equal((c.Item3, c.Item4, c.Item5), (level.animalstokill, level.dinotokill, level.searchforwater));
			Assert.Equal(c.Item2.Contains("Survive"), level.timertext.transform.parent.gameObject.activeSelf);
		}
		Play.Do("wait 2");
		// The last level opened is 28, which means surviving 90 s; after 2 s the clock shows 88 s,
		// that is 01:28.
		Assert.Equal("01:28", GameHandler.ins.timertext.text);
	}

	[Fact]
	public void HelpPagesShowOnTheFirstPlayOnly()
	{
		var level = Play.Level(1);
		Assert.True(level.helpobj.activeSelf);
		Play.Do("click GameHandler CheckHelps", "wait 1");
		// Each CheckHelps moves on one of three pages, and the third one closes the help. After
		// Retry, a new GameHandler starts with the help hidden.
		Assert.Equal(new[] { false, true, false }, level.helps.Select(h => h.activeSelf));
		Play.Do("click GameHandler CheckHelps", "wait 1");
		Assert.Equal(new[] { false, false, true }, level.helps.Select(h => h.activeSelf));
		Play.Do("click GameHandler CheckHelps", "wait 1");
		Assert.False(level.helpobj.activeSelf);
		Play.Do("click GameHandler InGameActions Pause", "wait 1", "click GameHandler InGameActions Retry", "wait 1");
		Assert.NotSame(level, GameHandler.ins);
		Assert.False(GameHandler.ins.helpobj.activeSelf);
	}

	[Fact]
	public void AChaserClosesInAttacksAndHurtsThePlayer()
	{
		var level = Play.Level(4);
		var chaser = Play.Named(level.dinolist[0].name);
		chaser.transform.position = new Vector3(6, 0, 0);
		Play.Do("wait 1");
		// Starting 6 units out, the chaser closes to about 3 units within a second.
		Assert.InRange(chaser.transform.position.x, 2.9f, 3.1f);
		Assert.Equal(1, chaser.GetComponent<Animator>().GetInteger("Attack"));
		Play.Do($"collide {chaser.name} Player");
		// A bite takes 50·10/strength; at strength 30 that is about 16.67, leaving 83.33 health
		// and a bar filled to health/100.
		Assert.Equal(100f - 50f * 10 / 30, Body().health, 3);
		Assert.Equal(Body().health / 100f, Play.Named("healthbar").GetComponent<Image>().fillAmount, 3);
	}

	[Fact]
	public void CreaturesTakeDistinctShuffledPointsAndActOnTheirBehaviours()
	{
		var level = Play.Level(1);
		// Dinos take the first ten shuffled points and animals the points from index 40, in the
		// same order as all, so points[i] is where creature i started.
		var points = level.shuffledPoints.Take(10).Concat(level.shuffledPoints.Skip(40)).Select(i => level.aiposholder.transform.GetChild(i).position).ToList();
		var all = level.dinolist.Concat(level.animallist).ToList();
		Assert.Equal(20, points.Distinct().Count());
		var player = Play.Named("Player").transform.position;
		var before = all.Select(c => Vector3.Distance(c.transform.position, player)).ToList();
		Play.Do("wait 6");
		for (int i = 0; i < 20; i++)
		{
			if (!all[i].activeSelf) continue;
			var type = all[i].GetComponent<AIBehaviour>().type;
			float distance = Vector3.Distance(all[i].transform.position, player);
			// After 6 s, idle creatures are still on their point and chasers are over 20 units
			// nearer or within 3. Runners are over 20 units farther, and patrollers face down -z.
			if (type == AIBehaviour.AttackType.Idle) Assert.Equal(points[i], all[i].transform.position);
			if (type == AIBehaviour.AttackType.Chase) Assert.True(distance < before[i] - 20 || distance <= 3);
			if (type == AIBehaviour.AttackType.RunAway) Assert.True(distance > before[i] + 20);
			if (type == AIBehaviour.AttackType.Patrol) Assert.True(all[i].transform.forward.z < -0.99f);
		}
		// All four behaviours occur among the active creatures. Level 1 dinos have power 10, level
		// 4 dinos all chase, and level 23 dinos have power 30.
		Assert.Equal(4, all.Where(c => c.activeSelf).Select(c => c.GetComponent<AIBehaviour>().type).Distinct().Count());
		Assert.All(level.dinolist, d => Assert.Equal(10, d.GetComponent<Common>().power));
		Assert.All(Play.Level(4).dinolist, d => Assert.Equal(AIBehaviour.AttackType.Chase, d.GetComponent<AIBehaviour>().type));
		Assert.All(Play.Level(23).dinolist, d => Assert.Equal(30, d.GetComponent<Common>().power));
	}

	[Fact]
	public void AnAttackHurtsACreatureThatDiesAndIsEaten()
	{
		var level = Play.Level(1);
		var prey = First(level.animallist);
		Play.Do("click Player Attack", $"collide Player {prey.name}");
		// One hit takes 20: 100 - 20 = 80.
		Assert.Equal(80f, prey.GetComponent<Common>().health);
		prey.GetComponent<Common>().health = 5;
		Play.Do("wait 1", $"collide Player {prey.name}", "click Player Attack", $"collide Player {prey.name}");
		// With 5 health left, the 20-point hit stops at 0 rather than -15, kills the prey and
		// shows the eat button.
		Assert.Equal(0f, prey.GetComponent<Common>().health);
		Assert.True(prey.GetComponent<Common>().die);
		Assert.True(Player.ins.eatbutton.activeSelf);
		Play.Do("wait 1", "click Player Eat", $"collide Player {prey.name}");
		// Eating level 1's one animal brings the kill count from 1 to 0 and hides the eat button.
		Assert.Equal(0, level.animalstokill);
		Assert.False(Player.ins.eatbutton.activeSelf);
	}

	[Fact]
	public void AnAttackHitsOnceAndTheHealthBarFollowsThePlayer()
	{
		var level = Play.Level(4);
		var prey = First(level.animallist);
		Play.Do("click Player Attack", $"collide Player {prey.name}", $"collide Player {prey.name}", "wait 0.5", $"collide Player {prey.name}");
		// One Attack hits only once: two collisions at once and a third 0.5 s later still leave
		// 80.
		Assert.Equal(80f, prey.GetComponent<Common>().health);
		Play.Do("wait 0.6", $"collide Player {prey.name}", "click Player Attack", $"collide Player {prey.name}");
		// 1.1 s after the first Attack, a new Attack and collision land a second hit: 80 - 20 =
		// 60.
		Assert.Equal(60f, prey.GetComponent<Common>().health);
		Body().strength = 60;
		Bite(Play.Named(level.dinolist[0].name), 50);
		// At strength 60 the same bite costs half as much: 50 - 50·10/60 ≈ 41.67.
		Assert.Equal(50f - 50f * 10 / 60, Body().health, 3);
		Assert.Equal(Body().health / 100f, Play.Named("healthbar").GetComponent<Image>().fillAmount, 3);
	}

	[Fact]
	public void WaterIsDrunkOnlyWithTheDrinkButtonPressed()
	{
		var level = Play.Level(16);
		// Water reached without Eat pressed is not drunk, so the water task stays.
		Play.Do("trigger MyDino0 Water", "wait 1");
		Assert.True(level.searchforwater);
		var prey = First(level.animallist);
		prey.GetComponent<Common>().health = 1;
		Play.Do($"collide Player {prey.name}", "click Player Attack", $"collide Player {prey.name}", "wait 1", "click eatbutton Eat", $"trigger MyDino0 {prey.name}", "wait 1.5");
		Assert.True(level.searchforwater);
		Assert.Equal(1, level.animalstokill);
		// Eaten through eatbutton, with the prey sent as a trigger, the kill count stays 1 while
		// the prey's first child is hidden.
		Assert.False(prey.transform.GetChild(0).gameObject.activeSelf);
		Play.Do("click Player Eat", "trigger MyDino0 Water", "wait 1");
		Assert.False(level.searchforwater);
	}

	[Fact]
	public void AllTasksDoneShowsTheCompletePageOnceWithItsRewards()
	{
		var level = Play.Level(3);
		KillAndEat(First(level.dinolist));
		string printed = Play.Printed("click Player Eat", "trigger MyDino0 Water", "wait 1.5");
		// One drink followed by only 1.5 s leaves the page hidden; a second drink and 3 s more
		// show it.
		Assert.False(level.completeobj.activeSelf);
		printed += Play.Printed("wait 1", "click Player Eat", "trigger MyDino0 Water", "wait 3");
		Assert.True(level.completeobj.activeSelf);
		Assert.InRange(level.timebonus, 50, 199);
		// Coins rise by the task reward of 100 plus a time bonus between 50 and 199, and the saved
		// Level becomes 4 after level 3.
		Assert.Equal(100 + level.timebonus, PlayerProgress.gameData.coins);
		Assert.Equal(("100", level.timebonus.ToString(), (100 + level.timebonus).ToString()), (level.rewardtext.text, level.timebonustext.text, level.taskrewardtext.text));
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Contains("[Sign-in] Score " + PlayerProgress.gameData.coins + " for leaderboard", printed);
		Assert.Contains("[Sign-in] Achievement achievement_4_levels", printed);
	}

	[Fact]
	public void ALevelCompletesOnlyWhenEveryTaskIsDoneAndThenItsClockStops()
	{
		var level = Play.Level(5);
		KillAndEat(First(level.animallist));
		Play.Do("wait 2");
		// Level 5 needs both an animal and a dino, so after the animal alone the page stays
		// hidden.
		Assert.False(level.completeobj.activeSelf);
		KillAndEat(First(level.dinolist));
		Play.Do("wait 2");
		Assert.True(level.completeobj.activeSelf);
		level = Play.Level(4);
		// On survival level 4, the level is not complete 57 s after the task is hidden but is
		// complete after 101 s, and no life popup ever showed.
		Play.Do("click GameHandler InGameActions HideTask", "wait 57");
		Assert.False(level.completeobj.activeSelf);
		Play.Do("wait 44");
		Assert.True(level.completeobj.activeSelf);
		Assert.False(level.lifeobj.activeSelf);
		Play.Level(3, "City_Theme");
		Drink();
		// Completing City_Theme level 3 saves 4 under Level1 and leaves Level at 3.
		Assert.Equal(new[] { 3, 4 }, new[] { PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("Level1") });
	}

	[Fact]
	public void RunningOutOfTimeOpensTheLifePopupWhereAVideoResumes()
	{
		var level = Play.Level(1);
		Play.Do("click GameHandler InGameActions HideTask", "wait 61");
		// 61 s after the task is hidden, level 1's 60 s are out and the life popup shows.
		Assert.True(level.lifeobj.activeSelf);
		Play.Do("click GameHandler WatchResume");
		Assert.False(level.lifeobj.activeSelf);
		// WatchResume puts the clock back to the full 60 s; when time runs out again, LifeClose
		// leads to the fail page.
		Assert.InRange(GameTimerHandler.myScript.mf_LevelCompleteTimer, 59.9f, 60f);
		Play.Do("wait 61", "click GameHandler LifeClose");
		Assert.False(level.lifeobj.activeSelf);
		Assert.True(level.failobj.activeSelf);
	}

	[Fact]
	public void ADeadPlayerResumesAtTheStartAndAFailedLevelIsNotWon()
	{
		var level = Play.Level(4);
		var chaser = Play.Named(level.dinolist[0].name);
		// The player is moved off the origin so that the reset to Vector3.zero after resuming can
		// be seen.
		Play.Named("Player").transform.position = new Vector3(0, 0, 5);
		Bite(chaser, 10);
		Assert.True(Body().die);
		Play.Do("wait 1.5");
		Assert.False(level.lifeobj.activeSelf);
		Play.Do("wait 0.6");
		// The life popup comes between 1.5 s and 2.1 s after death.
		Assert.True(level.lifeobj.activeSelf);
		Play.Do("click GameHandler WatchResume");
		Assert.False(level.lifeobj.activeSelf);
		// Resuming gives 90 s on the clock, full health, a living player at the origin and a full
		// bar.
		Assert.Equal(90f, GameTimerHandler.myScript.mf_LevelCompleteTimer);
		Assert.Equal(new object[] { 100f, false, Vector3.zero }, new object[] { Body().health, Body().die, Play.Named("Player").transform.position });
		Assert.Equal(1f, Play.Named("healthbar").GetComponent<Image>().fillAmount);
		Bite(chaser, 10);
		Play.Do("wait 2.1", "click GameHandler LifeClose", "wait 60");
		Assert.True(level.failobj.activeSelf);
		Assert.False(level.completeobj.activeSelf);
		// After a second death, closing the popup and letting time run out fails the level without
		// completing it, and forestUnlockedLevels stays 4.
		Assert.Equal(4, PlayerProgress.gameData.forestUnlockedLevels);
	}

	[Fact]
	public void PauseResumeAndStoreButtons()
	{
		var level = Play.Level(1);
		Play.Do("click GameHandler InGameActions Pause", "wait 0.6");
		Assert.True(level.pauseobj.activeSelf);
		// Pausing sets both time scale and volume to 0, and resuming restores both to 1.
		Assert.Equal(new[] { 0f, 0f }, new[] { Time.timeScale, AudioListener.volume });
		Play.Do("click GameHandler InGameActions Resume");
		Assert.False(level.pauseobj.activeSelf);
		Assert.Equal(new[] { 1f, 1f }, new[] { Time.timeScale, AudioListener.volume });
		Play.Do("click GameHandler InGameActions Store", "wait 0.6");
		Assert.True(level.shopanel.activeSelf);
	}

	[Fact]
	public void LinkButtonsShareAndRetryHomeAndNextLeaveFromTheirPages()
	{
		var level = Play.Level(1);
		string printed = Play.Printed("click GameHandler InGameActions Share", "click GameHandler InGameActions Moregames", "click GameHandler InGameActions Whatsapp", "click GameHandler InGameActions Flike", "click GameHandler InGameActions FreeCoins");
		Assert.Contains("[Share] Facebook: ", printed);
		Assert.Contains("[Browser] opens market://search?q=pub:ExampleGameStudio", printed);
		Assert.Contains("[Share] WhatsApp: https://example.com/dinosaurhunting", printed);
		Assert.Contains("[Browser] opens https://www.facebook.com/examplegamestudio/", printed);
		Assert.Contains("[Toast] 500 Cash added successfully", printed);
		Assert.Equal("500", level.ccoinstext.text);
		Play.Do("click GameHandler InGameActions Retry", "wait 1");
		// Retry with no page open leaves the same GameHandler; after LifeClose, Retry loads a new
		// one.
		Assert.Same(level, GameHandler.ins);
		Play.Do("click GameHandler LifeClose", "click GameHandler InGameActions Retry", "wait 1");
		Assert.NotSame(level, GameHandler.ins);
		Play.Do("click GameHandler InGameActions Pause", "wait 0.6", "click GameHandler InGameActions Next", "wait 1");
		Assert.Equal("CharacterSelection", Application.loadedLevelName);
		Play.Level(1);
		Play.Do("click GameHandler InGameActions Home", "wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheSoundButtonMutesAndResumeKeepsItMuted()
	{
		var level = Play.Level(1);
		Play.Do("click GameHandler InGameActions Sound");
		Assert.False(SettingsPage.sound);
		Assert.Same(level.soff, level.soundobj.GetComponent<Image>().sprite);
		Play.Do("click GameHandler InGameActions Pause", "wait 0.6", "click GameHandler InGameActions Resume");
		// Resume restores the volume only while sound is on, so when muted it stays 0.
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void AVideoDoublesTheRewardOnTheCompletePage()
	{
		var level = Play.Level(3);
		KillAndEat(First(level.animallist));
		Drink();
		int coins = PlayerProgress.gameData.coins;
		// Reward2 adds 100 coins once and doubles the shown reward from 100 to 200. A second click
		// finds canims1 disabled and adds nothing.
		Assert.Contains("[Toast] 100 Cash added successfully", Play.Printed("click canims1 InGameActions Reward2"));
		Assert.Equal(coins + 100, PlayerProgress.gameData.coins);
		Assert.Equal("200", level.rewardtext.text);
		Assert.Contains("canims1 is disabled", Play.Printed("click canims1 InGameActions Reward2"));
		Assert.Equal(coins + 100, PlayerProgress.gameData.coins);
	}

	[Fact]
	public void TheJoystickWalksTheDinoAlongItsOwnXWithFootsteps()
	{
		Play.Level(1);
		Play.Do("axis Vertical 1", "wait 1", "axis Vertical 0");
		var at = Play.Named("Player").transform.position;
		Assert.InRange(at.x, 3f, 3.2f);
		// A second of full Vertical input moves the dino about 3 units along x, none along z, and
		// plays the footsteps.
		Assert.Equal(0f, at.z);
		Assert.True(Play.Named("Sound_FootStep").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TheDinoTurnsWalksBackJumpsOnceASecondAndTakesArrows()
	{
		Play.Level(1);
		var player = Play.Named("Player").transform;
		Play.Do("axis Horizontal 1", "wait 1", "axis Horizontal 0");
		Assert.InRange(player.eulerAngles.y, 40f, 43f);
		Play.Do("axis Vertical -1", "wait 1", "axis Vertical 0");
		Assert.InRange(player.position.x, -2.5f, -2.2f);
		// Walking back for a second at yaw θ moves about 3 units along the dino's own -x, which is
		// (-3·cos θ, 0, 3·sin θ) ≈ (-2.2, 0, 2.0) at θ = 42°.
		Assert.InRange(player.position.z, 2f, 2.2f);
		Play.Do("click Player JumpFromButton", "wait 0.5", "click Player JumpFromButton");
		Assert.Equal(3000f, player.GetComponent<Rigidbody>().velocity.y);
		Play.Do("wait 0.6", "click Player JumpFromButton");
		// A click 0.5 s after the first jump is ignored, leaving 3000. At 1.1 s a jump is taken
		// again and the velocity rises to 6000.
		Assert.Equal(6000f, player.GetComponent<Rigidbody>().velocity.y);
		var from = player.position;
		Play.Do("key UpArrow 1");
		Assert.InRange(Vector3.Distance(from, player.position), 2.9f, 3.2f);
	}

	[Fact]
	public void ForestMissionCardsCountKillsAgainstTheirTarget()
	{
		Play.Level(2);
		var card = Play.Named("tasks0_0").GetComponent<Text>();
		Assert.Equal("Destroy 2 trees", card.text);
		Assert.Equal(90f, GameTimerHandler.myScript.mf_LevelCompleteTimer);
		Play.Named("Tree").GetComponent<Common>().health = 1;
		Play.Do("collide Player Tree", "click Player Attack", "collide Player Tree", "collide Player Tree", "click GameHandler InGameActions ShowTask");
		// The tree kill counts 1 of 2 on the card once ShowTask refreshes it, and it adds 100 to
		// the score.
		Assert.Equal("1/2", card.text);
		Assert.Equal("100", DinoCollider_F.myScript.Text_ScoreInGame.text);
		var level = Play.Level(1);
		card = Play.Named("tasks0_0").GetComponent<Text>();
		foreach (var (kind, shown) in new[] { ("Stegosaurus", "0/1"), ("Ankylosaurus", "1/1") })
		{
			KillAndEat(Play.Named(level.dinolist.First(d => d.name.StartsWith(kind)).name));
			Play.Do("click GameHandler InGameActions ShowTask", "click GameHandler InGameActions HideTask");
			// Level 1's target is one Ankylosaurus, so a Stegosaurus kill leaves 0/1 and only the
			// Ankylosaurus makes it 1/1.
			Assert.Equal(shown, card.text);
		}
	}

	[Fact]
	public void AnApatosaurusMissionCountsEveryTarget()
	{
		Play.Level(6);
		var missions = ForestTaskScript.myScript;
		// The card is found through the index of mission 7 in nos, so the test holds wherever that
		// mission is placed.
		var card = missions.tasks[missions.nos.IndexOf(7)].transform.GetChild(0).GetComponent<Text>();
		Assert.Equal("Kill 2 animals", card.text);
		Play.Do("click GameHandler InGameActions ShowTask");
		Assert.Equal("0/2", card.text);
	}

	[Fact]
	public void EarlyLevelsHaveFixedMissionsAndTheTargetSetsTheTime()
	{
		for (int level = 1; level <= 5; level++)
		{
			Play.Level(level);
			var t = ForestTaskScript.myScript;
			var kinds = new[] { t.Count_Ankylosaurus, t.Count_Tree, t.Count_Stag, t.Count_Zebra, t.Count_Prasaaurolophs };
			// Level k sets only the k-th count, 1 on level 1 and 2 on the others. Level 3 wants 2
			// stags and reads "Kill 2 animals"; level 2 wants 2 trees.
			Assert.Equal(Enumerable.Range(1, 5).Select(k => k != level ? 0 : level == 1 ? 1 : 2), kinds);
			Assert.Equal(level == 2 ? "Destroy 2 trees" : "Kill " + kinds.Sum() + " animals", Play.Named("tasks0_0").GetComponent<Text>().text);
			Assert.False(Play.Named("tasks1").activeSelf);
		}
		var seconds = new Dictionary<int, float>();
		foreach (int level in new[] { 1, 2, 6, 10 })
		{
			Play.Level(level);
			seconds[ForestTaskScript.myScript.TargetCount] = GameTimerHandler.myScript.mf_LevelCompleteTimer;
		}
		// The time follows the mission target: one target gives 60 s, two give 90 s, and three or
		// four give 120 s.
		Assert.Equal(new Dictionary<int, float> { { 1, 60f }, { 2, 90f }, { 3, 120f }, { 4, 120f } }, seconds);
	}

	[Fact]
	public void TheCompletePageShowsTheScoresAndNextSavesTheNextLevel()
	{
		var level = Play.Level(3);
		KillAndEat(First(level.animallist));
		Drink();
		var page = level.completeobj.GetComponent<LevelWin_Page>();
		Assert.Equal("Score: 100", page.Text_Score_Lc.text);
		Assert.Equal("Total Score: 100", page.Text_Total_Lc.text);
		Play.Do("click GameHandler InGameActions Pause", "wait 0.6", "click completeobj Next_Pressed");
		Assert.Equal(1f, Time.timeScale);
		// Next resets time to 1 even from a paused game, saves 4 under Current2Level and marks the
		// return as LC; the Menu loads a second later.
		Assert.Equal(4, PlayerPrefs.GetInt(MyGameprefs.Current2Level));
		Assert.Equal("LC", PlayerPrefs.GetString(MyGameprefs.FromGame));
		Play.Do("wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheCompletePagesRetryReplaysHomeAndTheLastLevelsNextGoToTheMenu()
	{
		var level = Play.Level(3);
		Drink();
		Play.Do("click completeobj Retry_Pressed", "wait 1");
		Assert.Equal("Forest_Final", Application.loadedLevelName);
		Assert.NotSame(level, GameHandler.ins);
		Play.Level(3);
		Drink();
		Play.Do("click completeobj Home_Pressed");
		Assert.Equal("false", PlayerPrefs.GetString(MyGameprefs.FromGame));
		Play.Do("wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Play.Level(13);
		Drink();
		Play.Do("click completeobj Next_Pressed");
		Assert.Equal("", PlayerPrefs.GetString(MyGameprefs.FromGame));
		// After level 13, Next saves no next level and leaves FromGame empty.
		Assert.False(PlayerPrefs.HasKey(MyGameprefs.Current2Level));
		level = Play.Level(3, "City_Theme");
		KillAndEat(First(level.dinolist));
		Drink();
		Assert.Equal("Score: 100", level.completeobj.GetComponent<LevelWin_Page>().Text_Score_Lc.text);
		Play.Do("click completeobj Next_Pressed");
		// In City_Theme the next level is saved under Current1Level instead.
		Assert.Equal(4, PlayerPrefs.GetInt(MyGameprefs.Current1Level));
		Assert.Equal("LC", PlayerPrefs.GetString(MyGameprefs.FromGame));
	}

	[Fact]
	public void CharMovementTakesItsTargetThroughThePathPoints()
	{
		Play.Level(1);
		var target = Play.Named("TargetObj").transform;
		var points = Enumerable.Range(0, 4).Select(i => Play.Named("PathParent").transform.GetChild(i).position).ToList();
		var nearest = new[] { 99f, 99f, 99f, 99f };
		for (int frame = 0; frame < 200; frame++)
		{
			Play.Do("wait 0.02");
			// Over 200 steps of 0.02 s, 4 s in all, records how near the target ever comes to each
			// of the four path points; each must come within 0.3.
			for (int i = 0; i < 4; i++) nearest[i] = System.Math.Min(nearest[i], Vector3.Distance(target.position, points[i]));
		}
		Assert.All(nearest, d => Assert.InRange(d, 0f, 0.3f));
	}

	[Fact]
	public void RoamAnim1WalksFacingTheDinoInRange()
	{
		Play.Level(1);
		var animal = Play.Named("RoamAnim1").transform;
		var dino = Play.Named("MyDino0").transform.position;
		Assert.True(animal.GetComponent<Animation>().IsPlaying("WalkNew"));
		Assert.NotEqual(new Vector3(15, 0, 15), animal.position);
		// Stepping from the animal along its forward by its distance to the dino lands within 0.01
		// of the dino, so the animal faces it.
		Assert.InRange(Vector3.Distance(animal.position + animal.forward * Vector3.Distance(animal.position, dino), dino), 0f, 0.01f);
	}

	[Fact]
	public void RoamAnim1RunsWhenHuntingStandsOutOfRangeAndStopsWhenDead()
	{
		Play.Level(1);
		var roam = Play.Named("RoamAnim1").GetComponent<RoamAnim1>();
		var from = roam.transform.position;
		roam.Is_Hunt = true;
		Play.Do("wait 1");
		Assert.True(roam.GetComponent<Animation>().IsPlaying("RunNew"));
		Assert.InRange(Vector3.Distance(from, roam.transform.position), 4.9f, 5.2f);
		roam.DistanceToFind = 1;
		from = roam.transform.position;
		Play.Do("wait 1");
		// With DistanceToFind at 1 the dino is out of range and the animal stands still. Once
		// dead, it plays DieNew and stays put.
		Assert.Equal(from, roam.transform.position);
		roam.DistanceToFind = 100;
		Play.Do("click RoamAnim1 Die", "wait 1");
		Assert.True(roam.GetComponent<Animation>().IsPlaying("DieNew"));
		Assert.Equal(from, roam.transform.position);
	}

	[Fact]
	public void FPSHUDShowsFiftyFramesASecondInGreen()
	{
		Play.Level(1);
		var hud = Play.Named("FPSHUD").GetComponent<GUIText>();
		Assert.Equal("50.00 FPS", hud.text);
		Assert.Equal(Color.green.ToString(), hud.material.color.ToString());
	}

	[Fact]
	public void FPSHUDColoursSlowRatesYellowAndRed()
	{
		Play.Level(1);
		var hud = Play.Named("FPSHUD").GetComponent<GUIText>();
		// Steps of 0.05 s give 1/0.05 = 20 frames a second, shown in yellow; steps of 0.25 s give
		// 4, shown in red.
		for (int i = 0; i < 30; i++) Engine.Step(0.05f);
		Assert.Equal(("20.00 FPS", Color.yellow.ToString()), (hud.text, hud.material.color.ToString()));
		for (int i = 0; i < 8; i++) Engine.Step(0.25f);
		Assert.Equal(("4.00 FPS", Color.red.ToString()), (hud.text, hud.material.color.ToString()));
	}

	[Fact]
	public void ExampleClassCombinesItsOwnAndItsChildrensMeshes()
	{
		Play.Level(1);
		var mesh = Play.Named("ExampleClass").GetComponent<MeshFilter>().mesh;
		Assert.Equal(new[] { "ExampleClass mesh", "ExampleClass_0 mesh", "ExampleClass_1 mesh" }, mesh.combined.Select(c => c.mesh.name));
		// The combined mesh holds the object's own mesh and those of its two children, which are
		// then inactive.
		Assert.Equal(new[] { true, false, false }, new[] { "ExampleClass", "ExampleClass_0", "ExampleClass_1" }.Select(n => Play.Named(n).activeSelf));
	}
}
