// Stand-in for the AdMob banner plug-in (AdvertisementHandler) that AndroidAdmob and DisableAdd call.
// It shows no real ad: it logs each call.
using UnityEngine;

public static class AdvertisementHandler
{
	public enum AdvSize { BANNER }
	public enum AdvOrientation { HORIZONTAL }
	public enum Position { BOTTOM, CENTER_HORIZONTAL }
	public enum AnimationInType { SLIDE_IN_LEFT }
	public enum AnimationOutType { FADE_OUT }
	public enum LevelOfDebug { LOW }

	public static void Instantiate(string adUnitId, AdvSize size, AdvOrientation orientation, Position vertical, Position horizontal,
		bool testMode, AnimationInType animationIn, AnimationOutType animationOut, LevelOfDebug debugLevel)
	{
		Debug.Log("AdMob: " + size + " banner made at " + vertical + " " + horizontal);
	}

	public static void EnableAds()
	{
		Debug.Log("AdMob: banner shown");
	}

	public static void DisableAds()
	{
		Debug.Log("AdMob: ads disabled");
	}
}
