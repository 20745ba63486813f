using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Sits on the player's dino and counts the creatures its attacks kill into the level's score.
public class DinoCollider : MonoBehaviour
{
	// The points each kill adds to the score.
	public const int PointsPerKill = 100;
	public static DinoCollider myScript;
	public int ScoreInGame;
	public Text Text_ScoreInGame;
	List<GameObject> kills = new List<GameObject>();

	void Awake()
	{
		myScript = this;
	}

	// The dino's Common, before this script, has just hit the prey in the same collision, as it
	// learns of its prey: a creature dead while the dino attacks is its kill, counted once.
	void OnCollisionStay(Collision col)
	{
		GameObject prey = col.transform.root.gameObject;
		if (prey.tag != "AI" || GetComponent<Common>().anim.GetInteger("Attack") != 1 || !prey.GetComponent<Common>().die || kills.Contains(prey))
		{
			return;
		}
		kills.Add(prey);
		ScoreInGame += PointsPerKill;
		Text_ScoreInGame.text = ScoreInGame.ToString();
		PlayArea.myScript.Text_Total_Lc.text = ScoreInGame.ToString();
		Killed(prey.name);
	}

	protected virtual void Killed(string name)
	{
	}
}
