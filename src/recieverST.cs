using UnityEngine;

public class recieverST : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		// Reads a static flag that senderST sets, then clears it so the purchase is handled only
		// once.
		if(senderST.isPurchased){
			print("Added");
			senderST.isPurchased=false;
		}
		else
		{
			print("Redundancy");
		}
	}
	
	// Update is called once per frame
	void Update () {
	if(PRIDALIN.InputX.GetKeyDown(KeyCode.Y))
			Application.LoadLevel(4);
	}

}
