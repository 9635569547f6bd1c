using UnityEngine;
using PRIDALIN;
/// <summary>
/// Weapon shop screen: steps through 24 showcase weapons, buys them, saves them to PlayerPrefs, and
/// loads the mission scene.
/// </summary>
public class WeaponSelect : MonoBehaviour {
	//to buy or to use
	public GameObject[] WeaponShowcase;
	/// <summary>
	/// Saved format is weapon names each followed by '#'; an empty string means nothing owned yet.
	/// </summary>
	public string WeaponString = "4SmallGun02#";
	
	public static int PurchasedWeapID = 0;
	//index
	public int index = 0;
	
	//Coins
	public int RemainCoins;
	
	public GameObject InventoryBox;
	public GameObject WeapDetail;
	public GameObject StartMission;
	public static bool CanPlay;
	public GameObject NextButton;
	public GameObject PreButton;
	public GameObject Back;
	//Check weapon is in inventory or not
	public string[] WeaponInvNameArray;
	/// <summary>
	/// Static so WeaponDetail can read ownership of the weapon currently shown.
	/// </summary>
	public static bool isPurchased;
	
	//LoadNextScene
	public bool nextlevel = false;
	public TextMesh progressText;
	AsyncOperation async;
	public float prog;
	public GameObject LoadingBar;
	//for progress bar
	public Vector3 XFactor2;
	public int ReqCoinForWeapon;
	
	/// <summary>
	/// //to run for update check;
	/// </summary>
	public bool canPurchaseHere;
	public bool isPurchased2;
	// Use this for initialization
	void Start () {
		//start
		//progress bar
		XFactor2.x = 0;
		XFactor2.x = LoadingBar.transform.localScale.x;
		//saved from new weapon enables the play
		WeaponString = PlayerPrefs.GetString("WeaponSaved");
		
		// With nothing saved the start button is hidden and CanPlay stays false, so a new player's
		// coins are taken as 500.
		if(WeaponString == string.Empty)
		{
			if(StartMission.activeSelf)
			{
				StartMission.SetActive(false);
				CanPlay = false;
			}
		}
		else
		{	
			CanPlay = true;
		}
		
		//activate current weapon
		if(WeaponShowcase[index].activeSelf != true)
		{
			WeaponShowcase[index].SetActive(true);				
		}
		
		//Weapon Text Details
		Invoke("FindActiveWeapon",0.01f);
		
		// Splitting at 0.1 s and the ownership check at 0.11 s keeps the array filled before it is
		// searched.
		Invoke("GenerateWeapNameArray",0.1f);
		Invoke("DeactiveWeaponBoxForPur",0.11f);
		
	}//eof
	
	void DeactiveWeaponBoxForPur()
	{
		string currweap = WeaponShowcase[index].name;
		// The last entry is skipped because the string ends with '#', which leaves an empty final
		// element. With an empty array isPurchased is left unchanged.
		for(int i = 0; i< (WeaponInvNameArray.Length - 1); i++)
		{
			if(currweap == WeaponInvNameArray[i])
			{
				isPurchased = true;
				break;
			}
			else
			{
				isPurchased = false;
			}
		}
	}
	
