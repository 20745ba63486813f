/*
 * Opens the studio's channel page. Instance returns the object set in Awake, or finds one in the
 * scene before that.
 */
using UnityEngine;

public class SocialButtonEvents : MonoBehaviour
{
	private static SocialButtonEvents _instance;

	public static SocialButtonEvents Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<SocialButtonEvents>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	// Opens the studio's channel page.
	public void Subscribe()
	{
		Application.OpenURL("https://www.youtube.com/@examplegamestudio");
	}
}
