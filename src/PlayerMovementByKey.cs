/*
 * Moves the CharacterController with W, S, A or D, checked in that order, so only one direction
 * counts per frame. The downward pull is rebuilt from zero every frame instead of building up over
 * time.
 */
using UnityEngine;
using PRIDALIN;

public class PlayerMovementByKey : MonoBehaviour {
	CharacterController PlayerCharContol;
	public int speed;
	public Vector3 MoveDirection = Vector3.zero;
	public int gravity;

	
	// Use this for initialization
	void Start () {
		if (!PlayerCharContol) {
						PlayerCharContol = GetComponent<CharacterController> ();
				}
	}
	
	void  Update () {
		Movement ();
	}
	
	void  Movement () {	
		MoveDirection = Vector3.zero;		
		MoveDirection = transform.TransformDirection(MoveDirection);
		MoveDirection *= speed;
		
		if (InputX.GetKey(KeyCode.W)) {
							MoveDirection += transform.forward;
						} else if (InputX.GetKey (KeyCode.S)) {
							MoveDirection += -transform.forward;
						} else if (InputX.GetKey (KeyCode.A)) {
							MoveDirection += -transform.right;
						} else if (InputX.GetKey (KeyCode.D)) {
							MoveDirection += transform.right;
						}		
		MoveDirection.y -= gravity * Time.deltaTime * 150;				
		// For example, with speed 5 and dt 0.02, holding W moves the player 0.1 units forward this
		// frame.
		PlayerCharContol.Move (MoveDirection * Time.deltaTime * speed);
				}
}
