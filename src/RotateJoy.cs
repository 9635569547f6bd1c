using UnityEngine;

public class RotateJoy : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Vertical mouse motion pitches around local x, scaled by frame time.
		float PX = Input.GetAxis("Mouse Y") * Time.deltaTime * 50.0f;
	   	float PY = Input.GetAxis("Mouse X") * Time.deltaTime * 50.0f;
	    
	    transform.Rotate(PX, 0, 0);
	
	}

}
