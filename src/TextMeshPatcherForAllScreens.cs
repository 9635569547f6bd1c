/*
 * Once at start, scales the TextMesh font size by screen width against 2000 pixels; on a
 * 1000-pixel-wide screen, size 40 becomes 20.
 */
using UnityEngine;

public class TextMeshPatcherForAllScreens : MonoBehaviour {

	private float IdealScreenWidth = 2000;

	// Use this for initialization
	void Start () {
		float currentScreenWidth = Screen.width;
		TextMesh txt = this.gameObject.GetComponent<TextMesh> ();
		if (txt != null)
		{
			txt.fontSize = (int)((double)currentScreenWidth / IdealScreenWidth * txt.fontSize);   
		}

	}
	
}
