using UnityEngine;

public class crossHair : MonoBehaviour {
public float hight;
	public float width;
	Vector3 CrossHairPosition;
	public GameObject CrossHair;
	// Use this for initialization
	void Start () {
		hight=Screen.height;
		
		width=Screen.width;
		
		// The screen height goes into x and the width into y.
		CrossHairPosition.x=hight;
		
		CrossHairPosition.y=width;
		
		transform.localPosition=CrossHairPosition;

		}
	
	// Update is called once per frame
	void Update () {

	}

}
