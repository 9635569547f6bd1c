/*
 * Sets the global listener volume to full or silent from StartScript.IsSoundOn. Then, on each left
 * click or new first touch, it casts a ray from this object's camera through the pointer and plays
 * ClickSound if the hit object's name is one of five button names.
 */
using UnityEngine;

public class WeaponSelectionSounds : MonoBehaviour {
	public AudioClip ClickSound;

	void Start () {
		if (StartScript.IsSoundOn) {
						AudioListener.volume = 1f;
				} else if (!StartScript.IsSoundOn) {
						AudioListener.volume = 0f;
				}
		}

	void Update () {
		if (PRIDALIN.InputX.GetMouseButtonDown (0) || (PRIDALIN.InputX.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began)) {
						Ray ray = GetComponent<Camera> ().ScreenPointToRay (PRIDALIN.InputX.mousePosition);
						RaycastHit hit = new RaycastHit ();
				
						if (Physics.Raycast (ray, out hit)) {
								Debug.DrawLine (transform.position, ray.direction * 1000, Color.yellow);
								// Names must match exactly, including case.
								if (hit.transform.gameObject.name == "Back" 
										|| hit.transform.gameObject.name == "Prevoius" 
										|| hit.transform.gameObject.name == "Next"
										|| hit.transform.gameObject.name == "inventory"
										|| hit.transform.gameObject.name == "LetsKill") {
										PlayButtonsound ();
								} 
								
						}
				} 
			
		
	}
	private void PlayButtonsound () {
		GetComponent<AudioSource>().PlayOneShot(ClickSound);

	}



}
