/*
 * Holds the level's started flag and total text, reached through myScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayArea : MonoBehaviour
{
	public static PlayArea myScript;
	public bool Is_GameStarted;
	public Text Text_Total_Lc;

	void Awake()
	{
		myScript = this;
	}
}
