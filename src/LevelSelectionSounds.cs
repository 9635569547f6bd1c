/*
 * Sets overall audio volume to 1 or 0 at Start from the global sound flag. After that, it plays
 * the click clip whenever a tap's raycast from this object's camera hits the Back, Stage1 or
 * Stage2 collider. It checks these names on its own, apart from the stage-select logic, so both
 * react to the same tap.
 */
using UnityEngine;
using PRIDALIN;

public class LevelSelectionSounds : MonoBehaviour {
	public AudioClip ClickSound;
	// Use this for initialization
	void Start () {
 		if(StartScript.IsSoundOn == true){  
			AudioListener.volume =1; 
			
		}
		else if(!StartScript.IsSoundOn ){  
			AudioListener.volume =0; 	
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (InputX.GetMouseButtonDown (0) ||
			(InputX.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)) {	
			Ray ray = GetComponent<Camera>().ScreenPointToRay (InputX.mousePosition);
			RaycastHit hit = new RaycastHit ();				
			if (Physics.Raycast (ray, out hit)) {
				Debug.DrawLine(transform.position, ray.direction * 1000, Color.yellow);
				if (hit.transform.gameObject.name == "Back"               
				    ||hit.transform.gameObject.name == "Stage1"
				    ||hit.transform.gameObject.name == "Stage2") {

					PlayButtonsound();
					
				}				
			
			}
			
			
		}
		
	}
	void PlayButtonsound() {		
		GetComponent<AudioSource>().PlayOneShot(ClickSound);
	}
}
