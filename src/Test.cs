/*
 * Exercises EncryptedPlayerPrefs. With Fetch off it writes a string, an int and a float and saves
 * them. With Fetch on it reads them back, printing each value, or a Tampered message when a getter
 * returns false.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
	public bool Fetch;
	/// <summary>
	/// Holds the fetched string that OnGUI draws; only the fetch branch assigns it.
	/// </summary>
	string outData;
	
	// Use this for initialization
	void Start()
	{
		EncryptedPlayerPrefs.Prefs.Init();
		EncryptedPlayerPrefs.Prefs.Init();
		
		// Set data
		if (Fetch == false){
		EncryptedPlayerPrefs.Prefs.SetString("StringKey", "In the end");
		EncryptedPlayerPrefs.Prefs.SetInt("IntKey", 534);
		EncryptedPlayerPrefs.Prefs.SetFloat("FloatKey", 14.678f);
		// Save data
		EncryptedPlayerPrefs.Prefs.Save();
		}else
		{
		
		// Get data back from repository
		
			if(EncryptedPlayerPrefs.Prefs.GetString("StringKey", out outData))
				print("String : "+ outData);
				else
					print("String Tampered");
			
			int outData2;
			if(EncryptedPlayerPrefs.Prefs.GetInt("IntKey", out outData2))
				print("Int : "+ outData2);
				else
					print("Int Tampered");
			float outData3;
			if(EncryptedPlayerPrefs.Prefs.GetFloat("FloatKey", out outData3))
				print("Float : "+ outData3);
			else print("Float Tampered");
			
		}

	}

	// Update is called once per frame
	void Update()
	{
		
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect (0, 0, Screen.width, Screen.height), outData);
	}

}
