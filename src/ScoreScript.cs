/*
 * Keeps score and coin totals in static fields and shows them on two TextMeshes. Each time this
 * component starts, coins are loaded from the saved "CoinEarned" value and the score restarts at
 * zero.
 */
using UnityEngine;

public class ScoreScript : MonoBehaviour
{
	public TextMesh ScoreText;
	public TextMesh CoinText;
	               
	public static int StaticScore = 0;
	
	public static int Coins;
	
	public AudioClip CoinSound;

	// Use this for initialization
	void Start () 
	{
		ScoreText.text = "SCORE :00";
		
		StaticScore = 0;
		
		FetchSavedCoins();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void CoinRecieved(int CoinRcvd)
	{
		
		GetComponent<AudioSource>().PlayOneShot(CoinSound );
		
		Coins += CoinRcvd;
		
		CoinText.text = "" + Coins;
		
	}

	void ScoreManagement(int point)
	{
		StaticScore += point; 
		
		ScoreText.text = "Score: " + StaticScore;
		
		// Every score point also counts as a coin: 10 points adds 10 to both totals.
		Coins += point;
		
		
		CoinText.text = "" + Coins;
		
	}

	void FetchSavedCoins()
	{
		// GetInt returns 0 when the key has never been saved.
		Coins =	PlayerPrefs.GetInt("CoinEarned");

		CoinText.text = "" + Coins ;
	}
	
}
