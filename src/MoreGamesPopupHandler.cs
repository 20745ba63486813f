using UnityEngine;

public class MoreGamesPopupHandler : MonoBehaviour
{
	private static MoreGamesPopupHandler _instance;
	// Set while the player is away installing the offered game; AdsManager checks it on resume.
	public static bool isInstallingMoreGames;
	public GameObject MoreGameButton;

	public static MoreGamesPopupHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<MoreGamesPopupHandler>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	// The button shows while AdsManager has a game to offer.
	void Update()
	{
		MoreGameButton.SetActive(!string.IsNullOrEmpty(AdsManager.Instance.currentPackageMoreGame));
	}

	// MoreGameButton's OnClick: the player goes to the store to install the offered game.
	public void InstallMoreGame()
	{
		isInstallingMoreGames = true;
		Application.OpenURL("market://details?id=" + AdsManager.Instance.currentPackageMoreGame);
	}
}
