/*
 * Keeps the squared x–z distance to the Player-tagged object, remeasured every 0.43 s and just
 * after enabling. From it, Update picks walk, run or attack clips by object name every frame,
 * signals the player on each attack's first frame, and shows or hides the zombie spot through
 * messages.
 */
using UnityEngine;

public class ZombieAnimation : MonoBehaviour {
	public GameObject player;
	public float Distance;
	public float X,Z;
		
	void Start () {
				InvokeRepeating ("FindDistaceFromPlayer", 0f, 0.43f);
		}

	void OnEnable () {
				Invoke ("FindDistaceFromPlayer", 0.01f);
		}
		
	void Awake () {

		if (!player) {
						player = GameObject.FindGameObjectWithTag ("Player");
				}
		
		}
	private void FindDistaceFromPlayer()
	{


		// Invoked calls still fire while the component is disabled, so this check stops a disabled
		// component from remeasuring or animating.
		if (this.enabled) {
						// Squared distance avoids a square root: offsets of 3 and 4 give 9 + 16 =
						// 25.
						X=this.transform.position.x-player.transform.position.x;
						Z=this.transform.position.z-player.transform.position.z;

						X=Mathf.Pow(X,2.0f);
			
						Z=Mathf.Pow(Z,2.0f);
			
						Distance=X+Z;

						AnimationSelection();
			
						PlayerHurt();
						ZombiSpotManagement();
				} 
	}


	void AnimationStateManagement () {
	
		if(Distance > 20){
			if(this.gameObject.name =="001Zombie"){
				GetComponent<Animation>().CrossFade("walk01");
			}

		}else if(Distance <20 && Distance > 10){
			GetComponent<Animation>().CrossFade("run");
		}else if(Distance < 10){
			GetComponent<Animation>().CrossFade("attack01");
		}
					
		}
		
		void Update () {
		
			AnimationSelection();
			PlayerHurt();
			ZombiSpotManagement();
		}


	void AnimationSelection () {
		if (this.enabled) {
						// Thresholds are squared: 20 is about 4.47 units and 10 about 3.16. A
						// value of exactly 20 or 10 matches no branch, so the current clip
						// continues.
						if (Distance > 20) {
								if (this.gameObject.name == "001Zombie") {
										GetComponent<Animation>().CrossFade ("walk01");
								}
								else if (this.gameObject.name == "002Zombie") {
										GetComponent<Animation>().CrossFade ("walk02");
								}
								else if (this.gameObject.name == "003Zombie") {
										// Walk clips 03 to 06 play at double speed.
										GetComponent<Animation>()["walk03"].speed=2.0f;
										GetComponent<Animation>().CrossFade ("walk03");
								}
								else if (this.gameObject.name == "004Zombie") {
										GetComponent<Animation>()["walk04"].speed=2.0f;
										GetComponent<Animation>().CrossFade ("walk04");
								}
								else if (this.gameObject.name == "005Zombie") {
										GetComponent<Animation>()["walk05"].speed=2.0f;
										GetComponent<Animation>().CrossFade ("walk05");
								}
								else if (this.gameObject.name == "006Zombie") {
										GetComponent<Animation>()["walk06"].speed=2.0f;
										GetComponent<Animation>().CrossFade ("walk06");
								}

								
						} else if (Distance < 20 && Distance > 10) {
								GetComponent<Animation>().CrossFade ("run");
						} else if (Distance < 10 && this.gameObject.activeSelf) {
								// Only the six listed names get a clip; any other name keeps
								// whatever clip is already playing.
								if (this.gameObject.name == "001Zombie" || this.gameObject.name == "004Zombie") {
										GetComponent<Animation>().CrossFade ("attack01");
								}
								else if (this.gameObject.name == "002Zombie" || this.gameObject.name == "005Zombie") {
										GetComponent<Animation>().CrossFade ("attack02");
								}
								else if (this.gameObject.name == "003Zombie" || this.gameObject.name == "006Zombie") {
										GetComponent<Animation>().CrossFade ("attack03");
								}

						}	
				}
	}

		void OnDisable () {
				// The large value puts the first frames after re-enabling in the far branch and
				// hides the spot until the 0.01 s remeasure runs.
				Distance=9999.0f;
		}
	
	private void PlayerHurt()
	{
		// Checking time == 0 catches the frame a clip starts, so damage of 1 and a sound request
		// go out when an attack begins; missing receivers are ignored.
		if (GetComponent<Animation>()["attack01"].enabled && GetComponent<Animation>()["attack01"].time==0.0f)  {
			player.SendMessage("PlayerDamegeRecieved",1,SendMessageOptions.DontRequireReceiver);
			player.SendMessage("PlayZombiesSound",SendMessageOptions.DontRequireReceiver);
		} 
		if (GetComponent<Animation>()["attack02"].enabled && GetComponent<Animation>()["attack02"].time==0.0f)  {
			player.SendMessage("PlayerDamegeRecieved",1,SendMessageOptions.DontRequireReceiver);
			player.SendMessage("PlayZombiesSound",SendMessageOptions.DontRequireReceiver);
		} 

		if (GetComponent<Animation>()["attack03"].enabled && GetComponent<Animation>()["attack03"].time==0.0f)  {
			player.SendMessage("PlayZombiesSound",SendMessageOptions.DontRequireReceiver);

			player.SendMessage("PlayerDamegeRecieved",1,SendMessageOptions.DontRequireReceiver);
		} 

	}
	private void ZombiSpotManagement ()
	{
		// 3475 is squared, about 59 units. Without options, SendMessage needs a receiver on this
		// object, such as ZombyDamegeR's HideZombiesSpot and ShowZombiesSpot.
		if (Distance > 3475.0f){
			gameObject.SendMessage("HideZombiesSpot");
		} else {
			gameObject.SendMessage("ShowZombiesSpot");
		}
		

	}

}
