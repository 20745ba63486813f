/*
 * Keeps a daily login streak in PlayerPrefs under "PlayDate", "TotalDays" and "RewardClaimed",
 * turns on only the button for the current streak day, and pays coins when it is claimed. Start
 * seeds the keys on the first run and then calls dayCheck. dayCheck compares the saved date with
 * now: within a day it shows either the popup or the menu, one day later it advances the streak,
 * and two or more days later it resets the streak. GiveGift then enables the matching button.
 * Claim pays out through IncreaseScore after 0.8 s and hands over to the menu through Check after
 * 2 s.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyReward : MonoBehaviour {

    public GameObject stareffect;
	public AudioClip starsound;

	public GameObject coin;
	public GameObject tick;
	public GameObject menuobj;
	public GameObject thisobj;

	public Image[] daytex;
    public DateTime current;
    public int totaldays;
    public bool rewardclaimed;

    public int[] totalcoinsadded;

	bool claimed;

    public Text coinstext;

    public GameObject maincam;

    

    public void UpdateCoins()
    {
        coinstext.text = PlayerProgress.gameData.coins.ToString();
    }
	void Start()
	{
		claimed = false;
        UpdateCoins();
		// "Daily" only marks that the keys exist, so this seeding runs once per install and starts
		// the streak at day 1 from the current time.
		if (PlayerPrefs.GetInt ("Daily") <= 0) {
			PlayerPrefs.SetString ("PlayDate", DateTime.Now.ToString());
			PlayerPrefs.SetInt("Daily", 1);
			PlayerPrefs.SetInt ("TotalDays", 1);
            PlayerPrefs.SetInt ("RewardClaimed", 0);
        }
		dayCheck();
	}
    public void dayCheck()
    {
		DateTime lastDate = System.Convert.ToDateTime(PlayerPrefs.GetString ("PlayDate"));
		DateTime newDate = DateTime.Now;
		Debug.Log ("LastDay: " + lastDate);
		Debug.Log ("CurrDay: " + newDate);
		// Days counts whole 24-hour spans, not calendar days. Last play at 23:00 and a return at
		// 08:00 the next day gives 9 hours, so Days is 0 and the visit counts as the same day.
		TimeSpan difference = newDate.Subtract(lastDate);

		if (difference.Days < 1 && PlayerPrefs.GetInt ("RewardClaimed")==0) {
			print ("today");
            iTween.ScaleFrom(thisobj, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5f, "easeType", iTween.EaseType.spring));
			thisobj.SetActive (true);
		}
			
		if (difference.Days < 1 && PlayerPrefs.GetInt ("RewardClaimed") == 1){
			print("today");
			menuobj.SetActive (true);
			thisobj.SetActive (false);
		}

		// Only this branch moves PlayDate forward by exactly one visit, so each day's visit must
		// fall 24 to 48 hours after the last one for the streak to grow.
		if (difference.Days >= 1 && difference.Days<2)
        {
			Debug.Log ("New Reward!");
			PlayerPrefs.SetString ("PlayDate", System.Convert.ToString(newDate));

			totaldays = PlayerPrefs.GetInt ("TotalDays");
			PlayerPrefs.SetInt ("TotalDays", totaldays + 1);
			PlayerPrefs.SetInt ("RewardClaimed", 0);
		}

	
		if (difference.Days >= 2) {
			PlayerPrefs.SetInt ("TotalDays", 1);
			PlayerPrefs.SetString ("PlayDate", DateTime.Now.ToString());
			PlayerPrefs.SetInt ("RewardClaimed", 0);
			Debug.Log ("total days greater than 1");
		}
		print (PlayerPrefs.GetInt ("TotalDays"));
		GiveGift ();
    }

	void GiveGift()
	{
		totaldays = PlayerPrefs.GetInt ("TotalDays");
		print (totaldays);
		// A streak of 9 is stored back as 7, so the day-7 button and reward repeat on every later
		// consecutive day.
		if (totaldays >= 7) {
			totaldays=7;
			PlayerPrefs.SetInt ("TotalDays", 7);
		}
		for (int i = 0; i < daytex.Length; i++) {
			daytex [i].GetComponent<Button> ().interactable = false;
		}
		daytex [totaldays-1].GetComponent<Button> ().interactable = true;
	}

	void ShowPointsEarned()
	{
		Invoke ("IncreaseScore",0.8f);
		Invoke ("Check", 2.0f);
	}
	public void IncreaseScore()
	{
		GetComponent<AudioSource>().PlayOneShot(starsound);
		// totaldays was set by GiveGift, so day 3 pays totalcoinsadded[2].
		AdsManager.Instance.AddCoins(totalcoinsadded[totaldays-1], true);
		UpdateCoins();
        maincam.GetComponent<MenuScript>().UpdateCoins();
        maincam.GetComponent<MenuScript>().DailyClaim();
	}

	void Check()
	{
        menuobj.SetActive(true);
        thisobj.SetActive(false);
   }

	 public void Claim()
	 {
		print ("claimed");
		// The flag is written before the payout, so reopening on the same day takes the menu
		// branch of dayCheck instead of showing the popup again.
		PlayerPrefs.SetInt ("RewardClaimed", 1);
		daytex [totaldays-1].GetComponent<Button> ().interactable = false;
		ShowPointsEarned();

		
		if (!claimed) {
			claimed=true;
		}
	}
}
