using UnityEngine;

public class SmallUI2 : MonoBehaviour 
{
	// Use this for initialization
	public GameObject ScoreBG;
	public TextMesh Score;

	public GameObject CoinBG;
	public TextMesh Coin;

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
