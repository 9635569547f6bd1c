/*
 * Tracks ammo for three weapons chosen by WeaponChangeScript.WeaponNo (1 pistol, 2 revolver, 3
 * machine gun), plays fire, empty and reload sounds on this object's AudioSource, and mirrors the
 * current weapon's count to AmmoText. Each frame it reads the shared static flags IsAttacking,
 * ReloadWeapon and WeaponSwitched from WeaponChangeScript. Empty-weapon shake and muzzle state are
 * sent to children through BroadcastMessage, which does not require any receiver.
 */
using UnityEngine;

public class BulletManagement : MonoBehaviour {
	public int PistolAmmo=12;
	public int RevolverAmmo=6;
	public int MachineGunAmmo=30;
	public TextMesh AmmoText;
	public AudioClip PistolFire,RevolverFire,MachineGunFire;
	public AudioClip EmptyPistolFire,EmptyRevolverFire,EmptyMachineGunFire;
	public AudioClip ReloadPistol,ReloadRevolver,ReloadMachineGun;
	public AudioClip ZombiesDeath,ZombieAttackedSound;
	public bool Canfire2;
	// Use this for initialization
	void Start () {
		// ResetAmmo only rewrites the text from the current counts; it never refills them.
		Invoke("ResetAmmo",.5f);
	}
	
