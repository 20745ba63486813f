/*
 * Shows a menu ad image built from a given texture; closing or clicking the ad hides this object
 * and has AdsManager run its LoadNextLevel coroutine with the configured delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuAdHandler : MonoBehaviour {
	#region Variables

	#region Singleton

	private static MenuAdHandler _instance;
	
	public static MenuAdHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				
				_instance = FindObjectOfType<MenuAdHandler>();
				
			}
			return _instance;
		}
	}

	#endregion

	[Header("Menu Ad Components")]
	public Image menuAdBg;
	#endregion
	 void Awake()
	{
		_instance = this;
		// Disable menu Ad initially
		Disable();

	}
	public void Enable (Texture2D tex)
	{	
		// The sprite covers the whole texture, with its pivot at the bottom-left corner.
		menuAdBg.sprite=Sprite.Create (tex,new Rect(0,0,tex.width,tex.height),Vector2.zero);
		gameObject.SetActive (true);
	}
	public void Disable()
	{
		gameObject.SetActive (false);
	}
	public void Close()
	{
		Disable ();
       	// The coroutine runs on AdsManager because this object was just deactivated, and Unity
       	// cannot start a coroutine on an inactive object.
       	AdsManager.Instance.StartCoroutine(AdsManager.Instance.LoadNextLevel(AdsManager.Instance.nextSceneLoadingDelay));
	}
	public void ClickOnAd()
	{
		Application.OpenURL(AdsManager.Instance.menuAdMarketUrl);
		Close();
	}
}
