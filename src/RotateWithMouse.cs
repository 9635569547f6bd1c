using UnityEngine;
using PRIDALIN;

public class RotateWithMouse : MonoBehaviour 
{
	public Transform cameraTm;
	public bool down;
		
	
	//Speed of rotation
    public float sensitivityX = 5.0f;  
    public float sensitivityY = 5.0f;  
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// down persists between press and release frames, so dragging keeps rotating.
		if(InputX.GetMouseButtonDown(0))
		{
			down = true;
		}
		else if(InputX.GetMouseButtonUp(0))
		{
			down = false;
		}
		
		if(down)
		{
			float PX = sensitivityX * Input.GetAxis("Mouse X");
	   		float PY = sensitivityY * Input.GetAxis("Mouse Y");
			
			// Rotate takes degrees: sensitivity 5 and axis 1 give 5 degrees.
			transform.Rotate(cameraTm.up, PX );
			transform.Rotate(cameraTm.forward, PY );
		}
	}
}
