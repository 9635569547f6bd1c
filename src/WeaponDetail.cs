/*
 * Runs the weapon detail panel on the weapon selection screen. WeaponSelect sends CurrWeaponDetail
 * with the shown weapon's tag, which fills the ammo, damage and price texts and stores the tag.
 * Start loads the coin balance into TempCoins shortly after the scene begins. Each Update then
 * reprices the stored tag, refreshes the status text and toggles the LockBox.
 */
using UnityEngine;

public class WeaponDetail : MonoBehaviour {
	public TextMesh NoOfAmmo;
	public TextMesh DamageFactor;
	public TextMesh Coins;

	public bool TempCanPlay;
	
	/// <summary>
	/// Static, so every WeaponDetail shares one balance; the purchase checks and lock tiers all
	/// read it.
	/// </summary>
	public static int TempCoins;
	public int tempCoin2;
	public string weaponTag;
	//LockBox
	public GameObject LockBox;
	
	//collected Coins
	public TextMesh CollectedCoins;
	public int RemainCoins;
	
	//Check
	public int ReqCoins;
	/// <summary>
	/// Static and written only in SetCurrentWeaponCoin; WeaponSelect reads it to show or hide the
	/// purchase box.
	/// </summary>
	public static bool CanPurchase;
	public TextMesh CurrentWeapStatus;
	public bool CanPurchase2;
	public bool isPurchase2;

	void Awake () {
	}//eof
	
	/// <summary>
	/// A balance below the price always clears CanPurchase. With enough coins it is set only while
	/// WeaponSelect.isPurchased is false; otherwise it keeps its last value. Any other tag leaves
	/// ReqCoins and CanPurchase unchanged.
	/// </summary>
	void SetCurrentWeaponCoin()
	{
		if(weaponTag == "1000Coins")
		{
			ReqCoins = 1000;
			
			
			if(tempCoin2 < ReqCoins)
			{
				CanPurchase = false;
							
			}
			else
			{
				if(!WeaponSelect.isPurchased)
					CanPurchase = true;
			}
		}
		
		if(weaponTag == "700Coins")
		{
			ReqCoins = 700;
			if(tempCoin2 < ReqCoins)
			{
				CanPurchase = false;
			}
			else
			{
				if(!WeaponSelect.isPurchased)
					CanPurchase = true;
			}
		}
		
		if(weaponTag == "600Coins")
		{
			ReqCoins = 600;
			if(tempCoin2 < ReqCoins)
			{
				CanPurchase = false;
			}
			else
			{
				if(!WeaponSelect.isPurchased)
					CanPurchase = true;
			}
		}
		
		if(weaponTag == "500Coins")
		{
			ReqCoins = 500;
			if(tempCoin2 < ReqCoins)
			{
				CanPurchase = false;
			}
			else
			{
				CurrentWeapStatus.text = string.Empty;
				if(!WeaponSelect.isPurchased)
					CanPurchase = true;
			}
		}
	}//EOF
	
	
	
	void WeaponTextManage()
	{
		// Reads the copies taken at the start of Update, so CanPurchase2 holds the value from
		// before this frame's SetCurrentWeaponCoin.
		if(!isPurchase2 && CanPurchase2)
		{
			if(CurrentWeapStatus.text != "purchase now")
			{
				CurrentWeapStatus.text = "purchase now";
			}
		}
		else if(isPurchase2)
		{
			if(CurrentWeapStatus.text != "purchased")
			{
				CurrentWeapStatus.text = "purchased";
			}
		}
		else if(!CanPurchase2 && CurrentWeapStatus.text != "Not enough coins")
		{
			CurrentWeapStatus.text = "Not enough coins";
		}
	}//EOF
	void CanMissionStart()
	{
		TempCanPlay = WeaponSelect.CanPlay;
		// With no saved inventory the balance starts at 500 instead of the stored value.
		if(TempCanPlay)
		{
			TempCoins = PlayerPrefs.GetInt("CoinEarned");
			CollectedCoins.text = ""+TempCoins;
		}
		else
		{
			TempCoins = 500;
			CollectedCoins.text = ""+TempCoins;
		}	
	}//eof
	void Start () {
		Invoke("CanMissionStart",0.01f);
	}//eof
	
