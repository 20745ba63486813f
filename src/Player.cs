using UnityEngine;

// Sits on the player's dino ("Dinos"). The level's attack, eat and drink buttons act through it:
// Common turns the dino Animator's "Attack" or "Eat" of 1 into a hit, a meal or a drink.
public class Player : MonoBehaviour
{
	public static Player ins;
	public GameObject eatbutton;
	public GameObject drinkbutton;

	void Awake()
	{
		ins = this;
	}

	public void Attack()
	{
		DinoAnimator().SetInteger("Attack", 1);
		Invoke("AttackDone", 1f);
	}

	// The eat and the drink buttons.
	public void Eat()
	{
		DinoAnimator().SetInteger("Eat", 1);
		Invoke("EatDone", 1f);
	}

	void AttackDone()
	{
		DinoAnimator().SetInteger("Attack", 0);
	}

	void EatDone()
	{
		DinoAnimator().SetInteger("Eat", 0);
	}

	Animator DinoAnimator()
	{
		return GameObject.FindGameObjectWithTag("Dino").GetComponent<Animator>();
	}
}
