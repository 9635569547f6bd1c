/*
 * Tilts this object's local pitch away from its starting angle. The amount grows on each frame the
 * object stands exactly still and always eases back toward zero. Speed is measured as the distance
 * moved since the last frame divided by deltaTime.
 */
using UnityEngine;

public class PlayerBreathing : MonoBehaviour {
	public float CurrentSpeed;
	Vector3 LastPosition;
	public float force = 2.5f;
	public float upSpeed = 9.0f;
	public float dnSpeed = 20.0f;
	Vector3 ang0;
	
	Vector3 ang= Vector3.zero;
	float targetX;

	void Start () {
		ang0=transform.localEulerAngles;
	}
	
	void  Recoil () {
				targetX += force;
			
		}

	
	void  Update () {
		PlayerSpeed();
		if (CurrentSpeed==0) {
						Recoil ();		
		}
				ang.x=Mathf.Lerp(ang.x,targetX, upSpeed*Time.deltaTime);
				transform.localEulerAngles = ang0-ang;			
				// On each still frame, 2.5 is added and this step then keeps 1 - dnSpeed*dt of it.
				// At dt 0.016 that keeps 68%, so the target settles near 5.3 after decay.
				targetX=Mathf.Lerp(targetX,0.0f, dnSpeed*Time.deltaTime);

	}	

	void  PlayerSpeed () {
				float Distance = Vector3.Distance (transform.position, LastPosition);
				LastPosition = transform.position;
				if (Time.deltaTime < 10.0f) {
						CurrentSpeed = Distance / Time.deltaTime;
		}
	}
}
