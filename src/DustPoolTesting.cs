/*
 * Takes an object from dust pool 0, places it at the hit point Firing last recorded, and asks it
 * to return itself to the pool after one second.
 */
using UnityEngine;

public class DustPoolTesting : MonoBehaviour 
{
    public Vector3 NewPoint2;
	// Use this for initialization
	void Start () 
	{
		
	}
    
    void ActDust() 
    {
        GameObject GORef = DustPoolManager.GetObjectFromDustPool(0, true);
        GORef.transform.position = Firing.NewHitPoint;
        GORef.SendMessage("InvokeDustDestruction", 1f, SendMessageOptions.DontRequireReceiver);
    }
}
