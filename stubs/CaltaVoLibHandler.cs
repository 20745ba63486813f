// Stand-in for the studio's Android library (toasts, dialogs, Facebook share, installed apps):
// prints what the phone would show; the host answers dialogs with Answer.
using System.Collections.Generic;
using UnityEngine;

public class CaltaVoLibHandler : MonoBehaviour
{
	private static CaltaVoLibHandler _instance;

	// Packages installed on the phone; the host adds to it.
	public List<string> installedPackages = new List<string>();

	bool dialogOpen;
	bool dialogWithEditText;

	public static CaltaVoLibHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<CaltaVoLibHandler>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public void ShowToast(string msg)
	{
		Debug.Log("[Toast] " + msg);
	}

	public void FBShare(string text)
	{
		Debug.Log("[Share] Facebook: " + text);
	}

	public void ShowAlert(string title, string msg, string yes, string no, bool withEditText)
	{
		Debug.Log("[Dialog] " + title + ": " + msg + (withEditText ? " [text field]" : "") + " [" + yes + "] [" + no + "]");
		dialogOpen = true;
		dialogWithEditText = withEditText;
	}

	// The player's answer to the open dialog: "yes" or "no", or the text typed in a dialog with a
	// text field. Sent to the object holding AdsManager, as the Android side does.
	public void Answer(string text)
	{
		if (!dialogOpen)
		{
			Debug.Log("[Dialog] No dialog is open to answer");
			return;
		}
		Debug.Log("[Dialog] Answered: " + text);
		// Closed before the callback, which may open the next dialog.
		dialogOpen = false;
		if (dialogWithEditText)
			AdsManager.Instance.gameObject.SendMessage("PromoCallback", text);
		else
			AdsManager.Instance.gameObject.SendMessage("AlertCallback", text);
	}

	public bool IsGameInstalled(string package)
	{
		return installedPackages.Contains(package);
	}
}
