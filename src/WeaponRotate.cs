using UnityEngine;

/// <summary>
/// Spins a showcase weapon around its up axis at rotationSpeed degrees per second, independent of
/// frame rate.
/// </summary>
public class WeaponRotate : MonoBehaviour {
	public int rotationSpeed;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.activeSelf)
			transform.Rotate(Vector3.up * Time.deltaTime * rotationSpeed);
	}
}
