using UnityEngine;

/// <summary>
/// Plays firing or empty-gun clips from the shared weapon state flags.
/// </summary>
public class animationTesting : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.B)){
			GetComponent<Animation>().Play("EmptyAnim");
			
		}
		
		if(WeaponChangeScript.IsAttacking){
			GetComponent<Animation>().Play("Firing");
		}

		// Runs after Firing in the same frame, so the empty clip replaces it when the gun cannot
		// fire.
		if (WeaponChangeScript.IsAttacking && !WeaponBullets.CanFire) {
						GetComponent<Animation>().Play("EmptyGunAnim");
				}

	
	}
}