	// Update is called once per frame
	void Update () {
		
		tempCoin2 = TempCoins;
		CanPurchase2 = CanPurchase;
		isPurchase2 = WeaponSelect.isPurchased;
		
		SetCurrentWeaponCoin();
		
		WeaponTextManage();
		UnLockedWeapon();
	}//eof
	
	//it is called from WeaponSelect.cs
	void GetReminCoinAfterPurchase()
	{
		
		// Waits 0.05 s so the read comes after WeaponSelect's RemainCoinAfterPurchase, invoked at
		// 0.01 s, has saved the reduced balance.
		Invoke("GetSavedCoin",0.05f);
	}//eof
	
	
	void GetSavedCoin()
	{
		RemainCoins = PlayerPrefs.GetInt("CoinEarned");
		CollectedCoins.text = ""+RemainCoins;
		TempCoins = RemainCoins;
	}//eof
	
	void UnLockedWeapon()
	{
		CollectedCoins.text = ""+TempCoins;
		
		// Unlocks each weapon priced at or below the balance. For example, 650 coins hides the
		// LockBox for 500Coins and 600Coins and shows it for the rest; from 1000 coins it is
		// hidden for all weapons, and below 500 it is shown for all.
		if(TempCoins < 500)
		{
			if(LockBox.activeSelf == false)
			{
				LockBox.SetActive(true);
			}
		}
		else if (TempCoins >= 500 && TempCoins < 600)
		{
			if(weaponTag == "500Coins")
			{
				if(LockBox.activeSelf)
				{
					LockBox.SetActive(false);
				}
			}
			else
			{
				if(LockBox.activeSelf == false)
					LockBox.SetActive(true);
			}
		}
		else if(TempCoins >= 600 && TempCoins < 700)
		{
			if(weaponTag == "600Coins" || weaponTag == "500Coins")
			{
				if(LockBox.activeSelf)
				{
					LockBox.SetActive(false);
				}
			}
			else
			{
				if(LockBox.activeSelf == false)
					LockBox.SetActive(true);
			}
		}
		else if(TempCoins >= 700 && TempCoins < 1000)
		{
			if(weaponTag == "700Coins" || weaponTag == "600Coins" || weaponTag == "500Coins")
			{
				if(LockBox.activeSelf)
				{
					LockBox.SetActive(false);
				}
			}
			else
			{
				if(LockBox.activeSelf == false)
					LockBox.SetActive(true);
			}
		}
		else if(TempCoins >= 1000)
		{
			if(LockBox.activeSelf)
				LockBox.SetActive(false);
		}
	}//eof

	void CurrWeaponDetail(string WeapTag)
	{
		// Stored so the next Update prices and locks the newly shown weapon.
		weaponTag = WeapTag;
		if(WeapTag == "1000Coins")
		{
			NoOfAmmo.text  ="NUMBER\nOF AMMO :30";
			DamageFactor.text = "DAMAGE\nFACTOR :6X";
			Coins.text = "COINS :1000 ";
		}
		if(WeapTag == "700Coins")
		{
			NoOfAmmo.text  ="NUMBER\nOF AMMO :20";
			DamageFactor.text = "DAMAGE\nFACTOR :4X";
			Coins.text = "COINS :700 ";
		}
		if(WeapTag == "600Coins")
		{
			NoOfAmmo.text  ="NUMBER\nOF AMMO :12";
			DamageFactor.text = "DAMAGE\nFACTOR :2X";
			Coins.text = "COINS :600 ";
		}
		if(WeapTag == "500Coins")
		{
			NoOfAmmo.text  ="NUMBER\nOF AMMO :6";
			DamageFactor.text = "DAMAGE\nFACTOR :1X";
			Coins.text = "COINS :500 ";
		}
	}//eof
	
}
