// Stand-in for the Unity Ads network (rewarded and skippable videos): prints the ads it would show.
using UnityEngine;

public class UnityVideoHandler : MonoBehaviour
{
	private static UnityVideoHandler _instance;

	// False: the network has no ad to fill.
	public bool hasAd = true;

	public static UnityVideoHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<UnityVideoHandler>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public bool ShowRewardedAd()
	{
		if (!hasAd)
		{
			Debug.Log("[Ad] Unity Ads: no rewarded video available");
			return false;
		}
		Debug.Log("[Ad] Unity Ads rewarded video played to its end");
		AdsManager.Instance.VideoRewardSuccess();
		return true;
	}

	public bool ShowSkippableAd()
	{
		if (!hasAd)
		{
			Debug.Log("[Ad] Unity Ads: no skippable video available");
			return false;
		}
		Debug.Log("[Ad] Unity Ads skippable video shown");
		return true;
	}
}

