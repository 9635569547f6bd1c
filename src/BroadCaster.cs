using UnityEngine;

public class BroadCaster : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {	
	}
	/// <summary>
	/// These are private, so they can be reached only by name through Unity messages such as
	/// SendMessage.
	/// </summary>
	void DisableSoundSource()
	{
		gameObject.GetComponent<AudioSource>().enabled=false;
	}
	void EnableSoundSource()
	{
		gameObject.GetComponent<AudioSource>().enabled=true;
	}
}
