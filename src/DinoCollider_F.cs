using UnityEngine;

// The forest dino's score, and its kills per kind, read by ForestTaskScript.ShowTask.
public class DinoCollider_F : DinoCollider
{
	public static new DinoCollider_F myScript;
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

	void Awake()
	{
		myScript = this;
	}

	// The kind is the one the creature's name starts with.
	protected override void Killed(string name)
	{
		if (name.StartsWith("Stag"))
			Count_Stag++;
		if (name.StartsWith("Zebra"))
			Count_Zebra++;
		if (name.StartsWith("Tree"))
			Count_Tree++;
		if (name.StartsWith("Sheep"))
			Count_Sheep++;
		if (name.StartsWith("Prasaaurolophs"))
			Count_Prasaaurolophs++;
		if (name.StartsWith("Ankylosaurus"))
			Count_Ankylosaurus++;
		if (name.StartsWith("Stegosaurus"))
			Count_Stegosaurus++;
		if (name.StartsWith("Apatosaurus"))
			Count_Apatosaurus++;
		if (name.StartsWith("Bear"))
			Count_Bear++;
		if (name.StartsWith("Cow"))
			Count_Cow++;
	}
}
