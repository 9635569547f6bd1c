using UnityEngine;

/// <summary>
/// Turns the door to a fixed 30 degree yaw once the player comes within 10 units.
/// </summary>
public class OpenDoor : MonoBehaviour {
	public Transform Player;
	public float Distance;
	public float X;
	public float Z;
	// Use this for initialization
	void Start () {
		FindPlayer ();
		// Measured once here, so the first Update does not read a Distance no check has set.
		FindDistanceFromPlayer ();
		InvokeRepeating ("FindDistanceFromPlayer", 0f, 0.5f);
	}

	void FindDistanceFromPlayer () {
		
		X= (gameObject.transform.position.x - Player.position.x);
		Z= (gameObject.transform.position.z - Player.position.z);
		
		X = Mathf.Pow (X, 2);
		Z = Mathf.Pow (Z, 2);
		Distance = X + Z;
	}
	
	
	void FindPlayer(){
		if(!Player){
			Player = GameObject.FindGameObjectWithTag("Player").transform;
		}
	}
	void DoorRotate(){
		// Distance is squared, so 100 means 10 units.
		if (Distance<100) {
				transform.rotation = Quaternion.AngleAxis (30, 	Vector3.up);
						}
	}
	
	// Update is called once per frame
	void Update () {
		DoorRotate ();
	}
}
