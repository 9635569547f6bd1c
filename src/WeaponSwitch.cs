/*
 * Keeps gun objects in lists and saves picked-up gun names to PlayerPrefs under "ItemAdded" as one
 * '*'-separated string, which is read back into wwww at start and after each pickup. Keys N, M and
 * J move a fixed GunList entry into GunInventory, hide it, and schedule a save and then a reload;
 * V loads scene 1. PreInd and CurrInd step the list indices cyclically.
 */
using UnityEngine;
using System.Collections.Generic;


public class WeaponSwitch : MonoBehaviour {
	
	public GameObject[] Guns;				//List of All Game Guns
	public bool[] PurchasedGuns;			//Status of Puchased Gun
	public int CurrentGunListIndex;			//for Currnet gun in gun list 
	public int PreGunListIndex;				//for Previous  gun in gun list
	public int AwailGun,AwailableWeap;
	public int NewGunID,OldGunID;
	public static bool isWeapAwail;
	public List<GameObject> GunList=new List<GameObject> ();		
	public List<GameObject> GunInventory=new List<GameObject> ();
	public string temp=string.Empty;
	public string[] wwww;
	public GameObject temp1;
	public string Name1;
	void Start(){
		Invoke("GetInventory",0.03f);
	}
	private void ActivateWeapon () {
		for (int i = 0; i<(wwww.Length-1); i++) {
				}
				
				GameObject temp1;
			}
	void Update () {
		if(PRIDALIN.InputX.GetKeyDown(KeyCode.V))
		{
			Application.LoadLevel(1);
		}
		
		if(PRIDALIN.InputX.GetKeyDown(KeyCode.N)){
			// Each key uses a fixed GunList slot, so GunList needs at least six entries before M
			// is pressed (index 5); otherwise this throws.
			GunInventory.Add(GunList[0]);
			if(GunList[0].activeSelf){
				GunList[0].SetActive(false);
		}
			print("No of Gun "+GunInventory.Count);
			AwailGun=GunInventory.Count;
			Invoke("PreInd",0.03f);
			Name1 =GunList[0].name;
			// Saving at 0.02 s runs before the reload at 0.03 s, so GetInventory reads back a
			// string that already includes Name1.
			Invoke("SaveInventoryItem",0.02f);
			Invoke("GetInventory",0.03f);

		}
		if(PRIDALIN.InputX.GetKeyDown(KeyCode.M)){
			GunInventory.Add(GunList[5]);
			if(GunList[5].activeSelf){
				GunList[5].SetActive(false);
		}
			print("No of Gun "+GunInventory.Count);
			AwailGun=GunInventory.Count;
			Invoke("PreInd",0.03f);
			Name1 =GunList[5].name;
			Invoke("SaveInventoryItem",0.02f);
			Invoke("GetInventory",0.03f);
		}
		if(PRIDALIN.InputX.GetKeyDown(KeyCode.J)){
			GunInventory.Add(GunList[1]);
			if(GunList[1].activeSelf){
				GunList[1].SetActive(false);
		}
			print("No of Gun "+GunInventory.Count);
			AwailGun=GunInventory.Count;
			Invoke("PreInd",0.03f);
			Name1 =GunList[1].name;
			Invoke("SaveInventoryItem",0.02f);
			Invoke("GetInventory",0.03f);
		}
		
	}
	
	
	private void AddDefaultGunToList () // When a Game is open this Default Gun will be Open in Player's Hand.
	{
		GunList.Add(Guns[3]);
		if(!Guns[3].activeSelf){
			Guns[3].SetActive(true);
		}
		print("No of Gun "+GunList.Count);
		AwailGun=GunList.Count;
		
	}
	private void SaveInventoryItem () {
		// temp holds whatever GetInventory last loaded, so names pile up across sessions; saving
		// "A" then "B" from empty gives "A*B*".
		temp=temp+Name1+"*" ;
		
		PlayerPrefs.SetString("ItemAdded",temp);
		print("gun==>"+temp);

	}
	private void GetInventory () {
		temp=PlayerPrefs.GetString("ItemAdded");
		// The trailing separator leaves an empty last element: "A*B*" splits into "A", "B" and "".
		// An unset key gives "", which splits into one empty element.
		wwww=temp.Split('*');
		}
		
	
	private void AddNewGun () //When Player Buy a New Gun 
	{
		if(isWeapAwail) {
			
			NewGunID=WeaponSelect.PurchasedWeapID;
			print ("New gun"+NewGunID);
			// The purchased ID indexes Guns directly, and clearing the flag keeps one purchase
			// from being added twice.
			GunList.Add(Guns[NewGunID]);
			print("No of Gun "+GunList.Count);
			AwailGun=GunList.Count;
			isWeapAwail=false;
		}
		
	}
	
	private void FindPurchasedGun() //Check all purhased gun when game started
	{
		for(int i=0;i<24; i++) {
			
			if(PurchasedGuns[i])
			{
				print("Purchased Gun "+i);
				
			}
			else {
				continue;
			}
				
			
		}
			
				
	}
	
	
	void SwitchWeaponByList()
	{
		
		AwailGun=GunList.Count;
		
		if(AwailGun > 1) {
		}
				
	}
	
	private void PreInd () //Previous gun List Index
	{
		if(CurrentGunListIndex ==0) {
			// Wraps to the last slot: with three guns, current index 0 gives previous index 2.
			PreGunListIndex=(GunList.Count-1);
			
		}
		else {
			PreGunListIndex=CurrentGunListIndex-1;
		}
	}
	
	
	private void CurrInd () //Current gun List Index
	{
		// Wraps on AwailGun, not GunList.Count: with AwailGun 3, index 2 goes back to 0.
		if(CurrentGunListIndex == AwailGun-1) {
			
			CurrentGunListIndex=0;
		}
		else {
			CurrentGunListIndex=CurrentGunListIndex+1;
		}
	}
	
	private void ActiveGunFromList ()
	{
		if(! GunList[CurrentGunListIndex].activeSelf ){
		GunList[CurrentGunListIndex].SetActive(true);
		}
		
	}
	
	
	private void DeactiveGunFromList ()
	{
		
		if(GunList[PreGunListIndex].activeSelf) {
			GunList[PreGunListIndex].SetActive(false);
		}
		
	}
	
}
