/*
 * Puts the city player back at startpos and makes it idle and alive, reached through the static
 * myScript set in Awake.
 */
using UnityEngine;

// The city's dino.
public class DinoController : MonoBehaviour
{
	public static DinoController myScript;
	public GameObject startpos;

	void Awake()
	{
		myScript = this;
	}

	public void MakeIdle()
	{
		transform.position = startpos.transform.position;
		GetComponent<Common>().MAkeIdle();
		GetComponent<Common>().die = false;
	}
}
