/*
 * Spins a health pickup and hides its marker when the player is far away. The player is found by
 * tag on enable, Distance is refreshed every 1.5 s and the marker is checked every 1.6 s. Touching
 * the pickup turns it off and sends the player 10 health. After one or two seconds it asks
 * RespawnPosGO to run ObjectiveManagement.
 */
using UnityEngine;

public class ObjectiveEffect : MonoBehaviour {
	public float rotationSpeed;
	public GameObject RespawnPosGO;
	public GameObject player;
	public float Distance;
	public float X;
	public float Z;
	public GameObject ObjectiveSpot;
	// Use this for initialization
	void OnEnable () {
		player = GameObject.FindGameObjectWithTag("Player");

	}
	void Start () {
		if (this.gameObject.activeSelf) {
		InvokeRepeating ("FindDistaceFromPlayer", 0.2f, 1.5f);
		InvokeRepeating ("ObjectiveActDeact",0.3f,1.6f);

		}	
	}
		

	void FindDistaceFromPlayer () {

				X= (gameObject.transform.position.x - player.transform.position.x);
				Z= (gameObject.transform.position.z - player.transform.position.z);

				X = Mathf.Pow (X, 2);
				Z = Mathf.Pow (Z, 2);
					Distance = X + Z;
			}
		
	// Update is called once per frame
	void  Update () {
		if (this.gameObject.activeSelf) {
								transform.Rotate (Vector3.up * Time.deltaTime * rotationSpeed);
						} 			
		
				
				}


	void  OnTriggerEnter () {
			gameObject.SetActive(false);
			Invoke("RespawnRandom",Random.Range(1,3));
			player.SendMessage("HealthRecieved",10);
			

				}
	
	void RespawnRandom () {
			RespawnPosGO.SendMessage("ObjectiveManagement");
					}

	void ObjectiveActDeact () {
		// Distance holds the squared value, so 3000 is about 54.8 units: being 40 apart on both x
		// and z gives 3200, which hides the spot.
		if (Distance > 3000.0f) {
				if (ObjectiveSpot.activeSelf) {
						ObjectiveSpot.SetActive (false);
				} 
		} 
		else {
			if(!ObjectiveSpot.activeSelf){
				ObjectiveSpot.SetActive (true);
			}

		}
	}

}
