// Stand-in for the Android native plug-in's Google +1 button: prints what the phone would show.
using UnityEngine;

public enum AN_PlusBtnSize
{
	SIZE_STANDARD
}

public enum AN_PlusBtnAnnotation
{
	ANNOTATION_BUBBLE
}

public class AN_PlusButton
{
	public bool isShown;
	public int x;
	public int y;
	public TextAnchor gravity;

	// The button shows as it is created.
	public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
	{
		isShown = true;
		Debug.Log("[+1] +1 button shown for " + url + " (" + size + ", " + annotation + ")");
	}

	public void SetGravity(TextAnchor gravity)
	{
		this.gravity = gravity;
		Debug.Log("[+1] +1 button gravity " + gravity);
	}

	public void SetPosition(int x, int y)
	{
		this.x = x;
		this.y = y;
		Debug.Log("[+1] +1 button at " + x + ", " + y);
	}

	public void Show()
	{
		isShown = true;
		Debug.Log("[+1] +1 button shown");
	}

	public void Hide()
	{
		isShown = false;
		Debug.Log("[+1] +1 button hidden");
	}

	public void Refresh()
	{
		Debug.Log("[+1] +1 button refreshed");
	}
}
