/*
 * Fills the UI image named healthbar from the health of the Common on the same object, as a
 * fraction from 0 to 1, so health 50 fills half.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CommonPlayer:MonoBehaviour {

	public float turn;
	public float pitch;
	public float balance;
	public float temp;
	public float tempspeed;
	public float speed;
	Animator anim;
	public GameObject[] neck;
	public GameObject jaw;
	GameObject healthbar;
	public float healthtimer;
	float dummytimer;
	float health;
	void Awake() {
		healthtimer=1f;
		healthbar=GameObject.Find("healthbar");
		UpdateHealthbar();
	}
	public void UpdateHealthbar() {
		healthbar.GetComponent<Image>().fillAmount=GetComponent<Common>().health/100f;
	}
}
