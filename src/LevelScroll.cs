using UnityEngine;

// Sits on the forest's level strip: while Is_LevelSel is set, a held drag moves the strip sideways.
public class LevelScroll : MonoBehaviour
{
	public static LevelScroll myScript;
	public bool Is_LevelSel;
	Vector3 lastMousePos;

	void Awake()
	{
		myScript = this;
	}

	void Update()
	{
		if (Is_LevelSel && Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0))
		{
			float dx = (Input.mousePosition.x - lastMousePos.x) / Screen.width;
			transform.localPosition = new Vector3(transform.localPosition.x + dx, transform.localPosition.y, transform.localPosition.z);
		}
		lastMousePos = Input.mousePosition;
	}
}
