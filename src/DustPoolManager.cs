using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The pools are static, so callers reach them without a reference, but only one manager should
/// run: each Start replaces every list.
/// </summary>
public class DustPoolManager : MonoBehaviour 
{
	// create a List<GameObject> array to store our object pool(s)
	static List<GameObject>[] DustPool;
	// this is our object prefabs - need at least one to instantiate
	public List<GameObject> TheObjectPrefabs = new List<GameObject>();
	// how many objects to instantiate at start
	public int NumberOfInstanceAtStart = 5;
	// count for loop
	int Count;
	// our static component - need to keep track of the prefabs we are going to be using
	static List<GameObject> DustStaticPrefabs = new List<GameObject>();
	
	/// <summary>
	/// The lists must exist before any caller asks for dust, because a request made before Start
	/// has no DustPool to index.
	/// </summary>
	void Start () 
	{
		// call our function that will take care of the rest
		StartDustGamePool();
	}
	
	// start the object pool
	void StartDustGamePool()
	{
		// make sure we clear the array - do not want any junk sitting around in thePrefabsPool
		DustStaticPrefabs.Clear();
		// set it equal to our object prefabs - set in editor
		DustStaticPrefabs = TheObjectPrefabs;
		// reset the poolArray and make it the size of thePrefabsPool array
		DustPool = new List<GameObject>[DustStaticPrefabs.Count];
		// loop through our pool
		for(int i = 0; i < DustPool.Length; i++)
		{
			// give our pool(s) some memory
			DustPool[i] = new List<GameObject>();
		}
		// reset 
		Count = 0;
	}
	
	/// <summary>
	/// Fills the pools gradually. Each frame adds one inactive copy of every prefab until
	/// NumberOfInstanceAtStart rounds are done, then the component disables itself. For example, 2
	/// prefabs and 5 rounds give 10 objects over 5 frames. A request in those first frames may find
	/// an empty list and instantiate instead.
	/// </summary>
	void Update () 
	{
		// count loop
		if(Count < NumberOfInstanceAtStart)
		{
			// loop through thePrefabsPool array
			for (int i = 0; i < DustPool.Length; i++) 
			{
				// make a game object variable equal to the passed in prefab
				GameObject GORef = Instantiate(DustStaticPrefabs[i]) as GameObject;
				// make the name the same as the one in thePrefabsPool array index
				GORef.name = DustStaticPrefabs[i].name;
				// pass in the specific List<GameObject> index so that our object knows what pool it is in
				GORef.AddComponent<DustProperties>().ListIndex = i;
				// make sure that the game object is not active, we do not want it visible or active - it is going to be in our pool(s)
				GORef.SetActive(false);
				// add to the pool list/ array
				DustPool[i].Add(GORef);
			}
			// add to count
			Count++;
			// end of count loop
		}
		else
		{
			// disable our component so that we can save on resources
			this.enabled = false;
			// end of disable
		}
	}
	
	// this function will return a GameObject to the instantiate caller
	public static GameObject GetObjectFromDustPool(int ListIndex, bool active)
	{
		// check whether we have enough items in our list to return an object back - fail safe
		if(DustPool[ListIndex].Count > 0)
		{
			// make a game object gef variable equal to the one on top of the desired stack
			GameObject GORef = DustPool[ListIndex][0];
			// The object is moved to the latest hit point before it is activated, so the effect
			// starts where the shot landed. Objects are taken from the front and returns go to the
			// back, so the oldest returned object is reused first.
			GORef.transform.position = Firing.NewHitPoint;
			// set the GO to active as determined by the passed in bool
			GORef.SetActive(active);
			// remove the item at the desired lists index
			DustPool[ListIndex].RemoveAt(0);
			// return the game object back to the call
			return GORef;
			// end of check whether we have enough items in our list
		}
		else
		{	
			// make a game object gef variable equal to the one the instantiate caller passed in
			GameObject GORef = Instantiate(DustStaticPrefabs[ListIndex]) as GameObject;
			// make the name the same as the one in thePrefabsPool array index
			GORef.name = DustStaticPrefabs[ListIndex].name;
			// add the component that holds the pool index
			GORef.AddComponent<DustProperties>().ListIndex = ListIndex;
			// set the GO to active as determined by the passed in bool
			GORef.SetActive(active);
			// return the game object back to the call
			return GORef;
		}
	}
	
	// add a game object to the pool
	public static void PutObjectInDustPool(int ListIndex, GameObject g)
	{
		// set the game object to disable
		g.SetActive(false);
		// put the game object back into the pool
		DustPool[ListIndex].Add(g);
	}
	
	// add a game object to the pool via an overload
	public static void PutObjectInDustPool(GameObject g)
	{
		// set the game object to disable
		g.SetActive(false);
		// put the game object back into the pool
		DustPool[g.GetComponent<DustProperties>().ListIndex].Add(g);
	}
}
