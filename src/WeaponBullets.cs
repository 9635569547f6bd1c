using UnityEngine;
/// <summary>
/// Drives one weapon's magazine: fires while WeaponChangeScript reports an attack, counts rounds
/// down, and refills the magazine by the object's tag.
/// </summary>
public class WeaponBullets : MonoBehaviour
{

	public TextMesh CurrentWeaponBulletSet;
	/// <summary>
	/// Static, so every WeaponBullets instance and WeaponChangeScript share one fire gate;
	/// whichever weapon last emptied or refilled sets it for all.
	/// </summary>
	public static bool CanFire = true;
	public int CurrentBulletSet;
	public bool canFire2;

	public GameObject MuzzleGO;
	public GameObject LaserGO;
	public GameObject AutoReloadGO;
	
	//Sound etc...
	public AudioClip AttackSound;
	public AudioClip EmptyGunSound;	
	void Start ()
	{	
		//Bullets reset it gets set CurrentBulletSet on the base
		Invoke("BulletsReset",0.05f);
	}
	
	void Update ()
	{	
		//for testing in inspector
		canFire2 = CanFire;
		// The static flags are cleared at the start of each WeaponChangeScript.Update, so this
		// branch sees them only if that script runs before this one in the frame.
		if(WeaponChangeScript.IsAttacking)
		{
			//we have bullets in the mag
			if(CurrentBulletSet > 0)
			{
				//we can shoot
				CanFire = true;
				//play sound of shooting
				GetComponent<AudioSource>().PlayOneShot(AttackSound);
				//call fire animation
				gameObject.SendMessage("PlayFireAnimation");
				//bullet lase
				LaserGO.SendMessage("ActivateLAser",SendMessageOptions.DontRequireReceiver);
				//activate muzzle flash
				if(MuzzleGO.activeSelf != true)
				{
					// Turned off again after 0.02 s; the active check stops a second shot from
					// queueing another DisableMuzzle while the flash is still up.
					MuzzleGO.SetActive(true);
					Invoke("DisableMuzzle",0.02f);
				}
				//Decrese by 1 on attack
				CurrentBulletSet--;
				//Show current no of bullet on attack
				CurrentWeaponBulletSet.text = ""+CurrentBulletSet;
			}
			//if no bullets in mag than auto reload
			if(CurrentBulletSet < 1)
			{
				// Blocks the next Fire message from WeaponChangeScript until BulletsReset sets the
				// gate back to true.
				CanFire = false;
				// Raising the shared reload flag here sends an empty magazine down the same reload
				// path below in this same frame.
				WeaponChangeScript.ReloadWeapon = true;
				//playThe auto reload on after some time so that da fire sound play success
				Invoke("AutoReloadOn",0.01f);
			}
		}
		//if reload then set current bullets to fufil the needs
		if(WeaponChangeScript.ReloadWeapon)
		{
			// Every frame the flag is up schedules another BulletsReset 0.6 s later; each one only
			// refills the magazine again, so repeats are harmless.
			gameObject.SendMessage("PlayReloadAnimation");
			//set current reload bullets
			Invoke("BulletsReset",0.6f);	
		}
		
		if(WeaponChangeScript.WeaponSwitched)
		{
			//switch weapon
			gameObject.SendMessage("PlayWeaponChangeAnimation");	
		}
		
	}//eof
	
	/// <summary>
	/// Waits 0.05 s after the weapon is enabled before writing its count onto the shared TextMesh,
	/// so the newly shown weapon writes last.
	/// </summary>
	void OnEnable()
	{
		//this invoke is used to set to current no of bullet.
		Invoke("ShowCurrentBullet",0.05f);
	}
	
	//auto Reload 
	void AutoReloadOn()
	{
		// The collider stays off for 1.14 s, the same time WeaponChangeScript disables itself for
		// a manual reload.
		AutoReloadGO.GetComponent<Collider>().enabled = false;
		LaserGO.SetActive(false);
		Invoke("AutoReloadOff",1.14f);
	}
	void AutoReloadOff()
	{
		AutoReloadGO.GetComponent<Collider>().enabled = true;	
		LaserGO.SetActive(true);
	}
	//show the weapon current no of bullets
	void ShowCurrentBullet()
	{
		// Each branch writes the same text; only a listed tag or name updates the display, and any
		// other weapon leaves it unchanged.
		if(gameObject.tag == "1000Coins" && gameObject.activeSelf == true)
		{
			CurrentWeaponBulletSet.text = ""+CurrentBulletSet;
		}
		else if(gameObject.tag == "700Coins" && gameObject.activeSelf == true)
		{
			CurrentWeaponBulletSet.text = ""+CurrentBulletSet;		
		}
		else if(gameObject.tag == "600Coins" && gameObject.activeSelf == true)
		{
			CurrentWeaponBulletSet.text = ""+CurrentBulletSet;		
		}
		else if(gameObject.tag == "500Coins" && gameObject.activeSelf == true)
		{
			CurrentWeaponBulletSet.text = ""+CurrentBulletSet;			
		}
		else if(gameObject.name == "4SmallGun02" && gameObject.activeSelf == true)
		{
			CurrentWeaponBulletSet.text = ""+CurrentBulletSet;			
		}
	}
	/// <summary>
	/// Magazine sizes by tag: 1000Coins 30, 700Coins 20, 600Coins 12, 500Coins 6, any other 6.
	/// These match the ammo shown by WeaponDetail.CurrWeaponDetail.
	/// </summary>
	void BulletsReset()
	{
		CanFire = true;
		if(gameObject.tag == "1000Coins" && gameObject.activeSelf == true)
		{
			CurrentBulletSet = 30;
			CurrentWeaponBulletSet.text = ""+CurrentBulletSet;			
		}
		else if(gameObject.tag == "700Coins" && gameObject.activeSelf == true)
		{
			CurrentBulletSet = 20;
			CurrentWeaponBulletSet.text = ""+CurrentBulletSet;			
		}
		else if(gameObject.tag == "600Coins" && gameObject.activeSelf == true)
		{
			CurrentBulletSet = 12;
			CurrentWeaponBulletSet.text = ""+CurrentBulletSet;
		}
		else if(gameObject.tag == "500Coins" && gameObject.activeSelf == true)
		{
			CurrentBulletSet = 6;
			CurrentWeaponBulletSet.text = ""+CurrentBulletSet;
		}
		else
		{
			//currentNo of bullet
			CurrentBulletSet = 6;
			CurrentWeaponBulletSet.text = ""+CurrentBulletSet;
		}
	}
	void DisableMuzzle()
	{
		//disable muzzule after some invoke
		if(MuzzleGO.activeSelf)
			MuzzleGO.SetActive(false);
	}
}//eoc
