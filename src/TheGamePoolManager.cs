/*
 * Keeps one static list of inactive instances per prefab, so any script can take or return objects
 * by list index. Update fills each list with one instance per frame, and every instance carries an
 * ObjectProperties holding its index so it can return itself.
 */
using UnityEngine;
using System.Collections.Generic;


public class TheGamePoolManager : MonoBehaviour 
{
	static List<GameObject> StaticPrefabs = new List<GameObject>();
	public List<GameObject> TheObjectPrefabs = new List<GameObject>();
	
	public int NumberOfInstanceAtStart = 5;
	
	static List<GameObject>[] Pool;
	
	
	int Count;
	
	// Use this for initialization
	void Start () 
	{
		// With no prefabs assigned, a scene object named BloodSplash.01 becomes prefab 0.
		if(TheObjectPrefabs.Count == 0)
		{
			TheObjectPrefabs.Add(GameObject.Find("BloodSplash.01"));
		}
		
		StartBloodGamePool();
	}
	
	void StartBloodGamePool() 
	{
		StaticPrefabs.Clear();
		StaticPrefabs = TheObjectPrefabs;
		Pool = new List<GameObject>[StaticPrefabs.Count];
		
		
		for (int i = 0; i < Pool.Length; i++) 
		{
			Pool[i] = new List<GameObject>();
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		  
		// With 2 prefabs and the default of 5, this runs for 5 frames and leaves 5 instances in
		// each list, then disables the component.
		if(Count < NumberOfInstanceAtStart)
		{
			for (int i = 0; i < Pool.Length; i++) 
			{
				GameObject PoolInstance =  (GameObject)Instantiate(StaticPrefabs[i]); 
				PoolInstance.name = StaticPrefabs[i].name;
				
				ObjectProperties Property = PoolInstance.AddComponent<ObjectProperties>();
				Property.ListIndex = i;
				
				PoolInstance.SetActive(false);
				Pool[i].Add( PoolInstance); 
			}
			Count ++;
		}
		
		else
		{	
			enabled = false;
		}
			
			
	}

	public static GameObject GetObjectFromPool(int ListIndex , bool active)
	{
		// An empty list makes a new instance instead, and that instance joins the pool only once
		// it is returned.
		if(Pool[ListIndex].Count > 0)
		{
			GameObject g = Pool[ListIndex][0];
			g.transform.position = Firing.NewHitPoint;
			g.SetActive(active);
			Pool[ListIndex].RemoveAt(0);
			
			return g;
		}
		else
		{
			GameObject PoolInstance =  (GameObject)Instantiate(StaticPrefabs[ListIndex]); 
			PoolInstance.name = StaticPrefabs[ListIndex].name;
				
			ObjectProperties Property = PoolInstance.AddComponent<ObjectProperties>();
			Property.ListIndex = ListIndex;
					
			PoolInstance.SetActive(active);
		
			return PoolInstance;
		}
	}
	
	public static void PutObjectInPool(int ListIndex , GameObject g)
	{
		g.SetActive(false);
		Pool[ListIndex].Add(g);
	}
	

	/// <summary>
	/// This overload reads the index from the object's ObjectProperties, so the object must have
	/// one.
	/// </summary>
	public static void PutObjectInPool(GameObject g)
	{
		g.SetActive(false);
		
		 Pool[g.GetComponent<ObjectProperties>().ListIndex].Add(g);
	}
	
}
