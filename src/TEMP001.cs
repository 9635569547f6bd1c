/*
 * Loads the scene named in Update as soon as the D key is pressed.
 */
using UnityEngine;
using PRIDALIN;

public class TEMP001 : MonoBehaviour
{

    
    // Use this for initialization
	void Start () {
	
	}

    void Update()
    {
        if (InputX.GetKeyDown(KeyCode.D))
        {
            Application.LoadLevel("#2WeaponSelection");
        }
    }

}
