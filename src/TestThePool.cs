/*
 * Takes an active object from pool 0, places it at Firing.NewHitPoint and sends it back to the
 * pool 1.3 seconds later.
 */
using UnityEngine;
using PRIDALIN;

public class TestThePool : MonoBehaviour 
{
 	
	// Use this for initialization
	void Start () 
	{
	
	}
	 
	 
	 void ActMe()
	{
		GameObject BloodObject = TheGamePoolManager.GetObjectFromPool(0, true);
		BloodObject.transform.position = Firing.NewHitPoint;
		BloodObject.SendMessage("InvokeDestruction" , 1.3f);
	}
	
	public Vector3 NewPoint2;
}
