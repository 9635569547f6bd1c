/*
 * On start, shows a bottom-centred horizontal banner ad that slides in from the left and fades
 * out, but only when the loaded scene index is 3 or 4; any other scene gets no ad.
 */
using UnityEngine;

public class AndroidAdmob : MonoBehaviour {
	// Use this for initialization
	void Start () {  
		if (Application.loadedLevel == 3 || Application.loadedLevel == 4) {
			Debug.Log ("Unity Calling Start");
			AdvertisementHandler.Instantiate ("YOUR_ADMOB_AD_UNIT_ID", AdvertisementHandler.AdvSize.BANNER, AdvertisementHandler.AdvOrientation.HORIZONTAL, AdvertisementHandler.Position.BOTTOM, AdvertisementHandler.Position.CENTER_HORIZONTAL, false, 
			                                  AdvertisementHandler.AnimationInType.SLIDE_IN_LEFT, AdvertisementHandler.AnimationOutType.FADE_OUT, AdvertisementHandler.LevelOfDebug.LOW);
			// Ads are switched on only after the banner has been set up by Instantiate.
			AdvertisementHandler.EnableAds ();
		}
	}
		// Update is called once per frame
	void Update () {

	}

}
