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
}
