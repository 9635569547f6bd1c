/*
 * Holds player health, which heal and damage messages change, and mirrors it on a bar.
 * ShowCurrentHealthBar runs every 0.2 s from Start and sets the bar's x scale to 1 - health/50. At
 * 10 health the x scale is 0.8, and at the cap of 50 it is 0.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	public GameObject PlayerHealthBar;
	public float health=10; 
	public float currentHealth;
	public float heathToDescrease;
	public float healthBar;
	public Vector3 XFactor;
	public GameObject PlayerBloodScreen;
	public GameObject HiddenMask;
	public AudioClip PlayerHealthSound;
	// Use this for initialization
	void Start () {
		currentHealth = health;
		InvokeRepeating ("ShowCurrentHealthBar", 0.0f, 0.2f);

	}
	
	// Update is called once per frame
	void Update () {

		}
//Scripts to communicate with player health
	void  HealthRecieved (int NewHealth) {
		GetComponent<AudioSource>().PlayOneShot(PlayerHealthSound);
				print ("Pre Health " + health);

				health = health + NewHealth;
				print ("new Health " + health);
				// Healing is capped at 50: health 45 plus 10 gives 55, which is stored as 50.
				if (health > 50.0f) {
						health = 50.0f;
				}
		}

void PlayerDamegeRecieved (int damage) {
		
				// A hit that takes health to zero or below ends the game.
				if (health - damage <= 0.0f) {
						gameObject.SetActive(false);
						PlayerHealthBar.SetActive(false);
			HiddenMask.SetActive(false);
						// The kill count is reset before scene 5 loads, and health itself is left
						// as it was.
						ZombyDamegeR.ZombiesKilled =0;
						Application.LoadLevel (5);
				} else {
						ShowBloodScreen ();
						Invoke ("HideBloodScreen", 0.5f);
						health = health - damage;
						heathToDescrease = health / 50.0f;
						heathToDescrease = 1.0f - heathToDescrease;
						XFactor.x = heathToDescrease;			
				}
	
}
	void ShowCurrentHealthBar () {
		currentHealth = health;
		healthBar = currentHealth / 50.0f;
		XFactor.x = 1.0f - healthBar;
		PlayerHealthBar.transform.localScale = XFactor;
			}
	void ShowBloodScreen () {
		PlayerBloodScreen.SetActive (true);
	}
	void  HideBloodScreen () {
		PlayerBloodScreen.SetActive (false);
	}
}
