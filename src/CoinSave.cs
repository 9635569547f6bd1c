using UnityEngine;

public class CoinSave : MonoBehaviour 
{
	public int CurrnetCoins;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}


	//-------------------------PlayerPrefrences---------------//
	void GetCurrentCoins()
	{
		// Reads the total that GameOver.SaveCoins writes under the same "CoinEarned" key.
		CurrnetCoins = PlayerPrefs.GetInt("CoinEarned");
		print ("Currnet Coins " + CurrnetCoins);
	}

}
