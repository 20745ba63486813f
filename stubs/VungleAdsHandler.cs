// Stand-in for the Vungle ad network (rewarded videos): prints the ads it would show.
using UnityEngine;

public class VungleAdsHandler : MonoBehaviour
{
	private static VungleAdsHandler _instance;

	// False: the network has no ad to fill.
	public bool hasAd = true;

	public static VungleAdsHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<VungleAdsHandler>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public bool ShowRewardAd()
	{
		if (!hasAd)
		{
			Debug.Log("[Ad] Vungle: no rewarded video available");
			return false;
		}
		Debug.Log("[Ad] Vungle rewarded video played to its end");
		AdsManager.Instance.VideoRewardSuccess();
		return true;
	}
}
