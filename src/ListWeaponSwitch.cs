/*
 * Records weapon unlocks in PlayerPrefs. Each press of the 1 key raises the static counter and
 * stores 1 under that counter's text, so the keys "1", "2" and so on are written in order. The
 * counter lasts across scenes for the run but starts again at 0 on the next launch.
 */
using UnityEngine;
using System.Collections.Generic;
using PRIDALIN;

public class ListWeaponSwitch : MonoBehaviour {

 	public List<GameObject> WeaponList = new List<GameObject> ();
 	public List<GameObject> AwailWeapon = new List<GameObject> ();

 	public int AwailGun;

 	public string WName ="Weapon";
 	public int counter2=0;

	public static int counter=0;
	private void Start()
	{
 		print ("fds" + counter);


		GetSavedString();
	}

	void Update () {
		StringManipulate ();
	}

	void AddNewWeapon(){

 		if (InputX.GetKeyDown (KeyCode.N)) {
			AwailWeapon.Add (WeaponList [5]);
			print ("No of Gun " +	AwailWeapon.Count);
			AwailGun = AwailWeapon.Count;
		}
		if (InputX.GetKeyDown (KeyCode.M)) {
			AwailWeapon.Add(WeaponList[4]);
			print ("No of Gun " +	AwailWeapon.Count);
			AwailGun = AwailWeapon.Count;
		}
		print ("No of Gun " +	AwailWeapon.Count);
				}

	void StringManipulate(){

 		if (InputX.GetKeyDown (KeyCode.Alpha1)) {
 			counter++;
			print ("WeaponNo" + counter);
			WName = counter.ToString ();
			print ("==>" + WName);
		
			PlayerPrefs.SetInt(WName,1);
			PlayerPrefs.Save();
 				}

	}


	void GetSavedString(){
		// With counter2 at its default of 0 this loop never runs; it needs a value of 2 or more,
		// and every pass reads the same WName key.
		for (int i = 0; i < counter2-1; i++) {
			PlayerPrefs.GetInt (WName);
				print("Avai Weapon " + PlayerPrefs.GetInt(WName));
		}



		}
	}
