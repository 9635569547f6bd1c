using UnityEngine;
using System.Collections.Generic;
using PRIDALIN;

/// <summary>
/// Builds the player's usable weapons from the saved "#"-separated name list and switches between
/// them by index.
/// </summary>
public class WeaponInventoryAndSwitch : MonoBehaviour {
		
	//Weapon Inventory
	public List<GameObject> WeaponList = new List<GameObject>();
	public List<GameObject> AwailableWeapon = new List<GameObject>();
	
	//Weapon Ineventory save
	public string WeaponName ="4SmallGun02#";
	public int AwailGun;
	public string[] WeaponNameArray;
	//Switching
	//current
	public int CurrentWeaponIndex ;//start with 0 using this number set the active weapon and main camera go position
	//previous
	public int PreviousWeaponIndex = 0;//start with  0 using this for lastSelectedObj > deactivate and set the previous position point
	
	
	//using this to show on the image
	public static string CurrentWEaponTag;
	
	//defult purchase
	public static bool isNewWeapon = false;
	
	void Start ()
	{
		// Steps depend on the previous one, so they are staggered in time: load, split, match,
		// pick the index, pick the previous index, then activate and deactivate.
		Invoke("GetInventory",0.02f);
		Invoke("GenerateWeaponNameArray",0.03f);
		Invoke("AddWeaponToInventory",0.05f);
		Invoke("CurrentWeaponID",0.06f);
		Invoke("PreviousWeaponID",0.07f);	
		
		Invoke("ActivateCurrentWeapon",0.08f);
		Invoke("DeactivatePreWeapon",0.09f);
	}
	
	
	void Update ()
	{
		//for debug load to select weapon scene
		if(InputX.GetKeyDown(KeyCode.Alpha5))
		{
			Application.LoadLevel(1);	
		}
	}//eof
	
	void GetInventory()
	{
		//this used the inventory saved as a player
		WeaponName = PlayerPrefs.GetString("WeaponSaved");	
	}//eof
	
	void GenerateWeaponNameArray()
	{
		//split the saved string with # into array
		WeaponNameArray = WeaponName.Split(new char[] {'#'});	
	}//EOF
	
	void AddWeaponToInventory()
	{
		//Add weapon to the array from the list
		//i am addding the weapon list to the awailable weapon list 
		//so that i can manage my weapon by the inventory
		
		//ADD to the weapon list  n use them using the serial no
		for(int x = 0; x<WeaponNameArray.Length; x++)
		{
			// Order follows the saved string, not WeaponList; a name saved twice adds the same
			// object twice.
			for(int i = 0; i<WeaponList.Count;i++)
			{	
				GameObject weaponobject = WeaponList[i];
				weaponobject.name = WeaponList[i].name;
				if(weaponobject.name == WeaponNameArray[x])
				{
					//add the weapon
					AwailableWeapon.Add(weaponobject);
				}
			}
		}
		//update the  awilable gun.
		AwailGun = AwailableWeapon.Count;
		//now weapons are copired from the weapon list to the awailable weapons
	}//EOF
	
	/// <summary>
	/// Advances the index and wraps at the end. At startup it moves from the inspector value, so 0
	/// selects the second weapon when there are two or more, and the only weapon when there is one.
	/// </summary>
	void CurrentWeaponID()
	{
		//Set which weapon to use by the index 
		
		//weapon from 0 to end
		if(CurrentWeaponIndex == AwailableWeapon.Count-1)
		{
			//end of list so start with 0 id
			CurrentWeaponIndex = 0;	
			
			//This is getting the Current name to show in the options.
			CurrentWEaponTag = AwailableWeapon[CurrentWeaponIndex].tag;
		}
		else
		{
			//new weapon
			CurrentWeaponIndex ++;
			
			//This is getting the Current name to show in the options.
			CurrentWEaponTag = AwailableWeapon[CurrentWeaponIndex].tag;
		}
	}//EOF
	
	/// <summary>
	/// Previous index is the one before the current, wrapping: with 3 weapons, current 0 gives
	/// previous 2.
	/// </summary>
	void PreviousWeaponID()
	{
		//Set the index for last selected weapon
		if(CurrentWeaponIndex == 0)
		{
			//there is only on weapoon or weapon start from first
			PreviousWeaponIndex = AwailableWeapon.Count-1;		
		}
		else
		{
			//there is more than one weapon so deactivate according to the current index
			PreviousWeaponIndex = CurrentWeaponIndex-1;	
		}	
	}//EOF
	
	/// <summary>
	/// With one weapon the index is not moved, and DeactivatePreWeapon skips that case, so the only
	/// weapon stays active.
	/// </summary>
	void SwitchWeaponByList()
	{
		//change weapon by weapon list
		AwailGun = AwailableWeapon.Count;
		if(AwailGun >1)
		{
			//Get and set the current weapon on which needs to be activate
			Invoke("CurrentWeaponID",0.02f);
			
			//Get that previous weapon which has to be deactivat
			Invoke("PreviousWeaponID",0.03f);	
		}
		//activate new index of weapon
		Invoke("ActivateCurrentWeapon",0.45f);
		
		//deactivae previouse weapons
		Invoke("DeactivatePreWeapon",0.40f);
	}//EOF
	
	void ActivateCurrentWeapon()
	{
		//Active current weapon
		if(!AwailableWeapon[CurrentWeaponIndex].activeSelf)
		{
			AwailableWeapon[CurrentWeaponIndex].SetActive(true);
			
		}	
	}//EOF
	
	void DeactivatePreWeapon()
	{
		//deactivate 
		if(AwailableWeapon.Count>1)
		{
			//Deactivating privious weapon
			if(AwailableWeapon[PreviousWeaponIndex].activeSelf)
			{
				AwailableWeapon[PreviousWeaponIndex].SetActive(false);
			}
		}
	}//EOF
}//EOF
