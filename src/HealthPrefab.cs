/*
 * Handles the position messages sent upward by GotHealth and GotCoins, moving CoinCube2 or
 * CoinCube to that local position and reactivating it if hidden.
 */
using UnityEngine;

public class HealthPrefab : MonoBehaviour 
{

	public GameObject CoinCube2;
	public GameObject CoinCube;
	// Use this for initialization
	void Start ()
	 {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void HealthPrefabMade1(Vector3 Pos)
	{
		CoinCube2.transform.localPosition = Pos;
		if(CoinCube2.activeSelf==false)
		{
			CoinCube2.SetActive(true);
		}


		
	}

	void CoinPrefabMade1(Vector3 Pos)
	{
		
		CoinCube.transform.localPosition =Pos;
		if(CoinCube.activeSelf==false)
		{
				CoinCube.SetActive(true);
		}
		
		
		
	}
}
