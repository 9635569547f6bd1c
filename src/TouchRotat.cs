/*
 * Each frame, rotates this object by drags of touches on the right half of the screen, then clamps
 * its local X angle and zeroes its Z angle.
 */
using UnityEngine;

 public class TouchRotat : MonoBehaviour {

	public float speed = 0.1f;
	private Vector2 DeviceRotation; 
     private Vector2 touchDeltaPosition;
	public Vector3 TempVector;
     // Use this for initialization
     void Start () {
         touchDeltaPosition.x /= Screen.width;
         touchDeltaPosition.y /= Screen.height;
     }

     // Update is called once per frame
     void Update () {

        foreach (Touch touch in PRIDALIN.InputX.touches)
         {
			if(touch.position.x > Screen.width/2)
			{
	             if (touch.phase == TouchPhase.Moved)
	             {
	                 touchDeltaPosition = touch.deltaPosition;
	                 // Vertical drag drives X rotation with its sign flipped and horizontal drag
	                 // drives Y; touches on the left half are ignored.
	                 DeviceRotation.x = - touchDeltaPosition.y; 
	                 DeviceRotation.y = touchDeltaPosition.x; 
					 transform.Rotate(DeviceRotation * speed );
         	    }
			}
			
         }
		
		
		
		 // Euler angles wrap to 0–360, so the allowed X band is below 25 or from 340 up; e.g. 30
		 // snaps to 24.9 and 300 to 340.1.
		 if(transform.localEulerAngles.x >= 25)
		 {
			if(transform.localEulerAngles.x < 340)
			{
				if(transform.localEulerAngles.x <180)
				{
			 		 TempVector = transform.rotation.eulerAngles;
			 		 TempVector.x = 24.9f;
					transform.localEulerAngles  = TempVector;
				}
				else
				{
					 TempVector = transform.rotation.eulerAngles;
					 TempVector.x = 340.1f;
					transform.localEulerAngles  = TempVector;
				}
			}
		 }
		 // Rotating about X and Y in turn builds up roll, so Z is reset after every frame's
		 // rotation.
		 if(transform.localEulerAngles.z != 0)
		 {	
	 		 TempVector = transform.rotation.eulerAngles;
	 		 TempVector.z = 0;
			 
			transform.localEulerAngles  = TempVector;
		 }
     }



 }
