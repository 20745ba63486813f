using UnityEngine;
using UnityEngine.SceneManagement;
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
		// Only the unlocked forest levels can be pressed.
		for (int i = 0; i < levelButtons.Length; i++)
		{
			levelButtons[i].interactable = i < PlayerProgress.gameData.forestUnlockedLevels;
		}
	}

	// A level button's OnClick: on to choosing the dino; the forest's highest unlocked level is played.
	public void Level_Pressed()
	{
		Loading_RS.levelName = "Forest_Final";
		SceneManager.LoadScene("CharacterSelection");
	}

	public void Back()
	{
		SceneManager.LoadScene("Menu");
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
