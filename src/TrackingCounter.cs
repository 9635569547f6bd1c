using UnityEngine;

public class TrackingCounter : MonoBehaviour {

	/// <summary>
	/// Public so the count shows in the Inspector; starts at zero.
	/// </summary>
	public int KillCounter = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void KilledCounter()
	{
	}
}
