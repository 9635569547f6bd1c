/*
 * Shows a music on/off icon by swapping this renderer's shared material. OnEnable matches it to
 * the global sound flag each time the object is activated, and MusicOn or MusicOff set it
 * directly.
 */
using UnityEngine;

public class MusicMetChange : MonoBehaviour {
	
	public Material MusicOnMat;
	public Material MusicOffMat;

	// Update is called once per frame
	void Update () {
	}

	void MusicOn() {
				GetComponent<Renderer>().sharedMaterial = MusicOnMat;
				}
		void  MusicOff () {
				GetComponent<Renderer>().sharedMaterial = MusicOffMat;
				}

	void OnEnable(){
				if (StartScript.IsSoundOn == true) {  				
					GetComponent<Renderer>().sharedMaterial = MusicOnMat;
		}
				else if (!StartScript.IsSoundOn) {  
					GetComponent<Renderer>().sharedMaterial = MusicOffMat;
			}
	}
}
