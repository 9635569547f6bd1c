/*
 * Flashes a laser line: ActivateLAser enables the LineRenderer from the found "LaserSource" object
 * to Dest and turns it off 0.05 s later. The source is looked up 0.2 s after Start and again after
 * weapon switches, and one of four tags on it picks the line's material.
 */
using UnityEngine;

public class Linerend : MonoBehaviour {
	
	public GameObject Sorce;
	public GameObject Dest;
	public LineRenderer LineR;
	public Material [] LaserMat;
	
	void  Start () {
		Invoke("FindLaserSource",0.2f);
	}

	void  Update () {
		if (WeaponChangeScript.WeaponSwitched==true) {
						// This runs on every frame the switch flag stays set, so each such frame
						// queues one more delayed lookup.
						Invoke ("FindLaserSource", 0.5f);
				}
	}
				
		void  ActivateLAser () {
			gameObject.GetComponent<LineRenderer>().enabled = true;
	 		if (Sorce) {
				LineR.SetPosition(0, Sorce.transform.position);
				LineR.SetPosition(1, Dest.transform.position);
		 	}
	
			Invoke("DeactivateLaser", 0.05f);
		}
				
		void  DeactivateLaser () {
			gameObject.GetComponent<LineRenderer>().enabled = false;
		}

		void  FindLaserSource () {
			
			Sorce = GameObject.Find("LaserSource");
			if (Sorce) LaserMaterial();
			
		}
		void LaserMaterial() {
				if (Sorce.tag == "1000Coins") {
						LineR.sharedMaterial = LaserMat [0];
				} else if (Sorce.tag == "700Coins") {
						LineR.sharedMaterial = LaserMat [1];
				} else if (Sorce.tag == "600Coins") {
						LineR.sharedMaterial = LaserMat [2];
				} else if (Sorce.tag == "500Coins") {
						LineR.sharedMaterial = LaserMat [3];
				}
		
		}
}
