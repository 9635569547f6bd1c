using UnityEngine;

public class Ttest2 : MonoBehaviour {

	public GameObject BTarget;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

		// Polled in Update, so the B press is checked once per frame.
		if(PRIDALIN.InputX.GetKeyDown(KeyCode.B))
		{

		}
	}
}
