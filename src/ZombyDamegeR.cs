/*
 * Accumulates hits on one zombie, playing a hit reaction and pausing ZombieAnimation for 1.4 s.
 * Once damage reaches ZombiesHealth, it plays a death clip and disables movement and collision;
 * after 3 s it counts the kill, flags a new spawn and deactivates the object. Re-enabling runs
 * ReSpawn 0.1 s later, restoring components and clearing damage. ZombiesKilled is shared by every
 * zombie.
 */
using UnityEngine;

public class ZombyDamegeR : MonoBehaviour {
	private int DamageFactor;
	public static int ZombiesKilled=0;

	public int Zkilled;
	public float X,Z,Distance;
	public Transform player;
	public float CurrentSpeed;
	public Vector3 LastPosition;
	public GameObject ZombieSpot,ZombiesTracker;

	public int  ZombiesHealth;
	
	void Awake () {

		if (!player) {
						player = GameObject.FindGameObjectWithTag ("Player").transform;
				}
		
	}
	


	private void ZombiHurts(int damage) {
		
			DisableOtherAnimation();
			GetComponent<Animation>().CrossFade("getHit02");
			Invoke("ResumeOtherAnimation",1.4f);
		
		DamageFactor=DamageFactor+damage;
		// With ZombiesHealth 10 and hits of 4, damage goes 4, 8, 12, so the third hit kills.
		if (DamageFactor  >= this.ZombiesHealth) {
				DisableOtherAnimation();
				player.SendMessage("PlayZombiDeathSound",SendMessageOptions.DontRequireReceiver);
					gameObject.SendMessage("HideZombiesSpot");
					GetComponent<Animation>().Stop();
					if(this.gameObject.name =="001Zombie" || this.gameObject.name =="004Zombie"){
						GetComponent<Animation>().CrossFade("die01");
					}else if(this.gameObject.name =="002Zombie" || this.gameObject.name =="005Zombie"){
						GetComponent<Animation>().CrossFade("die02");
					}else if(this.gameObject.name =="003Zombie" || this.gameObject.name =="006Zombie"){
						GetComponent<Animation>().CrossFade("die01");
					}
					// Disabling AI, collider and agent stops movement and further hits while the
					// death clip plays.
					GetComponent<ZombieAI>().enabled = false;
					GetComponent<CapsuleCollider>().enabled = false;
					GetComponent<NavMeshAgent>().enabled = false;
					Invoke("IncrementCounter" , 2.6f );
					Invoke("DisableCurrentZombie", 3.0f);
				
			}
		
		}
	private void  IncrementCounter () {
		
		}
	private void AnimationStop () {
		GetComponent<Animation>().Stop();
		}
	private void DisableOtherAnimation () {
		GetComponent<ZombieAnimation>().enabled = false;

		}
	private void HideZombiesSpot () {
		if (ZombieSpot.activeSelf) {
						ZombieSpot.SetActive (false);
				}
		}
	
	private void ShowZombiesSpot () {
		if (!ZombieSpot.activeSelf) {
						ZombieSpot.SetActive (true);
				}
		}
	private void ResumeOtherAnimation () {
				// The resume scheduled by the killing hit still fires, and this check keeps it
				// from restarting walk or attack clips over the death clip.
				if(DamageFactor<ZombiesHealth)
				GetComponent<ZombieAnimation>().enabled = true;
		}
	private void DisableCurrentZombie()
	{
		ZombiesKilled++;
		SpawnPoint.NewZombieSpawn=true;
		
			// Once the count reaches 62 it drops to 52, so it then cycles between 52 and 61: 61
			// plus one kill gives 62, stored as 52.
			if(ZombiesKilled >= 62)
			{
				ZombiesKilled=52;
				SpawnPoint.NewZombieSpawn=true;
			}
			this.gameObject.SetActive(false);
		
		// Each death raises this zombie's health by 5 for its next life, while ReSpawn resets
		// DamageFactor to 0.
		ZombiesHealth=ZombiesHealth+5;
	}
	private void ReSpawn(){

		GetComponent<ZombieAI>().enabled = true;
						GetComponent<CapsuleCollider>().enabled = true;
						GetComponent<NavMeshAgent>().enabled = true;
						GetComponent<ZombieAnimation>().enabled = true;
						GetComponent<ZombyDamegeR>().enabled = true;
		DamageFactor=0;

	}

	void OnEnable () {
		Invoke ("ReSpawn", 0.1f);
		}

	void Update(){
		Zkilled=ZombiesKilled;
	}
	
}
