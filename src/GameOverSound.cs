using UnityEngine;

public class GameOverSound : MonoBehaviour 
{

	// Use this for initialization
	void Start ()
	{
		// Applies the sound setting to all audio through the listener volume: on is 1, off is 0.
		if (StartScript.IsSoundOn==true)
		{
			AudioListener.volume =1;
			
		}
		else if(StartScript.IsSoundOn==false)
		{
			AudioListener.volume =0;
			
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
