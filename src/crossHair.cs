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
		
		// The screen width goes into x and the height into y.
		CrossHairPosition.x=width;
		
		CrossHairPosition.y=hight;
		
		transform.localPosition=CrossHairPosition;

		}
	
	// Update is called once per frame
	void Update () {

	}

}