	void GenerateWeapNameArray()
	{
		//split the saved string with # into array
		WeaponInvNameArray = WeaponString.Split(new char[] {'#'});	
	}//EOF
	//for testing save set to default
	void DefaultWeaponSave()
	{
		PlayerPrefs.SetString("WeaponSaved",string.Empty);
		PlayerPrefs.Save();
	}//eof
	
	
	void LoadNextLevel2(int LevelNo)
	{
		//Defualt scene is 3
		LevelNo = 3;
		// Always loads scene 3.
		async = Application.LoadLevelAsync(3);//progress
		nextlevel = true;
	}
	// Update is called once per frame
	void Update () {
		isPurchased2 = isPurchased;
		canPurchaseHere = WeaponDetail.CanPurchase;
		//onNexLevelStart
		if(nextlevel)
		{
			XFactor2.x = LoadingBar.transform.localScale.x;
			progressText.text = "Loading: "+Mathf.Ceil(async.progress*100)+"%";
			// Progress 0..100 divided by 133.33 gives a bar scale from 0 to 0.75; async.progress
			// also stops below 1 until the scene activates.
			XFactor2.x = Mathf.Ceil(async.progress*100)/133.33f;
			LoadingBar.transform.localScale = XFactor2;
		}
		
		
		//if from the inventory the weapone is not purchased than only show the coin or purchase box
		//for miltiple weapon
		if(isPurchased2)
		{
			if(InventoryBox.activeSelf)
			{
				InventoryBox.SetActive(false);
			}
		}
		else
		{
			if(!isPurchased && WeaponDetail.CanPurchase)
			{
				if(InventoryBox.activeSelf == false)
				{
					InventoryBox.SetActive(true);
				}
			}
			else if(!isPurchased && WeaponDetail.CanPurchase == false)
			{
				if(InventoryBox.activeSelf)
				{
					InventoryBox.SetActive(false);
				}
			}
		}
		
		//Touch
		if(InputX.GetMouseButtonDown(0) || (InputX.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
		{
			//touch ray hit
			Ray ray = GetComponent<Camera>().ScreenPointToRay(InputX.mousePosition);
			RaycastHit hit = new RaycastHit();	
			if(Physics.Raycast(ray,out hit))
			{
				Debug.DrawLine(transform.position,ray.direction*1000,Color.yellow);
				//Back
				if(hit.transform.gameObject.name == "Back")
				{
					Invoke("LoadPrevoiusLevel",0.3f);
				}
				
				//Prevoius
				if(hit.transform.gameObject.name == "Prevoius")
				{
					//activate the currnt object
					index--;
					Invoke("ActiveCurrnetWeapon",0.01f);
					
					//deactive the object that is next if any to be active
					if(index == -1)
						index = 23;
					
					Invoke("DeactiveNextWeapon",0.02f);
					
					//deactive the previous if any
					Invoke("DeactivePreviousWeapon",0.02f);
					
					// Runs at 0.001 s so ownership is set again for the new index before its
					// activation at 0.01 s.
					Invoke("DeactiveWeaponBoxForPur",0.001f);
				}
				
				//Next
				if(hit.transform.gameObject.name == "Next")
				{
					//activate the currnt object
					index++;
					Invoke("ActiveCurrnetWeapon",0.001f);
					//deactive the object that is next if any to be active
					if(index == 24)
					{
						index = 0;	
					}
					
					Invoke("DeactivePreviousWeapon",0.02f);
					
					Invoke("DeactiveWeaponBoxForPur",0.001f);
				}
				//LET"s kill
				if(hit.transform.gameObject.name == "LetsKill")
				{
					Invoke("LoadLevelSelectionLevel",0.4f);
					
					//disable all the other functionality
					Back.GetComponent<Collider>().enabled = false;
					NextButton.GetComponent<Collider>().enabled = false;
					PreButton.GetComponent<Collider>().enabled = false;
					StartMission.GetComponent<Collider>().enabled = false;
				}
				
				
				//Inventory
				if(hit.transform.gameObject.name == "inventory")
				{
					WeaponInventoryAndSwitch.isNewWeapon = true;
					
					PurchasedWeapID = index;
					
					//Weapon save
					WeaponString = WeaponString + WeaponShowcase[index].name+"#";
					
					PlayerPrefs.SetString("WeaponSaved",WeaponString);
					PlayerPrefs.Save();
					print("Fetched  =>"+PlayerPrefs.GetString("WeaponSaved"));
					
					//deactive the inventory box
					InventoryBox.SetActive(false);
					
					//remove coin on Purchase
					Invoke("RemainCoinAfterPurchase",0.01f);
					//purchase
					isPurchased = true;
					
					//call on weapondetail
					WeapDetail.SendMessage("GetReminCoinAfterPurchase");
					
					GenerateWeapNameArray();
					
					if(StartMission.activeSelf != true)
					{
						StartMission.SetActive(true);
					}
										
				}
			}
		}
		
	}//EOF
	
	void LoadLevelSelectionLevel()
	{
		LoadNextLevel2(3);
	}
	
	//Loading Screen
	void LoadPrevoiusLevel()
	{
		Application.LoadLevel(1);
	}//eof
	
	
	void DisableColliderOnPlay()
	{
		Back.GetComponent<Collider>().enabled = false;
		NextButton.GetComponent<Collider>().enabled = false;
		PreButton.GetComponent<Collider>().enabled = false;
		StartMission.GetComponent<Collider>().enabled = false;
		//disable the rotating obj
		WeaponShowcase[index].GetComponent<WeaponRotate>().enabled = false;
	}
	
	void EnableColliderOnStart()
	{
		Back.GetComponent<Collider>().enabled = true;
		NextButton.GetComponent<Collider>().enabled = true;
		PreButton.GetComponent<Collider>().enabled = true;
		StartMission.GetComponent<Collider>().enabled = true;
	}
	
	
	//Save the new coins
	void SaveRemainCoins()
	{
		PlayerPrefs.SetInt("CoinEarned",RemainCoins);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// The price comes from the tag. With 500 starting coins, buying a 500Coins weapon saves 0.
	/// </summary>
	void RemainCoinAfterPurchase()
	{
		//Get saved Coins
		if(CanPlay)
		{
			RemainCoins = PlayerPrefs.GetInt("CoinEarned");
		}
		else
		{
			// A first purchase starts from 500 coins, matching WeaponDetail.CanMissionStart.
			RemainCoins = 500;
		}
		
		if(WeaponShowcase[index].tag == "1000Coins")
		{
			print("weapon Tag"+WeaponShowcase[index].tag);
			RemainCoins = RemainCoins - 1000;
			
			SaveRemainCoins();
		}
		else if(WeaponShowcase[index].tag == "700Coins")
		{
			print("weapon Tag"+WeaponShowcase[index].tag);
			RemainCoins = RemainCoins - 700;
			
			SaveRemainCoins();
		}
		else if(WeaponShowcase[index].tag == "600Coins")
		{
			print("weapon Tag"+WeaponShowcase[index].tag);
			RemainCoins = RemainCoins - 600;
			
			SaveRemainCoins();
		}
		else if(WeaponShowcase[index].tag == "500Coins")
		{
			print("weapon Tag"+WeaponShowcase[index].tag);
			RemainCoins = RemainCoins - 500;
			SaveRemainCoins();
		}
		
		// After any purchase, later purchases read the saved balance.
		CanPlay = true;
	}
	
	
	
	void ActiveCurrnetWeapon()
	{
		//activate the currnt object
		if(WeaponShowcase[index].activeSelf != true)
		{
			WeaponShowcase[index].SetActive(true);
			//Weapon Text Details only if the obj is active
			Invoke("FindActiveWeapon",0.001f);
		}
	}
	void DeactivePreviousWeapon()
	{
		// Index before the current one, wrapping: index 0 gives 23.
		int x = index-1;
		if(index == 0)
		{
			x = 23;	
		}
		if(WeaponShowcase[x].activeSelf)
		{
			WeaponShowcase[x].SetActive(false);
		}
	}//EOF
	
	void DeactiveNextWeapon()
	{
		// Index after the current one, wrapping: index 23 gives 0.
		int x = index+1;
		if(index == 23)
		{
			x = 0;	
		}
		if(WeaponShowcase[x].activeSelf)
		{
			WeaponShowcase[x].SetActive(false);
		}
	}//EOF
	
	//Util for weapon detail
	void FindActiveWeapon()
	{
		//pass the weapon Details index
		WeapDetail.SendMessage("CurrWeaponDetail",WeaponShowcase[index].tag);
	}//EOF
}