	// Update is called once per frame
	void Update () {	
		// Sound checks run before firing, so with 1 round left the shot plays and ammo drops to 0,
		// and the empty click waits for a later frame's attack.
		PlayEmptyGunSound();
		PlayReloadSound();
		if(WeaponChangeScript.WeaponNo ==1)
		{
			if(PistolAmmo==0)
			{
				BroadcastMessage("EnableEmptyWeaponShake",SendMessageOptions.DontRequireReceiver);
			}	
			// Reload refills to full capacity (12, 6 or 30) and runs on every frame the flag stays
			// true.
			if(WeaponChangeScript.ReloadWeapon)
			{
				PistolAmmo=12;
				AmmoText.text=string.Empty+PistolAmmo;
			}	
			else if(PistolAmmo>1)
			{
				// Shake is turned off only above one round; at exactly 1 neither message is sent,
				// so the earlier shake state stays.
				BroadcastMessage("DisableEmptyWeaponShake",SendMessageOptions.DontRequireReceiver);
			}		
		}
		else if(WeaponChangeScript.WeaponNo ==2)
		{
			if(RevolverAmmo==0)
			{
				BroadcastMessage("EnableEmptyWeaponShake",SendMessageOptions.DontRequireReceiver);
			}
			if(WeaponChangeScript.ReloadWeapon)
			{
				RevolverAmmo=6;
				AmmoText.text=string.Empty+RevolverAmmo;
			}	
			else if(RevolverAmmo>1)
			{
				BroadcastMessage("DisableEmptyWeaponShake",SendMessageOptions.DontRequireReceiver);
			}	
		}
		else if(WeaponChangeScript.WeaponNo ==3)
		{
			if(MachineGunAmmo==0)
			{
				BroadcastMessage("EnableEmptyWeaponShake",SendMessageOptions.DontRequireReceiver);
			}	
			if(WeaponChangeScript.ReloadWeapon)
			{
				MachineGunAmmo=30;
				AmmoText.text=string.Empty+MachineGunAmmo;
			}	
			else if(MachineGunAmmo>1)
			{
				BroadcastMessage("DisableEmptyWeaponShake",SendMessageOptions.DontRequireReceiver);
			}	
		}
		// One round is fired for each frame that IsAttacking is true, so a flag held for 5 frames
		// spends 5 rounds.
		if(WeaponChangeScript.WeaponNo==1 && WeaponChangeScript.IsAttacking && PistolAmmo>0)
		{			
			GetComponent<AudioSource>().PlayOneShot(PistolFire);
			PistolAmmo--;	
			AmmoText.text=string.Empty+PistolAmmo;

		}
		if(WeaponChangeScript.WeaponNo==2 && WeaponChangeScript.IsAttacking && RevolverAmmo>0)
		{
			GetComponent<AudioSource>().PlayOneShot(RevolverFire);
			RevolverAmmo--;
			AmmoText.text=string.Empty+RevolverAmmo;
		}
		if(WeaponChangeScript.WeaponNo==3  && WeaponChangeScript.IsAttacking && MachineGunAmmo>0)
		{
			GetComponent<AudioSource>().PlayOneShot(MachineGunFire);
			MachineGunAmmo--;
			AmmoText.text=string.Empty+MachineGunAmmo;
		}
		// On a switch, the text refresh runs 0.05 s later and is scheduled again on every frame
		// the flag stays true.
		if(WeaponChangeScript.WeaponSwitched)
		{
			Invoke("ResetAmmo",.05f);
		}
	}
	/// <summary>
	/// Enables the muzzle only while attacking with the pistol holding more than one round; every
	/// other case, including the revolver and the machine gun, broadcasts disable.
	/// </summary>
	void MuzzuleManagement()
	{
		if(WeaponChangeScript.WeaponNo==1 && WeaponChangeScript.IsAttacking && PistolAmmo > 1)
		{
			BroadcastMessage("EnableMuzzle",SendMessageOptions.DontRequireReceiver);print("Enable Msg Sent");
		}
		else 
		{
			BroadcastMessage("DisableMuzzle",SendMessageOptions.DontRequireReceiver);print(" Dis Msg Sent");				

		}
		
	}
	/// <summary>
	/// A WeaponNo outside 1 to 3 leaves the text unchanged.
	/// </summary>
	void ResetAmmo()
	{
		if(WeaponChangeScript.WeaponNo ==1)
		{
			AmmoText.text=string.Empty+PistolAmmo;
		}
		if(WeaponChangeScript.WeaponNo ==2)
		{
			AmmoText.text=string.Empty+RevolverAmmo;
		}
		if(WeaponChangeScript.WeaponNo ==3)
		{
			AmmoText.text=string.Empty+MachineGunAmmo;
		}
	}
	void PlayEmptyGunSound()
	{
		if(WeaponChangeScript.IsAttacking && WeaponChangeScript.WeaponNo==1 && PistolAmmo==0)
		{
			GetComponent<AudioSource>().PlayOneShot(EmptyPistolFire);
		}
		if(WeaponChangeScript.IsAttacking && WeaponChangeScript.WeaponNo==2 && RevolverAmmo==0)
		{
			GetComponent<AudioSource>().PlayOneShot(EmptyRevolverFire);
		}
		if(WeaponChangeScript.IsAttacking && WeaponChangeScript.WeaponNo==3 && MachineGunAmmo==0)
		{
			GetComponent<AudioSource>().PlayOneShot(EmptyMachineGunFire);
		}
	}
	/// <summary>
	/// Like firing, the reload clip plays on each frame ReloadWeapon is true.
	/// </summary>
	void PlayReloadSound()
	{
	if(WeaponChangeScript.ReloadWeapon && WeaponChangeScript.WeaponNo==1)
		{
			GetComponent<AudioSource>().PlayOneShot(ReloadPistol);
		}
		if(WeaponChangeScript.ReloadWeapon && WeaponChangeScript.WeaponNo==2)
		{
			GetComponent<AudioSource>().PlayOneShot(ReloadRevolver);
		}
		if(WeaponChangeScript.ReloadWeapon && WeaponChangeScript.WeaponNo==3)
		{
			GetComponent<AudioSource>().PlayOneShot(ReloadMachineGun);
		}

	}	
	void PlayZombiDeathSound()
	{
		GetComponent<AudioSource>().PlayOneShot(ZombiesDeath);
	}	
	void PlayZombiesSound()
	{
		GetComponent<AudioSource>().PlayOneShot(ZombieAttackedSound);
	}	
}
