using UnityEngine;

// Sits on the city's level strip: while Is_LevelSel2 is set, a held drag moves the strip sideways.
public class LevelScroll2 : MonoBehaviour
{
	public static LevelScroll2 myScript;
	public bool Is_LevelSel2;
	Vector3 lastMousePos;

	void Awake()
	{
		myScript = this;
	}

	void Update()
	{
		if (Is_LevelSel2 && Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0))
		{
			float dx = (Input.mousePosition.x - lastMousePos.x) / Screen.width;
			transform.localPosition = new Vector3(transform.localPosition.x + dx, transform.localPosition.y, transform.localPosition.z);
		}
		lastMousePos = Input.mousePosition;
	}
}
