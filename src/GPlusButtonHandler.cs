/*
 * Manages a single lazily created plus-one button that points at this app's store page. Show
 * creates it on first use, while Hide, scene loads and the unityhideGplus message hide it.
 * Returning from pause refreshes it only while it is meant to be visible.
 */
using UnityEngine;

public class GPlusButtonHandler : MonoBehaviour {

	private static GPlusButtonHandler _instance;
	private AN_PlusButton PlusButton;
	private string PlusUrl = "https://market.android.com/details?id=";
	/// <summary>
	/// Static, so the shown state is shared by every instance and survives scene changes; it starts
	/// true until Show is called.
	/// </summary>
	static bool isHidden=true;

	public static GPlusButtonHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<GPlusButtonHandler>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public void Create () {
		if(this.PlusButton!=null){
			return;
		}

		// Appends the app identifier to the store prefix; the early return above keeps this from
		// running twice on one instance.
		PlusUrl += Application.identifier;
		this.PlusButton = new AN_PlusButton(this.PlusUrl, AN_PlusBtnSize.SIZE_STANDARD, AN_PlusBtnAnnotation.ANNOTATION_BUBBLE);
		PlusButton.SetGravity(TextAnchor.MiddleRight);
		SetPosition (2, 5);
	}

	public void Hide(){
		isHidden = true;
		if(this.PlusButton!=null){
			this.PlusButton.Hide();
		}
	}
	
	public void Show(){
		isHidden = false;
		if(this.PlusButton!=null){
			this.PlusButton.Show();
		}
		else{
			// Create builds the button but does not call Show on it.
			Create();
		}
	}

	void OnApplicationPause(bool IsPaused){
		if(!IsPaused && PlusButton != null && !isHidden){
			PlusButton.Refresh();
		}
		
	}

	public void SetPosition(int x,int y){
		if(this.PlusButton!=null){
			this.PlusButton.SetPosition(x, y);
		}
	}

	void OnLevelWasLoaded(int level) {
		Hide();
	}
	
	void unityhideGplus(string status) {
		Hide();
	}
}
