// Stand-in for the AdMob ad network (interstitials and rewarded videos): prints the ads it would show.
using System;
using UnityEngine;

public class AdmobHandler : MonoBehaviour
{
	private static AdmobHandler _instance;

	// Whether a rewarded video loaded.
	public static event Action<bool> VideoAdLoadStatusEvent;

	// False: the network has no ad to fill.
	public bool hasAd = true;

	public static AdmobHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<AdmobHandler>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public bool ShowIntersitial()
	{
		if (!hasAd)
		{
			Debug.Log("[Ad] AdMob: no interstitial available");
			return false;
		}
		Debug.Log("[Ad] AdMob interstitial shown");
		return true;
	}

	public void RequestInterstitial()
	{
		Debug.Log("[Ad] AdMob interstitial requested");
	}

	public void RequestRewardBasedVideo()
	{
		if (!hasAd)
		{
			Debug.Log("[Ad] AdMob: no rewarded video available");
			if (VideoAdLoadStatusEvent != null)
				VideoAdLoadStatusEvent(false);
			return;
		}
		if (VideoAdLoadStatusEvent != null)
			VideoAdLoadStatusEvent(true);
		Debug.Log("[Ad] AdMob rewarded video played to its end");
		AdsManager.Instance.VideoRewardSuccess();
	}
}
