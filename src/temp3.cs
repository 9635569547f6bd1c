using UnityEngine;

/// <summary>
/// Plays weapon change, empty, reload, firing and breathing clips from the shared weapon state.
/// </summary>
public class temp3 : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(WeaponChangeScript.WeaponSwitched){
			GetComponent<Animation>().CrossFade("weaponchange");
		}


		if (WeaponChangeScript.IsAttacking && !WeaponBullets.CanFire) {
				print ("empty");
						GetComponent<Animation>().Play ("EmptyAnim");
				}

		if(WeaponChangeScript.ReloadWeapon){
						GetComponent<Animation>().CrossFade("Reload");
				} 
			if (!GetComponent<Animation> ().IsPlaying ("Reload")) {
					transform.localRotation=Quaternion.identity;
			}
	
				// Play stops other clips, so firing overrides the crossfades set earlier in this
				// frame; an empty gun keeps its empty clip.
				if (WeaponChangeScript.IsAttacking && WeaponBullets.CanFire) {
						GetComponent<Animation>().Play ("Firing");
				}
		PlayBreathingAnimation ();

		}

	private void PlayBreathingAnimation () {
				// Breathing plays only when no reload, weapon change, firing or empty clip is
				// active, so it never cuts one short.
				if (!GetComponent<Animation> ().IsPlaying ("Reload") && !GetComponent<Animation> ().IsPlaying ("weaponchange")
				    && !GetComponent<Animation> ().IsPlaying ("Firing") && !GetComponent<Animation> ().IsPlaying ("EmptyAnim")) {
						GetComponent<Animation>().CrossFade("Breathing");
				}
		}

}
