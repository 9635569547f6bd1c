using UnityEngine;

/// <summary>
/// Swaps this renderer's material when the weapon changes, using the static WeaponNo from
/// WeaponChangeScript.
/// </summary>
public class WeaponMeterial : MonoBehaviour {
	//weapon materials
	public Material[] WeaponMaterialSet;
	//this is use for the new weapon material
	public int NextMat = 0;
	public int Cweap;
	
	//on switch upgrade of wepaon
	void NextWeaponMaterialUsed()
	{
		GetComponent<Renderer>().sharedMaterial = WeaponMaterialSet[NextMat];
		// Steps through the materials and wraps, so with 3 materials calls use 0,1,2,0.
		if(NextMat<(WeaponMaterialSet.Length-1))
		{
			NextMat++;
		}
		else
		{
			NextMat = 0;	
		}
	}
	
	void Update ()
	{
		// Reads WeaponNo from WeaponChangeScript, which is one frame old if that script's Update
		// has not run yet this frame.
		Cweap = WeaponChangeScript.WeaponNo;
		if(WeaponChangeScript.WeaponSwitched)
		{
			RunTimeMet();
		}
		if(WeaponChangeScript.WeaponSwitched)
		{
		}
	}//EOF
	
	void RunTimeMet()
	{
		// Weapon numbers map to materials out of order: 1 to entry 1, 2 to entry 2, 3 to entry 0.
		if(Cweap ==1)
		{
			//Machine gun
			GetComponent<Renderer>().sharedMaterial = WeaponMaterialSet[1];
			print("MachineGun");
		}
		else if(Cweap == 2)
		{
			//revolver	
			GetComponent<Renderer>().sharedMaterial = WeaponMaterialSet[2];
			print("Revolver");
		}
		else if(Cweap == 3)
		{
			//pistol
			GetComponent<Renderer>().sharedMaterial = WeaponMaterialSet[0];
			print("Pistol");
		}
	}
	
}//EOC
