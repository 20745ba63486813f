using UnityEngine;

public class CityTaskScript : MonoBehaviour
{
	public static CityTaskScript myScript;
	public int CurrentLevel;
	public GameObject PanelTask;

	void Awake()
	{
		myScript = this;
	}

	void Start()
	{
		// The level played is the highest unlocked city level.
		CurrentLevel = PlayerProgress.gameData.cityUnlockedLevels;
	}

	public void ShowTask()
	{
		PanelTask.SetActive(true);
	}

	public void TaskOut()
	{
		PanelTask.SetActive(false);
	}
}
