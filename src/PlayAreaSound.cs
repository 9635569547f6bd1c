/*
 * Plays in-game interface sounds. Each tap is raycast from this object's camera, and a hit on
 * Reload, WeaponChange or any of the three Resume buttons plays that button's clip once through
 * this object's AudioSource. Because the checks form an else-if chain, one tap plays at most one
 * clip. PlayButtonsound and the enable and disable methods use that same AudioSource.
 */
using UnityEngine;
using PRIDALIN;

public class PlayAreaSound : MonoBehaviour {
	public AudioClip ClickSound;
	public AudioClip WeaponReloadSound;
	public AudioClip WeaponChangeSound;
	public AudioClip Click;

	// Update is called once per frame
	void Update () {
		if (InputX.GetMouseButtonDown (0) ||
			(InputX.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))	
		{	
			Ray ray = GetComponent<Camera>().ScreenPointToRay (InputX.mousePosition);
			RaycastHit hit = new RaycastHit ();				
			if (Physics.Raycast (ray, out hit)) {
				Debug.DrawLine(transform.position, ray.direction * 1000, Color.yellow);
				if (hit.transform.gameObject.name == "Reload") {
					GetComponent<AudioSource>().PlayOneShot(WeaponReloadSound);
				}
				else if(hit.transform.name=="WeaponChange"){
					GetComponent<AudioSource>().PlayOneShot(WeaponChangeSound);
				}
				else if(hit.transform.name == "ResumePlay"
				        ||hit.transform.name == "ResumeReplay"
				        ||hit.transform.name == "ResumeHome"){

					GetComponent<AudioSource>().PlayOneShot(Click);
				}

		}

		}
	}
	void  PlayButtonsound () {		
				GetComponent<AudioSource>().PlayOneShot(ClickSound);	
						}

	void DisableSoundSource () {
		gameObject.GetComponent<AudioSource>().enabled = false;
			}

	void  EnableSoundSource () {
		gameObject.GetComponent<AudioSource>().enabled = true;
			}
}
