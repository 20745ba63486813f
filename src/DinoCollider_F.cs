using UnityEngine;
using UnityEngine.UI;

// The forest dino's kills per kind, read by ForestTaskScript.ShowTask, and its score.
public class DinoCollider_F : MonoBehaviour
{
	public static DinoCollider_F myScript;
	public int Count_Stag;
	public int Count_Zebra;
	public int Count_Tree;
	public int Count_Sheep;
	public int Count_Prasaaurolophs;
	public int Count_Ankylosaurus;
	public int Count_Stegosaurus;
	public int Count_Apatosaurus;
	public int Count_Bear;
	public int Count_Cow;
	public int ScoreInGame;
	public Text Text_ScoreInGame;

	void Awake()
	{
		myScript = this;
	}
}
