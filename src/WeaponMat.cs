using UnityEngine;

/// <summary>
/// Each frame sets the material by CurrentWeapon: 1, 2 and 3 use entries 0, 1 and 2; any other
/// value keeps the current material.
/// </summary>
public class WeaponMat : MonoBehaviour {
	
	public Material[] WeaponMaterialSet;
	public int CurrentWeapon;//selected
	// Use this for initialization
	void Start () {
		
	}//eof
	
	// Update is called once per frame
	void Update () {
		
		if(CurrentWeapon == 1)
		{
			GetComponent<Renderer>().sharedMaterial = WeaponMaterialSet[0];
		}
		else if(CurrentWeapon == 2)
		{
			GetComponent<Renderer>().sharedMaterial = WeaponMaterialSet[1];			
		}
		else if(CurrentWeapon == 3)
		{
			GetComponent<Renderer>().sharedMaterial = WeaponMaterialSet[2];			
		}
	}//EOF
	
	
	
}
