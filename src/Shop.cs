/*
 * Shows the saved coin total in coinsText on Start and on each UpdateCoins call.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
	public static Shop ins;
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
