/*
 * Opens the more-games offer from AdsManager when a left click lands inside this object's
 * GUITexture, or when Moregames_Pressed is called directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Btn_MGScript : MonoBehaviour
{
	
	
	// Use this for initialization
	void Start ()
	{
		

	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ButtonEventDown(Input.mousePosition);
		}
	
	}

  void ButtonEventDown(Vector3 Pos)
	{
		if(gameObject.GetComponent<GUITexture>())
		{
			if( gameObject.GetComponent<GUITexture>().GetScreenRect().Contains(Pos)  ) 
			{
				// A fully transparent texture counts as hidden, so clicks on it are ignored.
				if(GetComponent<GUITexture>().color.a != 0)
				{
					AdsManager.Instance.ShowMoreGames();
				}
			}
		}	
    }

    public void Moregames_Pressed()
    {
		AdsManager.Instance.ShowMoreGames();
	}
}
