using UnityEngine;

/// <summary>
/// Spins the muzzle object to a random yaw every frame while it is active, so each flash looks
/// different.
/// </summary>
public class MuzzuleEffect : MonoBehaviour {
	public GameObject MuzzleGameObject;

	// Update is called once per frame
	void Update () {

		if (MuzzleGameObject.activeSelf) {
 			MuzzleGameObject.transform.Rotate (0, Random.Range (0, 360), 0); 
		} else {
			MuzzleGameObject.SetActive (false);
		}
	}
}
