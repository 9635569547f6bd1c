using UnityEngine;

/// <summary>
/// Applies the global sound setting to the listener when the play scene starts.
/// </summary>
public class PlayAreaSoundManage : MonoBehaviour {
	
	// Use this for initialization
	void  Start () {
				if (StartScript.IsSoundOn == true) {  
					AudioListener.volume =1; 
			}
				else if (!StartScript.IsSoundOn) {  
					AudioListener.volume =0; 
			}
	
			}
	
	// Update is called once per frame
	void Update () {}

	void DisableSound () {
		gameObject.GetComponent<AudioSource>().enabled = false;
			}
	
	void  EnebleSound () {
		gameObject.GetComponent<AudioSource>().enabled = true;
			}
}
