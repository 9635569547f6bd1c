using UnityEngine;
using PRIDALIN;
/// <summary>
/// Reads touch, mouse and keys and publishes them as static per-frame flags that weapon scripts
/// read in their own Update.
/// </summary>
public class WeaponChangeScript : MonoBehaviour
{
	public static int WeaponNo = 2;//Machine gun
	public bool pistol;
	public bool machineGun;
	public int CurrnetWeapon = 2;//Machine gun
	public GameObject PlayerToSendMessage;
	public GameObject WeaponBox;
	public static bool IsAttacking = false;
	public static bool WeaponSwitched = false;
	public static bool ReloadWeapon = false;
	
	public GameObject RefWeapChange;
	
	public GameObject reloadBtn;
	public GameObject attachbtn;
	public GameObject weaponchangebtn;
	
	void Start ()
	{
		if(!PlayerToSendMessage)
		{
			PlayerToSendMessage = GameObject.FindGameObjectWithTag("MainCamera");
		}	
	}
	
	
	void Update ()
	{
		// Copies the chosen weapon into the static WeaponNo, which WeaponMeterial reads to pick a
		// material.
		WeaponNo = CurrnetWeapon;
		//Default start
		IsAttacking = false;
		// All three flags last only one frame: they are cleared here and set again only by input
		// that arrives in this frame.
		WeaponSwitched = false;
		ReloadWeapon = false;
		//for Debug
		ControllByKey();
		
		//for gun switch, reload and shoot
		if(InputX.GetMouseButtonDown(0) || (InputX.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
		{
			//touch ray hit
			Ray ray = GetComponent<Camera>().ScreenPointToRay(InputX.mousePosition);
			// Buttons are found by the name of the collider hit, so renaming a button object in
			// the scene disables it.
			RaycastHit hit = new RaycastHit();	
			if(Physics.Raycast(ray,out hit))
			{
				Debug.DrawLine(transform.position,ray.direction*1000,Color.yellow);
				
				//change weapon
				if(hit.transform.name == "WeaponChange")
				{
					RefWeapChange.SendMessage("SwitchWeaponByList");
					WeaponSwitched = true;
					
					// Turns this script off from 0.05 s to 0.35 s so no repeat taps arrive while
					// the weapon swap animation runs.
					Invoke("DisableThis",0.05f);
					Invoke("EnebleThis",0.35f);
				}
				
				//attack button
				if(hit.transform.name == "Attack")
				{
					IsAttacking = true;
					
					//Check can fire or not
					if(WeaponBullets.CanFire)
					{
						// Fire is sent only while the magazine gate is open; IsAttacking is still
						// set so WeaponBullets can play the empty-magazine path.
						PlayerToSendMessage.SendMessage("Fire",SendMessageOptions.DontRequireReceiver);	
					}
				}
				
				//reload button
				if(hit.transform.name == "Reload")
				{
					ReloadWeapon = true;
					
					Invoke("DisableThis",0.03f);
					// Input stays off for 1.14 s, matching the 1.14 s collider lockout in
					// WeaponBullets.AutoReloadOn.
					Invoke("EnebleThis",1.14f);
				}
				
				//Pause
				if(hit.transform.name == "Pause")
				{
				}
				
				//Resume
				if(hit.transform.name == "ResumeClose")
				{
				}
				
			}
			
		}
		
	}//EOF
	
	//temp
	void LeveReloaded()
	{
		if(Application.loadedLevel == 3)
		{
			Application.LoadLevel(3);
		}
		else if(Application.loadedLevel == 4)
		{
			Application.LoadLevel(4);
		}
	}
	/// <summary>
	/// Cycles weapon numbers: both owned 1,2,3,1; machine gun only 2,3,2; pistol only 1,2,1;
	/// neither leaves the number as it is.
	/// </summary>
	void ChangeWeapon()
	{
		WeaponSwitched = true;
		//if player have both pistol and machine gun
		if(pistol && machineGun)
		{
			//Weapon increment;
			CurrnetWeapon ++;
			if(CurrnetWeapon == 4)
			{
				CurrnetWeapon = 1;	
			}
		}
		//if player only has auto the
		else if (machineGun)
		{
			//Auto allways get 2
			CurrnetWeapon ++;
			if(CurrnetWeapon == 4)
			{
				CurrnetWeapon = 2;	
			}
		}
		else if (pistol)
		{
			CurrnetWeapon ++;
			if(CurrnetWeapon == 3)
			{
				CurrnetWeapon = 1;	
			}
		}
		else if(! machineGun && ! pistol)
		{
			//Allway set the default weapon that is the machinegun 
			if(CurrnetWeapon == 2)
			{
				CurrnetWeapon = 2;	
			}
		}
	}
	
	void DisableThis()
	{		
		enabled = false;	
	}
	void EnebleThis()
	{		
		enabled = true;	
	}
	void ControllByKey()
	{
		//for reload
		if(InputX.GetKeyDown(KeyCode.R))
		{
			ReloadWeapon = true;
			
			Invoke("DisableThis",0.03f);
			Invoke("EnebleThis",1.14f);
		}
		
		//for attack
		if(InputX.GetKeyDown(KeyCode.Space))
		{
			IsAttacking = true;
			
			//Check can fire or not
			if(WeaponBullets.CanFire)
			{
				PlayerToSendMessage.SendMessage("Fire",SendMessageOptions.DontRequireReceiver);	
			}
		}
		//for change weapon
		if(InputX.GetKeyDown(KeyCode.Q))
		{
			// Keyboard weapon change skips the input lockout used for the touch button.
			RefWeapChange.SendMessage("SwitchWeaponByList");
			WeaponSwitched = true;
		}
	}
}//eoc
