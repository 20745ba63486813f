// Stand-in for the WhatsApp share library: prints what would be shared.
using UnityEngine;

public class BigCodeLibHandler : MonoBehaviour
{
	private static BigCodeLibHandler _instance;

	public static BigCodeLibHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<BigCodeLibHandler>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public void WhatsAppShare(string url)
	{
		Debug.Log("[Share] WhatsApp: " + url);
	}
}
