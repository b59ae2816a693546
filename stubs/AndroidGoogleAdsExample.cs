// Stand-in for the ad plug-in's script on the scenes' ADMOB object, an ad service that is not here:
// no ad is fetched or shown, it only keeps the state its calls imply.
using UnityEngine;

public class AndroidGoogleAdsExample : MonoBehaviour {
	public bool interstitialLoaded;
	/// <summary>
	/// How many interstitials were shown: a record for the host.
	/// </summary>
	public int interstitialsShown;
	public bool bannerCreated;
	public bool bannerVisible;

	public void LoadInterstitialAd () {
		interstitialLoaded = true;
	}

	/// <summary>
	/// Shows a loaded interstitial once; it has to be loaded again for the next show.
	/// </summary>
	public void ShowInterstitialAd () {
		if (interstitialLoaded) {
			interstitialLoaded = false;
			interstitialsShown++;
		}
	}

	public void CreateBannerUpperCneter () {
		bannerCreated = true;
		bannerVisible = true;
	}

	public void B1Hide () {
		bannerVisible = false;
	}

	public void B1Show () {
		bannerVisible = bannerCreated;
	}
}
