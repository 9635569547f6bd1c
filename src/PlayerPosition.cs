/*
 * Only when scene 3 is the loaded level, this waits one second and then copies its own local
 * position and rotation onto the object named "Player".
 */
using UnityEngine;

public class PlayerPosition : MonoBehaviour {
	public Transform Player;


	void Start () {
	if (Application.loadedLevel == 3) {
				Invoke ("FindPlayer", 1);
						}

	}

	void FindPlayer () {
					Player = GameObject.Find ("Player").transform;
					Player.localPosition = transform.localPosition;
					Player.localRotation = transform.localRotation;
				}
	
	void  FindGamePoolObjects () {
	}
	
	void  StartPool () {
	}
}
