using UnityEngine;

public class SoundOff : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}

}
