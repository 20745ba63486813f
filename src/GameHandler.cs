/*
 * Runs one play session of a level. Awake picks the level from forest or city progress by scene
 * name and sets up help and music. Start scales the player's stats, builds the level's tasks and
 * then spawns the AI on shuffled points. Kill callbacks and the countdown lower counters and call
 * CheckRequiredTasks. When all counters are clear, that method opens the complete page, which pays
 * coins, unlocks the next level and saves. UI buttons reach the class as strings through
 * InGameActions. The static ins holds the most recently awakened instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Each set flag adds one numbered line to the task text. A positive surviveTime starts a countdown
/// and blocks completion until it ends; the code sets it to -1 when no timer applies or when the
/// timer runs out.
/// </summary>
[System.Serializable]
public class Task
{
    public bool animalMode;
    public bool dinoMode;
    public bool drinkWater;
    public float surviveTime;
}
public class GameHandler : MonoBehaviour
{	
	/// <summary>
	/// CheckTaskType reads this: Time counts the timer down, and every other value counts it up.
	/// </summary>
	public enum TaskType
	{
		Time,
		Animals,
		Dinosaur,
		Water
	}

    #region Variables
    public GameObject[] aidino, aianimals;
    public GameObject startpos;
	public TaskType type;
    public GameObject aiposholder;
    GameObject[,] allaipositions;
    public GameObject player;
	
	public int animalstokill; 
    public int dinotokill;
    public bool searchforwater;
    public GameObject pauseobj;
	public Task[] tasks;
	public List<GameObject> dinolist, animallist;
	public GameObject completeobj, failobj;
	public AudioClip buttonsound;
	public GameObject soundobj;
	public Sprite son, soff;
	public static GameHandler ins;
	public GameObject shopanel;
	public GameObject helpobj;
	public GameObject[] helps;
	/// <summary>
	/// Index of the help panel on screen; Help moves it forward one step per call.
	/// </summary>
	public int helpno;
	/// <summary>
	/// Filled by CheckAINo with distinct child indices of aiposholder, 0 to 49, in random order.
	/// </summary>
	public List<int> shuffledPoints;

	#region Task System 

	int task;

	public int level = 1;
    public int totalanimalstokill;

    Task currentTask;
	public int totaltasks;
	public string completetask;

	public Text tasktext;

	public GameObject taskobj;
	public Text timertext;
	/// <summary>
	/// Seconds shown on the timer; DecrementTimer counts it down in survive mode.
	/// </summary>
	public int timerSeconds;
	int min;
	int sec;
	bool timeup;

	public bool timermode;

	#endregion
	#region Reward

	public int reward;
	public int timebonus;
	public int taskreward;

	public Text rewardtext;
	public Text timebonustext;
	public Text taskrewardtext;
	public Text totalrewardtext;
	public Text ccoinstext;
	public Text fcoinstext;

	public GameObject[] canims;

	#endregion

	#region Life
	public GameObject lifeobj;
	public GameObject[] lcobjs, lfobjs;

	#endregion

	bool dialogsShown;
	bool levelcompleted;

	#endregion

	#region Sound
	void CheckSound()
	{
		// Two separate tests keep the listener volume and the icon matched to SettingsPage.sound:
		// volume 1 with the on sprite, or volume 0 with the off sprite.
		if (SettingsPage.sound) {
			AudioListener.volume = 1f;
			soundobj.GetComponent<Image> ().sprite = son;
		}
		if (!SettingsPage.sound) {
			AudioListener.volume = 0f;
			soundobj.GetComponent<Image> ().sprite = soff;
		}
	}
	#endregion

	public void CheckHelps()
	{
		Invoke ("Help", 0.5f);
	}
	/// <summary>
	/// Steps through three panels. helpno 0 becomes 1 and swaps helps[0] for helps[1], then 2 swaps
	/// in helps[2], and 3 closes the whole help object, so helps needs at least three entries.
	/// </summary>
	void Help()
	{
		helpno++;
		if (helpno > 2) {
			helpobj.SetActive (false);
		}
		if (helpno <= 2) {
			helps [helpno-1].SetActive (false);
			helps [helpno].SetActive (true);
		}
	}

    void Awake()
    {
		ins = this;

        // Only the scene "Forest_Final" reads forest progress; every other scene uses city
        // progress. The level number equals the unlocked count, so the highest unlocked level is
        // the one played.
        if (Application.loadedLevelName == "Forest_Final")
        {
            level = PlayerProgress.gameData.forestUnlockedLevels;
        }
        else
        {
            level = PlayerProgress.gameData.cityUnlockedLevels;
        }

		// The help object shows only while the "Help" key is unset or zero, and the key is set to
		// 1 at once, so help appears on the first session only.
		if (PlayerPrefs.GetInt ("Help") == 1) {
			helpobj.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Help") <= 0) {
			helpobj.SetActive (true);
			PlayerPrefs.SetInt ("Help", 1);
		}
            HidePause ();

        if (GameObject.Find("sound") != null)
        {
            // The object named "sound" carries both music sources: audios[0] plays
            // bgsoundssound[1], and audios[1] loops bgsoundssound[2].
            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[0].clip = GameObject.Find("sound").GetComponent<SoundsHandler>().bgsoundssound[1];
            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[0].Play();

            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[1].clip = GameObject.Find("sound").GetComponent<SoundsHandler>().bgsoundssound[2];
            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[1].Play();
            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[1].loop = true;
        }

        if (aianimals.Length > 0)
        {
            // CharacterSelection.dino is 1-based, so choice 1 turns off aianimals[0].
            aianimals[CharacterSelection.dino - 1].SetActive(false);
        }
    }

    void Start()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetStatus(ReachedPage.InGame, 0);
        }
        player = GameObject.FindGameObjectWithTag("Dinos");

        player.SetActive(true);
        // Saved stats are scaled by 10, so a saved strength of 4 gives the player 40.
        player.GetComponent<Common>().strength = PlayerProgress.gameData.allDinoDetails[CharacterSelection.dino - 1].strength *10;
        player.GetComponent<Common>().power = PlayerProgress.gameData.allDinoDetails[CharacterSelection.dino - 1].power * 10;
        // Tasks are built first because the spawn coroutine started by CheckAINo reads
        // currentTask.surviveTime to pick dino behaviour.
        CheckLevelTasks();
        CheckAINo();
    }
    #region In Game Functions
    void ShowTask()
    {
        task++;        
        if (task > 0)
        {
            if (ForestTaskScript.myScript)
                ForestTaskScript.myScript.ShowTask();
            if (CityTaskScript.myScript)
                CityTaskScript.myScript.ShowTask();
        }
        taskobj.SetActive(true);
        // Time is frozen while the task panel is open; HideTask sets it back to 1 and marks the
        // game as started.
        Time.timeScale = 0;
    }

    void HideTask()
    {
        taskobj.SetActive(false);
        Time.timeScale = 1f;
        if (ForestTaskScript.myScript)
            ForestTaskScript.myScript.TaskOut();
        if (CityTaskScript.myScript)
            CityTaskScript.myScript.TaskOut();

        PlayArea.myScript.Is_GameStarted = true;
    }


	/// <summary>
	/// Draws until shuffledPoints holds every value 0..49 once, then starts placement. Collecting all
	/// 50 takes about 225 draws on average, roughly five recursive passes.
	/// </summary>
	void CheckAINo()
	{
		for (int i = 0; i < 50; i++) 
		{
			int no = Random.Range (0, 50);
			if (!shuffledPoints.Contains (no) && shuffledPoints.Count < 50) 
			{
				shuffledPoints.Add (no);
			}
		}
		if (shuffledPoints.Count >= 50) {
			print ("reached");
			StartCoroutine( "CheckAIPlacements");
		}
		if (shuffledPoints.Count < 50) {
			CheckAINo ();
		}
	}

    /// <summary>
    /// Dinos take shuffledPoints[0..9] and animals take [40..49], so no two spawns share a point.
    /// aidino needs at least 10 prefabs and aianimals at least 5. The 0.01 s waits spread the
    /// spawning over several frames.
    /// </summary>
    IEnumerator CheckAIPlacements()
    {
		// Level 23 gives tens 2, so spawned dinos get power 30 on levels up to 50.
		int tens = level / 10;
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.01f);
            int no = Random.Range(0, 3);
            GameObject clone = Instantiate(aidino[UnityEngine.Random.Range(0, 10)], aiposholder.transform.GetChild(shuffledPoints[i]).gameObject.transform.localPosition, Quaternion.identity);
            // Without a survive timer, Random.Range(0, 3) picks chase, idle or patrol with equal
            // odds. On timed levels every dino chases.
            if(currentTask.surviveTime <= 0f)
            {
                if (no == 1)
                {
                    clone.GetComponent<AIBehaviour>().type = AIBehaviour.AttackType.Idle;
                }
                if (no == 2)
                {
                    clone.GetComponent<AIBehaviour>().type = AIBehaviour.AttackType.Patrol;

                }
                if (no == 0)
                {
                    clone.GetComponent<AIBehaviour>().type = AIBehaviour.AttackType.Chase;

                }
            }
            else
            {
                clone.GetComponent<AIBehaviour>().type = AIBehaviour.AttackType.Chase;
            }

			// Above level 50 a spawned dino keeps the power set on its prefab.
			if (level <= 50) {
				clone.GetComponent<Common> ().power = (tens + 1) * 10;
			}
            dinolist.Add(clone);
        }

        for (int i = 40; i < 50; i++)
        {
            yield return new WaitForSeconds(0.01f);
            int no = Random.Range(0, 3);
            GameObject clone = Instantiate(aianimals[UnityEngine.Random.Range(0, 5)], aiposholder.transform.GetChild(shuffledPoints[i]).gameObject.transform.localPosition, Quaternion.identity);
            if (no == 1)
            {
                clone.GetComponent<AIBehaviour>().type = AIBehaviour.AttackType.Idle;
            }
            if (no == 2 || no == 3)
            {
                clone.GetComponent<AIBehaviour>().type = AIBehaviour.AttackType.Patrol;

            }
            if (no == 0)
            {
                clone.GetComponent<AIBehaviour>().type = AIBehaviour.AttackType.RunAway;

            }
            animallist.Add(clone);
        }
    }
    #endregion

    void CheckLevelTasks()
    {
        ClearTasks();
		// The row comes from the last digit, level 10 taking the tenth, and the kill count from
		// the tens. Level 23 uses tasks[2] and asks for 3 kills.
		int i= (level-1)%10+1;
		int j =level / 10;
		print (j);
		// Task is a class, so later writes to currentTask.surviveTime change this tasks entry
		// itself.
		currentTask = tasks [i-1];
		if (currentTask.surviveTime > 0)
        {
            timertext.transform.parent.gameObject.SetActive(true);
            // The countdown ticks once a second, starting one second from now, until
            // DecrementTimer cancels it.
            InvokeRepeating("DecrementTimer", 1f, 1f);
			timerSeconds =(int) currentTask.surviveTime;
			timermode = true;
			print ("timer mode");
			totaltasks ++;
			completetask = completetask + totaltasks.ToString ()+".Survive till "+currentTask.surviveTime.ToString()+" seconds" + "\n";
		}
        if (currentTask.animalMode)
        {
            if (currentTask.surviveTime <= 0)
            {
                // -1 keeps the survive condition from blocking CheckRequiredTasks on levels
                // without a timer.
                currentTask.surviveTime = -1;
                timerSeconds = 90;
            }
            animalstokill = j+1;
            totalanimalstokill = animalstokill;
			print (animalstokill);
			totaltasks++;
			completetask = completetask + totaltasks.ToString ()+".Kill and Eat "+animalstokill.ToString()+" animals" + "\n";
        }
        if (currentTask.dinoMode)
        {
            if (currentTask.surviveTime <= 0)
            {
                currentTask.surviveTime = -1;
                timerSeconds = 90;
            }
            dinotokill = j+1;
            // This overwrites totalanimalstokill, so when both kill modes are set it holds the
            // dino count.
            totalanimalstokill = dinotokill;
			print (dinotokill);
			totaltasks++;
			completetask = completetask + totaltasks.ToString ()+".Kill and Eat "+dinotokill.ToString()+" dinosaurs"+ "\n";
        }
		if (currentTask.drinkWater)
        {
            if (currentTask.surviveTime <= 0)
            {
                currentTask.surviveTime = -1;
                timerSeconds = 90;
            }
            // This blocks completion in CheckRequiredTasks while true; nothing in this class sets
            // it back to false.
            searchforwater = true;
			totaltasks++;
			completetask = completetask + totaltasks.ToString ()+".Drink Water";
        }
		print (completetask);
		tasktext.text = completetask;
    }
    void ClearTasks()
    {
        // Only the animal counter is reset; the dino counter and the task text are left as they
        // are.
        animalstokill = 0;
    }

    #region In Game Buttons
    void HidePause()
    {
		// Volume comes back only if sound is enabled. timeScale is not changed here, unlike in the
		// Resume action.
		if (SettingsPage.sound) {
			AudioListener.volume = 1f;
		}
        pauseobj.SetActive(false);
    }
    void ShowPause()
    {
        AudioListener.volume = 0f;
        pauseobj.SetActive(true);
		Time.timeScale = 0;
    }
    #endregion

    #region Time stuffs
    void CheckTaskType()
    {
        if (type == TaskType.Time)
        {
            DecrementTimer();
        }
        else
        {
            IncrementTimer();
        }
    }

    void IncrementTimer()
    {
        // Counting up from 125 seconds gives min 2 and sec 5, shown as "02:05".
        timerSeconds++;
        min = timerSeconds / 60;
        sec = timerSeconds % 60;
        timertext.text = min.ToString("00") + ":" + sec.ToString("00");        
    }
    void DecrementTimer()
    {
        // The value is decremented before the test, so a timer at 1 reaches 0 on this tick. It
        // then clears the survive condition, stops the repeating call and checks for completion.
        if ((timerSeconds -= 1) <= 0)
        {
			timeup = true;
			timerSeconds = 0;
            currentTask.surviveTime = -1;
            CancelInvoke("DecrementTimer");
         
            CheckRequiredTasks();
        }
        min = timerSeconds / 60;
        sec = timerSeconds % 60;
        timertext.text = min.ToString("00") + ":" + sec.ToString("00");        
    }
    #endregion
    #region Button Fuctions
	public void InGameActions(string action)
	{
		// Every action plays the button sound first, and the action strings are matched exactly.
		PlayButtonSound ();
		if (action == "ShowTask") {
			ShowTask ();
		}
		if (action == "HideTask") {
			HideTask ();
		}
		if (action == "Pause") {
			Invoke("ShowPause", 0.5f);
		}
		if (action == "Resume") {
			if (SettingsPage.sound) {
				AudioListener.volume = 1f;
			}

            
			Time.timeScale = 1;
			pauseobj.SetActive (false);
		}
		if (action == "Retry") {
			if (SettingsPage.sound) {
				AudioListener.volume = 1f;
			}

			// Invoke delays run on scaled time, so timeScale goes back to 1 before scheduling; at
			// 0 the delayed scene load would never fire. Home and Next do the same.
			Time.timeScale = 1f;
			Invoke ("Retry", 0.5f);
		}
		if (action == "Moregames") {
			AdsManager.Instance.ShowMoreGames ();
		}
		if (action == "Home") {
			if (SettingsPage.sound) {
				AudioListener.volume = 1f;
			}

			Time.timeScale = 1;
			Invoke ("HomePage",0.5f);
		}
		if (action == "Next") {
			Time.timeScale = 1;
			Invoke ("NextPage",0.5f);
		}
		if (action == "Share") {
			FacebookHandler.Instance.Share ();
		}
		if (action == "Sound") {
			SettingsPage.sound = !SettingsPage.sound;
			CheckSound ();
		}
		if (action == "FreeCoins") {
			AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);
		}
		if (action == "Whatsapp") {
			BigCodeLibHandler.Instance.WhatsAppShare (AdsManager.Instance.shareWhatsappUrl);
		}
		if (action == "Reward2") {
			AdsManager.Instance.ShowRewardedVideo (RewardType.Unlock);
		}
		if (action == "Flike") {
			Application.OpenURL ("https://www.facebook.com/examplegamestudio/");
		}
		if (action == "Store") {
			Invoke ("StorePage", 0.5f);
		}
	}

	void StorePage()
	{
		shopanel.SetActive (true);
		print ("Store");
	}

    /// <summary>
    /// Called once per kill. The count may drop below zero, which still counts as done because
    /// CheckRequiredTasks only tests for values above zero. The check waits 0.5 s.
    /// </summary>
    public void ReduceDinoCount()
    {
        dinotokill--;
        print(dinotokill);
		Invoke ("CheckRequiredTasks", 0.5f);
    }

    public void ReduceAnimalCount()
    {
        animalstokill--;
        print(animalstokill);
		Invoke ("CheckRequiredTasks", 0.5f);
    }

    /// <summary>
    /// Shows the complete page once every task of the level is done, unless the level has failed.
    /// It runs once per level, as Common queues it on every physics step in the water.
    /// </summary>
    public void CheckRequiredTasks()
    {
        // A running countdown keeps surviveTime positive until DecrementTimer sets it to -1, so
        // timed levels finish only when the clock reaches zero, with the other counters also
        // cleared.
        if (levelcompleted || GameTimerHandler.myScript.Is_LevelFail || animalstokill > 0 || dinotokill > 0 || searchforwater || currentTask.surviveTime > 0)
        {
            return;
        }
        // The flag is set before the page opens, so later calls return at the first test.
        levelcompleted = true;
        PlayArea.myScript.Is_GameStarted = false;
        ShowCompletePage();
    }

    void CheckRewards()
    {
        // If both collider scripts exist, the DinoCollider score is the one kept because it is
        // read last.
        if (DinoCollider_F.myScript)
        {
            reward = DinoCollider_F.myScript.ScoreInGame;
        }

        if (DinoCollider.myScript)
        {
            reward = DinoCollider.myScript.ScoreInGame;
        }

        // The integer form of Range excludes the upper bound, so the bonus runs from 50 to 199. A
        // score of 300 with a bonus of 120 adds 420 coins.
        timebonus = UnityEngine.Random.Range(50, 200);
        taskreward = reward + timebonus;
        PlayerProgress.gameData.coins += taskreward;

        rewardtext.text = reward.ToString();
        timebonustext.text = timebonus.ToString();
        taskrewardtext.text = taskreward.ToString();
        totalrewardtext.text = PlayerProgress.gameData.coins.ToString();
        ccoinstext.text = PlayerProgress.gameData.coins.ToString();
        PlayGameServicesHandler.Instance.SaveData();
    }

    public void UpdateReward()
    {
        totalrewardtext.text = PlayerProgress.gameData.coins.ToString();
        ccoinstext.text = PlayerProgress.gameData.coins.ToString();
        fcoinstext.text = PlayerProgress.gameData.coins.ToString();
    }

    public void DoublleReward()
    {
        // Turning off canims[1] allows only one doubling. Only the shown reward doubles; the coin
        // labels just read gameData.coins again.
        canims [1].GetComponent<Button> ().interactable = false;
        reward = reward*2;
        rewardtext.text = reward.ToString();
        totalrewardtext.text = PlayerProgress.gameData.coins.ToString();
        ccoinstext.text = PlayerProgress.gameData.coins.ToString();
    }


	public void ShowFailPage()
	{
		// A failure first offers the life panel; LifeClose then moves on to the real fail page.
		lifeobj.SetActive (true);
	}
	public void LifeClose()
	{
		lifeobj.SetActive (false);
		failobj.SetActive (true);
		StartCoroutine (FailAnim ());
		fcoinstext.text = PlayerProgress.gameData.coins.ToString ();


        if (GameObject.Find("sound") != null)
        {
            // The fail clip, bgsoundssound[5], plays once in 2D on the source that looped the
            // ambient sound.
            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[1].clip = GameObject.Find("sound").GetComponent<SoundsHandler>().bgsoundssound[5];
            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[1].Play();
            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[1].loop = false;
            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[1].spatialBlend = 0;
        }

        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, 0);
        }
	}
    

    public void ShowCompletePage()
    {        
        if (GameObject.Find("sound") != null)
        {
            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[1].clip = GameObject.Find("sound").GetComponent<SoundsHandler>().bgsoundssound[4];
            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[1].Play();
            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[1].loop = false;
            GameObject.Find("sound").GetComponent<SoundsHandler>().audios[1].spatialBlend = 0;
        }

        // The coroutine waits 1 s before showing the panel, so the reward texts set by
        // CheckRewards are filled in before it appears.
        StartCoroutine ("CompletAnim");
        CheckRewards();
        if (Application.loadedLevelName == "Forest_Final")
        {
            // The level is read from the unlocked count, so this increment makes the next session
            // load the following level.
            PlayerProgress.gameData.forestUnlockedLevels++;
        }
        else
        {
            PlayerProgress.gameData.cityUnlockedLevels++;
        }
        PlayGameServicesHandler.Instance.SaveData();
		for (int i = 0; i < canims.Length; i++) {
			// The first two canims pulse down to 0.8 scale and the rest pulse up to 1.2, each in a
			// 0.5 s ping-pong loop.
			if (i < 2) {
                iTween.ScaleTo(canims [i], iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.5f, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
            } else {
                iTween.ScaleTo(canims [i], iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.5f, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
			}
		}
    }

    void Retry()
    {
		// The "Loading" scene loads only while the pause or fail panel is visible.
		if (pauseobj.activeInHierarchy || failobj.activeInHierarchy)
		{
			SceneManager.LoadScene ("Loading");
		}
    }
    #endregion

	#region Anims

	IEnumerator FailAnim()
	{
		// All items are hidden first, then shown again one at a time every 0.2 s.
		for (int i = 0; i < lfobjs.Length; i++) {
			lfobjs[i].SetActive (false);
		}

		for (int i = 0; i < lfobjs.Length; i++) {
			yield return new WaitForSeconds(0.2f);
			lfobjs[i].SetActive (true);
		}
	}
	IEnumerator CompletAnim()
	{
		yield return new WaitForSeconds(1.0f);
		completeobj.SetActive (true);
		// lcobjs needs at least 11 entries, since indices 0 to 10 are used below.
		for (int i = 0; i < lcobjs.Length; i++) {
			lcobjs [i].SetActive (false);
		}
		yield return new WaitForSeconds(0.1f);
		lcobjs[0].SetActive (true);
		iTween.PunchScale (lcobjs [0], iTween.Hash ("x",1,"y",1, "time",0.2f));
		yield return new WaitForSeconds(0.1f);
		lcobjs[1].SetActive (true);
		iTween.PunchScale (lcobjs [1], iTween.Hash ("x",1,"y",1, "time",0.2f));
		yield return new WaitForSeconds(0.1f);
		lcobjs[2].SetActive (true);
		iTween.PunchScale (lcobjs [2], iTween.Hash ("x",1,"y",1, "time",0.2f));
        yield return new WaitForSeconds(0.1f);
		lcobjs[3].SetActive (true);
		yield return new WaitForSeconds(0.1f);
		lcobjs[4].SetActive (true);
		yield return new WaitForSeconds(0.1f);
		lcobjs[5].SetActive (true);
		yield return new WaitForSeconds(0.1f);
		lcobjs[6].SetActive (true);
		yield return new WaitForSeconds(0.1f);
		lcobjs[7].SetActive (true);
		lcobjs[8].SetActive (true);
		lcobjs[9].SetActive (true);
		lcobjs[10].SetActive (true);
		iTween.PunchScale (lcobjs [2], iTween.Hash ("x",0.2f,"y",0.2f, "time",0.2f));
		if (AdsManager.Instance)
		{
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, 0);
		}
		// dialogsShown limits the share and rate dialogs to once per GameHandler instance.
		if (!dialogsShown && AdsManager.Instance) {
			dialogsShown = true;
			AdsManager.Instance.ShowShareDialog (level);
			AdsManager.Instance.ShowRateDialog (level);
		}
		// Invoke runs on scaled time, so this fires one second of game time later.
		Invoke ("CheckAch",1.0f);
	}
	void CheckAch()
	{
		// The player's total coin count is sent as the leaderboard score.
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(PlayerProgress.gameData.coins,null);
		AdsManager.Instance.CheckAchievements ();
	}
	void UnlockAch(int id)
	{
		PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[id]);
	}
    #endregion

	#region Anim events

	public void AddScore(int num)
	{
		// Animation events call this, and it adds to reward directly.
		reward += num;
	}

	#endregion

    void HomePage()
    {
        SceneManager.LoadScene("Menu");
    }
    void NextPage()
    {
        SceneManager.LoadScene("CharacterSelection");    
    }

    void PlayButtonSound()
        {
        GetComponent<AudioSource>().clip = buttonsound;
        GetComponent<AudioSource>().Play();
    }
    public void WatchResume()
    {
		AdsManager.Instance.ShowRewardedVideo (RewardType.WatchToResume);
    }
}
