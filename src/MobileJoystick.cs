/*
 * Turns screen input into two virtual thumbsticks, a left-half movement stick and a right-half
 * rotation stick, and writes their deflection to the public position and rotation vectors. On
 * Android and iPhone players, one finger id claims each stick, and only when its touch began
 * inside that stick's starting area. On other platforms, the Fire1 button and the mouse position
 * drive whichever stick the press began over. A press anchors the stick, and after tapTolerance
 * the stick fades in. Only once the fade's Invoke callback sets the showing flag do later frames
 * move the knob, and a release zeroes the output and fades the graphics out.
 */
using UnityEngine;
using PRIDALIN;

public class MobileJoystick : MonoBehaviour {
	
	/// <summary>
	/// Movement deflection with a length of at most 1: the knob is clamped to max (0.1) from the
	/// anchor, and the offset is multiplied by 10.
	/// </summary>
	public Vector2 position;
	/// <summary>
	/// Rotation deflection, computed the same way as position but from the right-hand stick.
	/// </summary>
	public Vector2 rotation;
	
	/// <summary>
	/// Positions are written as the pixel position divided by the screen size, so these objects
	/// live in 0..1 screen-fraction units.
	/// </summary>
	public GameObject movementbg;
	public GameObject movementjoystick;
	
	public GameObject rotationbg;
	public GameObject rotationjoystick;
	
	private float colorTweenTime = 0.125f;
	private Color activeColor;
	
	/// <summary>
	/// Pixel rectangles that are computed once in Start, so they don't follow later screen size
	/// changes; each one covers half the screen, inset by 50 pixels on every side. Example: on a
	/// 1000x600 screen, movement spans x 50..450 and y 50..550, and rotation spans x 550..950.
	/// </summary>
	private Rect validMovementStartingArea;
	private Rect validRotationStartingArea;
	
	private float tapTolerance = 0.01f; // seconds to wait to show joystick after touching started
	
	/// <summary>
	/// Time.time when the stick was claimed; the stick reacts only once tapTolerance has passed
	/// after it.
	/// </summary>
	private float touchedMovementFingerDownAt;
	private float touchedRotationFingerDownAt;

    /// <summary>
    /// Setting one of these flags clears the other, so a mouse press drives at most one stick.
    /// </summary>
    private bool validMovementClick;
    private bool validRotationClick;
	
	private float max = 0.1f; // units of the Screen.width vector to multiple the joystick boundary in the LimitJoystickPostion method
	/// <summary>
	/// -1 means that no finger owns the stick; otherwise this holds the fingerId that claimed it on
	/// TouchPhase.Began.
	/// </summary>
	private int movementFingerId = -1;
	private int rotationFingerId = -1;
	/// <summary>
	/// Set true only by the Invoke callback after colorTweenTime, so the knob doesn't follow input
	/// until the fade-in has had time to finish.
	/// </summary>
	private bool movementStickShowing = false;
	private bool rotationStickShowing = false;
	
	void Start (){
		activeColor = new Color(0.5f, 0.5f, 0.5f, 0.25f);
		validMovementStartingArea = new Rect(50, 50, Screen.width/2 - 100, Screen.height - 100);
		validRotationStartingArea = new Rect(Screen.width/2 + 50, 50, Screen.width/2 - 100, Screen.height - 100);
	}
	
