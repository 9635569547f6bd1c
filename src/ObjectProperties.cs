/*
 * Tags a pooled object with its pool list and returns it there after a delay.
 */
using UnityEngine;

public class ObjectProperties : MonoBehaviour 
{ 
	public int ListIndex;
	
	void OnDisable()
	{
		// Drops a pending DestroySelf so that it cannot fire after the object is reused.
		CancelInvoke();
	}
	
	public void InvokeDestruction(float delay)
	{
		Invoke("DestroySelf", delay);
	}
	
	
	public void DestroySelf()
	{
		TheGamePoolManager.PutObjectInPool(ListIndex, gameObject);
	}
	
}
