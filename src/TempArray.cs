/*
 * At start, logs each GOlist entry's name and appends every entry named "Cube1" to Weaponl.
 */
using UnityEngine;
using System.Collections.Generic;

public class TempArray : MonoBehaviour {

	public GameObject[] AgOL;

	public GameObject FindMe; 


	public List<GameObject> GOlist = new List<GameObject>(); 

	public List<GameObject> Weaponl = new List<GameObject>(); 


	// Use this for initialization
	void Start () {
		for(int i = 0; i<GOlist.Count ;i ++)
		{
			print("Gameobject  " + GOlist[i].name);
			// Exact, case-sensitive match; each matching entry is added, so duplicates in GOlist
			// appear in Weaponl too.
			if(GOlist[i].name == "Cube1")
			{
				GameObject tmp = GOlist[i];
				Weaponl.Add(tmp);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
