/*
 * Each frame plays weaponchange and crossfades Reload while WeaponChangeScript's static flags are
 * set, and zeroes local rotation whenever Reload is not playing. DisableController turns
 * ControllerScript's WeaponChangeScript off while either clip's state is enabled, and
 * PlayBreathingAnimation crossfades to Breathing only when neither clip plays.
 */
using UnityEngine;

/// <summary>
/// Plays weapon change, reload, firing and breathing clips from the shared weapon state.
/// </summary>
public class temp2 : MonoBehaviour {
public GameObject ControllerScript;
	private Vector3 resetRotation;
	// Use this for initialization
	void Start () {

						
		}
	
	// Update is called once per frame
	void Update () {
		if (WeaponChangeScript.WeaponSwitched) {
				GetComponent<Animation>().Play("weaponchange");
		}

		if(WeaponChangeScript.ReloadWeapon){
			GetComponent<Animation>().CrossFade("Reload");
		}

		// This runs every frame the clip is not playing, so any rotation left by Reload is cleared
		// as soon as the clip ends.
		if (!GetComponent<Animation> ().IsPlaying ("Reload")) {
				transform.localRotation=Quaternion.identity;
		}
	}

	void DisableController()
	{
		if (GetComponent<Animation>()["Reload"].enabled || GetComponent<Animation>()["weaponchange"].enabled) {
						ControllerScript.GetComponent<WeaponChangeScript>().enabled=false;
				} else {
						ControllerScript.GetComponent<WeaponChangeScript>().enabled=true;
				}
	}

	void PlayBreathingAnimation () {
		if (!GetComponent<Animation> ().IsPlaying ("Reload") && !GetComponent<Animation> ().IsPlaying ("weaponchange")) {
			GetComponent<Animation>().CrossFade("Breathing");
		}
	}

	void PlayFireAnimation () {
		GetComponent<Animation>().Play("Firing");
	}

	void PlayReloadAnimation () {
		GetComponent<Animation>().CrossFade("Reload");
	}

	void PlayWeaponChangeAnimation () {
		GetComponent<Animation>().Play("weaponchange");
	}

}
