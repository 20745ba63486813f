using UnityEngine;

// Moves a computer-controlled creature as its type says.
public class AIBehaviour : MonoBehaviour
{
	public enum AttackType
	{
		Idle,
		Patrol,
		Chase,
		RunAway
	}

	public AttackType type;
	public Collider[] colliders;

	const float walkSpeed = 2f;
	const float runSpeed = 4f;
	const float reach = 3f;
	const float patrolTurnTime = 5f;

	float patrolTime;

	void Update()
	{
		switch (type)
		{
			case AttackType.Idle:
				break;
			case AttackType.Patrol:
				Patrol();
				break;
			case AttackType.Chase:
				Chase();
				break;
			case AttackType.RunAway:
				RunAway();
				break;
		}
	}

	// Walks ahead and turns back every few seconds.
	void Patrol()
	{
		transform.Translate(transform.forward * walkSpeed * Time.deltaTime, Space.World);
		patrolTime += Time.deltaTime;
		if (patrolTime >= patrolTurnTime)
		{
			patrolTime = 0;
			transform.Rotate(new Vector3(0, 180, 0));
		}
	}

	// Runs to the player and attacks within reach; its Common turns the attack into damage.
	void Chase()
	{
		Vector3 target = Player.ins.transform.position;
		target.y = transform.position.y;
		transform.LookAt(target);
		if (Vector3.Distance(transform.position, target) > reach)
		{
			transform.Translate(transform.forward * runSpeed * Time.deltaTime, Space.World);
			GetComponent<Animator>().SetInteger("Attack", 0);
		}
		else
		{
			GetComponent<Animator>().SetInteger("Attack", 1);
		}
	}

	void RunAway()
	{
		Vector3 away = transform.position - Player.ins.transform.position;
		away.y = 0;
		transform.LookAt(transform.position + away);
		transform.Translate(transform.forward * runSpeed * Time.deltaTime, Space.World);
	}
}
