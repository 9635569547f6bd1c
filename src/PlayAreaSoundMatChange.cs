/*
 * Sets the in-game sound button's icon material from the global sound flag at Start.
 * EnableSoundMat and DisableSoundMat switch it later, each by replacing the renderer's shared
 * material reference rather than editing a material.
 */
using UnityEngine;

public class PlayAreaSoundMatChange : MonoBehaviour {
	public Material MusicOnMat;
	public Material MusicOffMat;
	// Use this for initialization
	void Start () {	
		if (StartScript.IsSoundOn == true) {  				
						GetComponent<Renderer>().sharedMaterial = MusicOnMat;
				}
				else if (!StartScript.IsSoundOn) {  
			GetComponent<Renderer>().sharedMaterial = MusicOffMat;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnEnable(){
	}




	void EnableSoundMat() {
		GetComponent<Renderer>().sharedMaterial = MusicOnMat;
	}
	void  DisableSoundMat () {
		GetComponent<Renderer>().sharedMaterial = MusicOffMat;
	}
}