	void Update (){
		
		// mobile control
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			// With no touches left, both sticks fade out, but position and rotation are not zeroed
			// here.
			if(InputX.touchCount == 0){
				HideMovementJoystick();
				HideRotationJoystick();
			}
			
			
			foreach(Touch touch in InputX.touches){
				// cleaup cancelled touches
				if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended){
					if(movementFingerId == touch.fingerId){
						movementFingerId = -1;
						position = Vector2.zero;
						HideMovementJoystick();
					}
					if(rotationFingerId == touch.fingerId){
						rotationFingerId = -1;
						rotation = Vector2.zero;
						HideRotationJoystick();
					}
				}
				
				// The first qualifying frame starts the fade-in, and once the showing flag is set,
				// each frame moves the knob.
				if(movementFingerId == touch.fingerId && Time.time > touchedMovementFingerDownAt + tapTolerance){
					if(movementStickShowing){
						UpdateMovement(touch.position);
					}else{
						ShowMovementJoystick();
					}
				}
				
				if(rotationFingerId == touch.fingerId && Time.time > touchedRotationFingerDownAt + tapTolerance){
					if(rotationStickShowing){
						UpdateRotation(touch.position);
					}else{
						ShowRotationJoystick();
					}
				}
				
				// process touches if fire phase began
				if(touch.phase == TouchPhase.Began){
					// A finger can claim only a free stick; because the two areas don't overlap, a
					// single touch claims at most one stick.
					if(movementFingerId == -1 && validMovementStartingArea.Contains(touch.position)){
						SetMovementAnchor(touch.position);
						touchedMovementFingerDownAt = Time.time;
						movementFingerId = touch.fingerId;
					}
					if(rotationFingerId == -1 && validRotationStartingArea.Contains(touch.position)){
						SetRotationAnchor(touch.position);
						touchedRotationFingerDownAt = Time.time;
						rotationFingerId = touch.fingerId;
					}
					
				}		
			}	
		}else{
			// web control
			
			// movement stick
			if(Input.GetButtonDown("Fire1")){
                // Both areas are tested, so a press outside both of them clears both flags and
                // drives neither stick.
                if (validMovementStartingArea.Contains(InputX.mousePosition))
                {
                    validMovementClick = true;
                    validRotationClick = false;
                    SetMovementAnchor(InputX.mousePosition); 
                    touchedMovementFingerDownAt = Time.time;
                }
                else
                {
                    validMovementClick = false;
                }
                //rotation stick
                if (validRotationStartingArea.Contains(InputX.mousePosition))
                {
                    validRotationClick = true;
                    validMovementClick = false;
                    SetRotationAnchor(InputX.mousePosition);
                    touchedRotationFingerDownAt = Time.time;
                }
                else 
                {
                    validRotationClick = false;
                }
			}
			if(Input.GetButton("Fire1")){
                if (validMovementClick && Time.time > touchedMovementFingerDownAt + tapTolerance)
                {
					if(movementStickShowing){
                        UpdateMovement(InputX.mousePosition);
					}else{
						ShowMovementJoystick();
					}
				}
				
                if (validRotationClick && Time.time > touchedRotationFingerDownAt + tapTolerance)
                {
					if(rotationStickShowing){
                        UpdateRotation(InputX.mousePosition);
					}else{
						ShowRotationJoystick();
					}
				}
			}
			// Releasing zeroes both outputs and hides both sticks, whichever one was active.
			if(Input.GetButtonUp("Fire1")){
			    rotation = Vector2.zero;
			    position = Vector2.zero;
			    HideMovementJoystick();
			    HideRotationJoystick();
			}
			
		}
		
	}
	
	/// <summary>
	/// Example: with the anchor at x 0.7 and input at 0.9 of the width, the 0.2 offset exceeds max,
	/// so the knob is clamped to 0.8 and rotation.x becomes 1.
	/// </summary>
	private void UpdateRotation(Vector3 newRot){
		rotationjoystick.transform.position = new Vector3(newRot.x/Screen.width, newRot.y/Screen.height, 0f);
		rotationjoystick.transform.position = LimitJoystickPosition(rotationbg.transform.position, rotationjoystick.transform.position);
		rotation = (rotationjoystick.transform.position - rotationbg.transform.position) * 10f;
	}
	
	private void UpdateMovement(Vector3 newPos){
		movementjoystick.transform.position = new Vector3(newPos.x/Screen.width, newPos.y/Screen.height, 0f);
		movementjoystick.transform.position = LimitJoystickPosition(movementbg.transform.position, movementjoystick.transform.position);
		position = (movementjoystick.transform.position - movementbg.transform.position) * 10f;
	}
	
	/// <summary>
	/// Keeps downPosition inside a circle of radius max around the anchor by pulling it back along
	/// the same direction; a point already inside is returned unchanged.
	/// </summary>
	private Vector3 LimitJoystickPosition(Vector3 anchor, Vector3 downPosition){
		if(Vector3.Distance(anchor, downPosition) > max){
			Vector3 newPos = downPosition - anchor;
			newPos.Normalize();
			return (newPos * max) + anchor;
		}
		return downPosition;
	}
	
	public void Disable()
	{

	}
	
	/// <summary>
	/// Puts both the background and the knob at the touch point, so the stick starts centred with
	/// zero output.
	/// </summary>
	private void SetRotationAnchor(Vector2 newRot){
		Transform rTransform = rotationbg.transform;
		Vector3 newPos = new Vector3(newRot.x/Screen.width, newRot.y/Screen.height, 0f);
		rotationjoystick.transform.position = newPos;
		rTransform.position = newPos;
		rotation = Vector2.zero;
	}
	
	private void SetMovementAnchor(Vector2 newPos){
		Transform mTransform = movementbg.transform;
		Vector3 newPosition = new Vector3(newPos.x/Screen.width, newPos.y/Screen.height, 0f);
		movementjoystick.transform.position = newPosition;
		mTransform.position = newPosition;
		position = Vector2.zero;
	}
	
	/// <summary>
	/// The colour tween and the delayed flag change both use colorTweenTime, so the flag flips as
	/// the fade is due to end.
	/// </summary>
	private void ShowMovementJoystick(){
		iTween.ColorTo(movementjoystick, activeColor, colorTweenTime);
		iTween.ColorTo(movementbg, activeColor, colorTweenTime);
		Invoke ("SetMovementStickShowing", colorTweenTime);
	}
	private void HideMovementJoystick(){
		iTween.ColorTo(movementjoystick, Color.clear, colorTweenTime);
		iTween.ColorTo(movementbg, Color.clear, colorTweenTime);
		Invoke ("SetMovementStickHidden", colorTweenTime);
	}
	private void ShowRotationJoystick(){
		iTween.ColorTo(rotationjoystick, activeColor, colorTweenTime);
		iTween.ColorTo(rotationbg, activeColor, colorTweenTime);
		Invoke ("SetRotationStickShowing", colorTweenTime);
	}
	private void HideRotationJoystick(){
		iTween.ColorTo(rotationjoystick, Color.clear, colorTweenTime);
		iTween.ColorTo(rotationbg, Color.clear, colorTweenTime);
		Invoke ("SetRotationStickHidden", colorTweenTime);
	}
	
	private void SetMovementStickShowing(){
		movementStickShowing = true;
	}
	private void SetMovementStickHidden(){
		movementStickShowing = false;
	}
	private void SetRotationStickShowing(){
		rotationStickShowing = true;
	}
	private void SetRotationStickHidden(){
		rotationStickShowing = false;
	}
}
