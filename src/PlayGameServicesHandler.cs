/*
 * Loads the saved coins, unlocked level counts and per-dino stats from PlayerPrefs into
 * PlayerProgress.gameData when its object wakes. SaveData writes them back under the same keys.
 * The object outlives scene loads, and Instance finds it even before Awake has run. Sign-in,
 * achievements and leaderboard scores go through Social. A successful sign-in asks AdsManager to
 * check achievements, and a reported achievement is logged to analytics.
 */
using System;
using UnityEngine;

// Keeps PlayerProgress.gameData in PlayerPrefs and talks to the sign-in, achievement and
// leaderboard service through UnityEngine's Social.
public class PlayGameServicesHandler : MonoBehaviour
{
	private static PlayGameServicesHandler _instance;

	public string leaderboardId = "leaderboard_top_hunters";

	public static PlayGameServicesHandler Instance
	{
		get
		{
			// Falls back to a scene search when asked before Awake has run, or after the object is
			// gone.
			if (_instance == null)
			{
				_instance = FindObjectOfType<PlayGameServicesHandler>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
		DontDestroyOnLoad(this.gameObject);
		// In Awake, as other scripts read PlayerProgress.gameData in theirs.
		LoadData();
	}

	void LoadData()
	{
		// SaveData writes every key at once, so one of them tells whether anything is saved.
		if (!PlayerPrefs.HasKey("Dino0_unlockStatus"))
		{
			PlayerProgress.Init();
			return;
		}

		GameData data = new GameData();
		data.coins = PlayerPrefs.GetInt("Coins");
		data.forestUnlockedLevels = PlayerPrefs.GetInt("Level");
		data.cityUnlockedLevels = PlayerPrefs.GetInt("Level1");
		// The array length comes from PlayerProgress.dinoLockStatus, not from what was saved. Dino
		// 3's stats come from keys such as Dino3_health, and a key never written reads as 0.
		data.allDinoDetails = new DinosaurDetails[PlayerProgress.dinoLockStatus.Length];
		for (int i = 0; i < data.allDinoDetails.Length; i++)
		{
			data.allDinoDetails[i].unlockStatus = PlayerPrefs.GetInt("Dino" + i + "_unlockStatus");
			data.allDinoDetails[i].health = PlayerPrefs.GetInt("Dino" + i + "_health");
			data.allDinoDetails[i].strength = PlayerPrefs.GetInt("Dino" + i + "_strength");
			data.allDinoDetails[i].power = PlayerPrefs.GetInt("Dino" + i + "_power");
			data.allDinoDetails[i].speed = PlayerPrefs.GetInt("Dino" + i + "_speed");
		}
		PlayerProgress.gameData = data;
	}

	public void SaveData()
	{
		GameData data = PlayerProgress.gameData;
		// Uses the same keys that LoadData reads. PlayerPrefs may hold them in memory until Save
		// is called or the app quits normally.
		PlayerPrefs.SetInt("Coins", data.coins);
		PlayerPrefs.SetInt("Level", data.forestUnlockedLevels);
		PlayerPrefs.SetInt("Level1", data.cityUnlockedLevels);
		for (int i = 0; i < data.allDinoDetails.Length; i++)
		{
			PlayerPrefs.SetInt("Dino" + i + "_unlockStatus", data.allDinoDetails[i].unlockStatus);
			PlayerPrefs.SetInt("Dino" + i + "_health", data.allDinoDetails[i].health);
			PlayerPrefs.SetInt("Dino" + i + "_strength", data.allDinoDetails[i].strength);
			PlayerPrefs.SetInt("Dino" + i + "_power", data.allDinoDetails[i].power);
			PlayerPrefs.SetInt("Dino" + i + "_speed", data.allDinoDetails[i].speed);
		}
	}

	public void AuthenticateOrLogin(SignInEvent signInEvent)
	{
		Social.localUser.Authenticate((bool success) =>
		{
			Debug.Log("Sign-in success : " + success);
			if (success)
			{
				AdsManager.Instance.CheckAchievements();
			}
		});
	}

	public void UnlockAchievement(string id)
	{
		// A progress of 100.0 reports the achievement as complete. It is logged to analytics only
		// when the report succeeds.
		Social.ReportProgress(id, 100.0, (bool success) =>
		{
			if (success)
			{
				FirebaseAnalyticsHandler.AchievementUnlocked();
			}
		});
	}

	public void PushScoreToLeaderBoard(long score, Action<bool> callback)
	{
		Social.ReportScore(score, leaderboardId, callback);
	}
}
