using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Stack pool for prefab clones: Pop reuses or creates, Push returns, and Poll trims extras every
/// DestroyDelay seconds.
/// </summary>
public class PoolObject : MonoBehaviour
{
	public GameObject Prefab; 					// Contain the orginal prefab
	private Stack<GameObject> Pool; 			// Store cloned orignal unused object 
	
	public int PreAlloc = 10;					// Clone prefab before game by this amount
	public int MaxStore = 10;					// Stores unused objects for up to amount here
	public float DestroyDelay = 5;				// Remove clone prefabs if unused after time
	
	void Awake ()
	{
		if (Prefab == null) 
		{
			Debug.LogError("ERROR: PoolObject can not have a null reference for Prefab.");
		}
		
		Pool = new Stack<GameObject>();
		
		// Preallocated clones are named after the prefab so lookups by name do not see the
		// "(Clone)" suffix.
		for (int i = 0; i < PreAlloc; i++)
		{
			GameObject o = Instantiate(Prefab, Vector3.zero, Quaternion.identity) as GameObject;
			o.name = Prefab.name;
			Disable(o);
			Pool.Push(o);
		}
		
		InvokeRepeating("Poll", DestroyDelay, DestroyDelay);
	}
	
	// Call this is pop new objects out of pool. Will grab unused previous objects 
	// and if none are found a new one is created.
	public GameObject Pop ()
	{
		GameObject o;
		
		if (Pool.Count > 0)
		{
			o = Pool.Pop();
			Enable(o);
		}
		else
		{
			// A new clone is returned active, unlike pooled ones which are enabled here.
			o = Instantiate(Prefab, Vector3.zero, Quaternion.identity) as GameObject;
			o.name = Prefab.name;
		}
		
		return o;
	}
	
	// Call this to push objects to the pool for future use (objects then dont need to be destroyed and recreated all time
	public void Push (GameObject gameObject)
	{
		// A pushed object is not checked for duplicates; pushing the same object twice puts it in
		// the pool twice.
		Pool.Push(gameObject);
		Disable(gameObject);
	}
	
	// These functions can optionally be edited to include resetting animations etc - remember Invoke() and co-routines
	// can not be called on inactive in game objects
	
	private void Disable (GameObject gameObject)
	{
		// Every pooled object needs a Renderer on itself or a child, or this line fails.
		gameObject.GetComponentInChildren<Renderer>().enabled = false;
		gameObject.SetActiveRecursively(false); // Unity 3.5
	}
	
	private void Enable (GameObject gameObject)
	{
		gameObject.SetActiveRecursively(true);// Unity 3.5
		gameObject.GetComponentInChildren<Renderer>().enabled = true;
	}
	
	// Clean extra unused objects that are greater than MaxStore
	private void Poll ()
	{
		// Pops until MaxStore are left: with 14 stored and MaxStore 10 it removes 4.
		while (Pool.Count > MaxStore)
		{
			GameObject o = Pool.Pop();
			Destroy(o);
		}
	}
	
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.B))
		{
			Pop();
		}
	}
}
