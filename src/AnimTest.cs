using UnityEngine;

public class AnimTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Pressing B plays the clip named "020" on this object's Animation.
		if(Input.GetKeyDown(KeyCode.B))
		{
			print("pl");
			GetComponent<Animation>().Play("020");
		}
	}
}
