using UnityEngine;

// Counts the level's time down once the game has started; at 0 the level fails and the life
// popup opens, from which "watch to resume" clears both flags and gives more time.
public class GameTimerHandler : MonoBehaviour
{
	public static GameTimerHandler myScript;
	public float mf_LevelCompleteTimer;
	public bool Is_LevelFail;
	public bool Is_FailPageShown;

	void Awake()
	{
		myScript = this;
	}

	void Update()
	{
		if (!PlayArea.myScript.Is_GameStarted || Is_LevelFail)
			return;

		mf_LevelCompleteTimer -= Time.deltaTime;
		if (mf_LevelCompleteTimer <= 0)
		{
			mf_LevelCompleteTimer = 0;
			Is_LevelFail = true;
			if (!Is_FailPageShown)
			{
				Is_FailPageShown = true;
				GameHandler.ins.ShowFailPage();
			}
		}
	}
}
