using UnityEngine;
using UnityEngine.UI;

// The city dino's score.
public class DinoCollider : MonoBehaviour
{
	public static DinoCollider myScript;
	public int ScoreInGame;
	public Text Text_ScoreInGame;

	void Awake()
	{
		myScript = this;
	}
}
