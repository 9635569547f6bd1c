/*
 * Spins the object about its own up axis at Speed degrees per second. When Deactivate or Activate
 * runs, MusicBtn is hidden or shown after a 0.2 second delay.
 */
using UnityEngine;

public class SettingRotate : MonoBehaviour 
{
	
	public float Speed;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(gameObject.activeSelf)
		{
			transform.Rotate (Vector3.up * Speed * Time .deltaTime);
		}
	}
	
	
	
	void Deactivate()
	{
		// These delays use scaled time, so at a time scale of 0 they never fire.
		Invoke ("DeactiveMore" , 0.1f);
			Invoke ("DeactiveMusic" , 0.2f);
	}
	
	void Activate()
	{
		Invoke ("ActiveMore" , 0.3f);
		Invoke ("ActiveMusic" , 0.2f);
	}
	
	void ActiveShop()
	{

	}
	
	void ActiveMore()
	{
		
	}
	
	void ActiveMusic()
	{
		MusicBtn.SetActive(true);
	}
	
	void DeactiveShop()
	{
		
	}
	
	void DeactiveMore()
	{
		
	}
	
	void DeactiveMusic()
	{
		MusicBtn.SetActive(false);
	}
	
	
	public GameObject MusicBtn;
}
