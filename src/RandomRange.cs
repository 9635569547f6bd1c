using UnityEngine;
using PRIDALIN;

public class RandomRange : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(InputX.GetKeyDown(KeyCode.G))
		{
			// Integer Random.Range excludes the upper bound, so this prints 0 to 31.
			print ("Random No " + Random.Range (0,32));
		}
	
	}
}
