/*
 * Shows PlayerProgress.gameData.coins in coinsText on Start, and again whenever UpdateCoins is
 * called through ins.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPage : MonoBehaviour
{
	public static SettingsPage ins;
	public static bool sound = true;
	public Text coinsText;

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
}
