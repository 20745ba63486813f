using UnityEngine;

// Counts the level's time down once the game has started; at 0 the level fails and the life
// popup opens, from which "watch to resume" clears both flags and gives more time.
public class GameTimerHandler : MonoBehaviour
{
	public static GameTimerHandler myScript;
	public float mf_LevelCompleteTimer;
	public bool Is_LevelFail;
	public bool Is_Temp1;

	void Awake()
	{
		myScript = this;
	}

	void Update()
	{
		if (!PlayArea.mYScript.Is_GameStarted || Is_LevelFail)
			return;

		mf_LevelCompleteTimer -= Time.deltaTime;
		if (mf_LevelCompleteTimer <= 0)
		{
			mf_LevelCompleteTimer = 0;
			Is_LevelFail = true;
			if (!Is_Temp1)
			{
				Is_Temp1 = true;
				GameHandler.ins.ShowFailPage();
			}
		}
	}
}
