/*
 * Turns this object's collider off while the player is far away and back on when near, checking
 * first at one second and then again every 0.2 to 0.5 seconds.
 */
using UnityEngine;

public class ColliderOff : MonoBehaviour 
{
	public Transform Player;
	
	public float Distance;
	
	public float MinDiatance;
	
	bool ColliderEnabled = true;
	
	// Use this for initialization
	void Start () 
	{
		Invoke("FindPlayer" , 0.01f);
		
		Invoke("FindDistanceFromPlayer" , 1.0f);
	}
	
	
	void FindDistanceFromPlayer()
	{
		if(Player)
		{
			Distance = (transform.position - Player.position).sqrMagnitude;
		}
		
		// Distance is a squared length, so MinDiatance must be squared too: a 10-unit radius needs
		// 100.
		if( Distance  > MinDiatance )
		{
			if(ColliderEnabled)
			{
				GetComponent<Collider>().enabled= false;
				ColliderEnabled = false;
			}
		}
		else
		{
			if(!ColliderEnabled)
			{
				GetComponent<Collider>().enabled = true;
				ColliderEnabled = true;
			}
		}
		
		Invoke ("FindDistanceFromPlayer" , Random.Range(0.2f, 0.5f));
	}
	
	void FindPlayer()
	{
		if(!Player)
		{
			Player = GameObject.FindGameObjectWithTag("Player").transform;
		}
	}
	
}
