using UnityEngine;

/// <summary>
/// Has no behaviour; Update is empty.
/// </summary>
public class WeaponInventoryManagement : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	}//EOF
}//EOC
