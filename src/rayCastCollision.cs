/*
 * On H, or on any call to Fire, casts a 100-unit ray along this object's forward axis and shows
 * hitDust at the hit point for 0.5 s; Start hides it after 0.05 s.
 */
using UnityEngine;

public class rayCastCollision : MonoBehaviour {
	public Vector3 hitPoint;
	RaycastHit hit;
	public GameObject hitDust;

	// Use this for initialization
	void Start () {
		Invoke("DisableHitDust", 0.05f);
	}
	
	// Update is called once per frame
	void Update () {
	if(PRIDALIN.InputX.GetKeyDown(KeyCode.H)){
		Fire();

		}
	}
	void Fire()
	{
		print ("Called by Send msg"); 
		Vector3 dir = transform.TransformDirection(Vector3.forward) *100;
		
		if(Physics.Raycast(transform.position,dir,out hit,100))
		{
		
			Debug.DrawRay(transform.position, dir, Color.green);
			hitPoint=hit.point;
			hitDust.SetActive(true);
			hitDust.transform.position=hitPoint;
			// Cancelling first restarts the timer, so repeated hits keep the dust visible until
			// 0.5 s after the last one.
			CancelInvoke("DisableHitDust");
			Invoke("DisableHitDust", 0.5f);
			
		}
	}

	void DisableHitDust()
	{
			
		
		if (hitDust. activeSelf) {
						hitDust.SetActive (false);
				}
	}

}
