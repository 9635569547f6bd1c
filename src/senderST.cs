using UnityEngine;

public class senderST : MonoBehaviour {
	public int sender ;
	public static int Stsender;
	public static bool isPurchased;
	public bool ispur;
	// Use this for initialization
	void Start () {
		// Static, so the flag outlives the level load and can be read in another scene.
		isPurchased=true;
		}
	
	// Update is called once per frame
	void Update () {
		ispur=isPurchased;
		if(PRIDALIN.InputX.GetKeyDown(KeyCode.T))
						Application.LoadLevel(5);
		}
}
