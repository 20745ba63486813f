using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	public static LevelSelection ins;
	public Text coinsText;
	public Button[] levelButtons;

	void Awake()
	{
		ins = this;
	}

	void Start()
	{
		UpdateCoins();
	}

	public void UpdateCoins()
	{
		coinsText.text = PlayerProgress.gameData.coins.ToString();
	}

	public void UnlockAllLevels()
	{
		for (int i = 0; i < levelButtons.Length; i++)
		{
			levelButtons[i].interactable = true;
		}
	}
}
