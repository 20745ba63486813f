/*
 * Gives player and AI dinos shared combat, eating and water handling, branching on the object's
 * tag. A collision during an Attack animation deals one hit through the other object's
 * CheckHealth. That hit can kill an AI, leaving a trigger corpse, or fail the level for the
 * player. While Eat is 1, touching a dead AI consumes it: the GameHandler counts drop, and the
 * body is parented to the jaw and then destroyed. Contact with layer 4 spawns splashes and, when
 * drinking, reports the task to GameHandler.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Common:MonoBehaviour {
	public ParticleSystem bloodeffect;
	public ParticleSystem rippleseffect;
	public ParticleSystem splasheffect;
	public Animator anim;
	RigidbodyConstraints constraints1;
	RigidbodyConstraints originalconstraints;
	public GameObject handler;
	private float dist;
	public bool onground;
	/// <summary>
	/// eat allows one meal for each Eat animation and is cleared in the stay callbacks once Eat is
	/// no longer 1.
	/// </summary>
	bool attackLanded,eat;
	public float health=100f;
	public int strength=50;
	public int power=50;
	public bool die;
	GameObject aiaftereat;
	/// <summary>
	/// Where the last ripple was spawned; a new ripple and splash appear only after moving more
	/// than 2 units from it.
	/// </summary>
	Vector3 lastpos=Vector3.zero;
	Vector3 currentpos=Vector3.zero;
	/// <summary>
	/// An AI drives its own Animator; any other object uses the Animator on the object tagged Dino.
	/// </summary>
	void Start() {
		handler=GameObject.Find("GameHandler");
		if(gameObject.tag=="AI") {
			anim=GetComponent<Animator>();
		}else{
			anim=GameObject.FindGameObjectWithTag("Dino").GetComponent<Animator>();
		}
	}

	private void OnTriggerStay(Collider col) {
		currentpos=transform.position;
		if(col.gameObject.layer==4) {
			dist=Vector3.Distance(lastpos,currentpos);
			if(dist>2f) {
				ParticleSystem ripples=Instantiate(rippleseffect,new Vector3(transform.position.x,col.transform.position.y,transform.position.z),Quaternion.identity);
				ParticleSystem splashes=Instantiate(splasheffect,new Vector3(transform.position.x,col.transform.position.y,transform.position.z),Quaternion.identity);
				lastpos=ripples.transform.position;
				Destroy(ripples.gameObject,2f);
				Destroy(splashes.gameObject,1f);
			}
		}
		// Drinking: Eat at 1 while the Dino-tagged object touches layer 4 stops the water search
		// and, one second later, asks GameHandler to check the required tasks.
		if(col.gameObject.layer==4&&gameObject.tag=="Dino"&&anim.GetInteger("Eat")==1) {
			handler.GetComponent<GameHandler>().searchforwater=false;
			Invoke("WaterDrank",1f);
		}

		if(gameObject.tag=="Player"&&anim.GetInteger("Eat")!=1) {
			eat=false;
		}
		if(col.gameObject.transform.root.tag=="AI"&&col.transform.root.gameObject.GetComponent<Common>().die) {
			Player.ins.eatbutton.SetActive(true);
		}
		// Eating a corpse lowers the count of whichever GameHandler list holds the prey's root and
		// removes its Rigidbody. After 3 seconds the prey is parented to the jaw; at 6 seconds its
		// root is destroyed, and an iTween scale to zero is set to start after a 6 second delay.
		if(col.gameObject.transform.root.gameObject.tag=="AI"&&anim.GetInteger("Eat")==1&&!eat) {
			eat=true;
			if(handler.GetComponent<GameHandler>().dinolist.Contains(col.transform.root.gameObject)) {
				handler.GetComponent<GameHandler>().ReduceDinoCount();
			}
			if(handler.GetComponent<GameHandler>().animallist.Contains(col.transform.root.gameObject)) {
				handler.GetComponent<GameHandler>().ReduceAnimalCount();
			}
			Player.ins.eatbutton.SetActive(false);
			aiaftereat=col.transform.root.gameObject;
			Destroy(col.gameObject.GetComponent<Rigidbody>());
			col.transform.root.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			ParticleSystem blood=Instantiate(bloodeffect,GetComponent<CommonPlayer>().jaw.transform.position,Quaternion.identity);
			Destroy(blood.gameObject,2f);
			iTween.ScaleTo(col.gameObject,iTween.Hash("x",0,"y",0,"z",0,"delay",6,"islocal",true));
			Invoke("Eating",3f);
			Destroy(aiaftereat,6f);
		}
	}
	void WaterDrank() {
		handler.GetComponent<GameHandler>().CheckRequiredTasks();
	}
	private void OnTriggerEnter(Collider col) {
		if(col.gameObject.layer==4) {
			ParticleSystem splashes=Instantiate(splasheffect,transform.position,Quaternion.identity);
			if(gameObject.tag=="Dinos") {
				GetComponent<Player>().drinkbutton.SetActive(true);
			}
			Destroy(splashes.gameObject,2f);
		}

	}
	/// <summary>
	/// Resets the State parameter to 0 and restores full health, updating the bar only on objects
	/// that have CommonPlayer.
	/// </summary>
	public void MAkeIdle() {
		anim.SetInteger("State",0);
		health=100f;
		if(GetComponent<CommonPlayer>()!=null) {
			GetComponent<CommonPlayer>().UpdateHealthbar();
		}
	}
	private void OnTriggerExit(Collider col) {
		if(col.gameObject.layer==4) {
			ParticleSystem splashes=Instantiate(splasheffect,transform.position,Quaternion.identity);
			Destroy(splashes.gameObject,2f);
			if(gameObject.tag=="Dinos") {
				GetComponent<Player>().drinkbutton.SetActive(false);
			}
		}
		if(col.gameObject.transform.root.tag=="AI"&&col.transform.root.gameObject.GetComponent<Common>().die) {
			Player.ins.eatbutton.SetActive(false);
		}

	}
	private void OnCollisionExit(Collision col) {
		if(col.gameObject.tag=="Respawn") {
			onground=false;
		}
		if(col.gameObject.transform.root.tag=="AI"&&col.transform.root.gameObject.GetComponent<Common>().die) {
			Player.ins.eatbutton.SetActive(false);
		}
	}
	private void OnCollisionStay(Collision col) {
		if(gameObject.tag=="Dinos"&&anim.GetInteger("Eat")!=1) {
			eat=false;
		}
		if(anim.GetInteger("Attack")!=1) {
			attackLanded=false;
		}
		if((col.gameObject.transform.root.gameObject.tag=="AI"||col.gameObject.tag=="Dinos"||col.gameObject.transform.root.gameObject.tag=="Dinos")) {
			// The attackLanded flag allows one hit for each attack. It resets only once Attack is no
			// longer 1. The damage is applied to the Common on the collided object itself.
			if(anim.GetInteger("Attack")==1&&!attackLanded) {
				attackLanded=true;
				ParticleSystem blood=Instantiate(bloodeffect,col.contacts[0].point,Quaternion.identity);
				Destroy(blood.gameObject,2f);
				col.gameObject.GetComponent<Common>().CheckHealth(power);
			}
		}
		if(col.gameObject.transform.root.tag=="AI"&&col.transform.root.gameObject.GetComponent<Common>().die) {
			Player.ins.eatbutton.SetActive(true);
		}
		// Same eating sequence as in OnTriggerStay, but it matches the collided object's own AI
		// tag and hides that object's first child rather than the root's.
		if(col.gameObject.tag=="AI"&&anim.GetInteger("Eat")==1&&!eat) {
			eat=true;
			if(handler.GetComponent<GameHandler>().dinolist.Contains(col.transform.root.gameObject)) {
				handler.GetComponent<GameHandler>().ReduceDinoCount();
			}
			if(handler.GetComponent<GameHandler>().animallist.Contains(col.transform.root.gameObject)) {
				handler.GetComponent<GameHandler>().ReduceAnimalCount();
			}
			Player.ins.eatbutton.SetActive(false);
			aiaftereat=col.transform.root.gameObject;
			Destroy(col.gameObject.GetComponent<Rigidbody>());
			col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			ParticleSystem blood=Instantiate(bloodeffect,GetComponent<CommonPlayer>().jaw.transform.position,Quaternion.identity);
			Destroy(blood.gameObject,2f);
			iTween.ScaleTo(col.gameObject,iTween.Hash("x",0,"y",0,"z",0,"delay",6,"islocal",true));
			Invoke("Eating",3f);
			Destroy(aiaftereat,6f);
		}
	}
	void Eating() {
		aiaftereat.transform.parent=GetComponent<CommonPlayer>().jaw.transform;
	}
	void DiableEatButton() {
		Player.ins.eatbutton.SetActive(false);
	}
	/// <summary>
	/// Damage is 50*attackerPower/strength: strength 50 against power 50 takes 50 health, so two
	/// hits empty a full 100; strength 100 against power 50 takes 25.
	/// </summary>
	public void CheckHealth(int attackerPower) {
		float factor=(float)strength/attackerPower;
		float weight=100f/factor*0.5f;
		health=health-weight;
		if(gameObject.tag=="AI") {
			print(health);
		}
		if(gameObject.tag=="Dinos") {
			GetComponent<CommonPlayer>().UpdateHealthbar();
		}
		if(health<=0f) {
			health=0f;
			if(gameObject.tag=="AI") {
				die=true;
				anim.SetTrigger("Die");
				// Destroy takes effect at the end of the frame, so GetComponent<AIBehaviour>()
				// below still finds the component and its colliders.
				Destroy(gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>());
				Destroy(GetComponent<AIBehaviour>());
				GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
				// A kinematic body with trigger colliders lets the eater's trigger callbacks
				// detect the corpse.
				GetComponent<Rigidbody>().isKinematic=true;
				for(int i=0;i<GetComponent<AIBehaviour>().colliders.Length;i++) {
					GetComponent<AIBehaviour>().colliders[i].isTrigger=true;
				}
			}

			if(gameObject.tag=="Dinos") {
				// The player's death fails the level at once, and Check shows the fail page two
				// seconds later.
				GameTimerHandler.myScript.Is_LevelFail=true;//DIE
				die=true;
				anim.SetTrigger("Die");
				Invoke("Check",2f);

			}
		}
	}

	void Check() {
		handler.GetComponent<GameHandler>().ShowFailPage();
		Player.ins.eatbutton.SetActive(false);
	}

}
