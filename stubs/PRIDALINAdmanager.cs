// Stand-in for the maker's ad manager (PRIDALIN.Ads.PRIDALINAdmanager) that LevelManager and the
// start alert call. It shows no real ad: it keeps whether ads may show and logs each request.
using UnityEngine;

namespace PRIDALIN.Ads
{
	public class PRIDALINAdmanager
	{
		static PRIDALINAdmanager instance;
		bool adsShown = true;

		public static PRIDALINAdmanager Instance
		{
			get
			{
				if(instance == null)
					instance = new PRIDALINAdmanager();
				return instance;
			}
		}

		public void ShowAds(bool show)
		{
			adsShown = show;
			Debug.Log(show ? "Ads: on" : "Ads: off");
		}

		public void ShowBannerAd()
		{
			if(adsShown)
				Debug.Log("Ads: banner shown");
		}

		public void ShowInterstitial()
		{
			if(adsShown)
				Debug.Log("Ads: interstitial shown");
		}
	}
}
