/*
 * Initialises AdsManager, then requests banner and other ads on each enable.
 */
using UnityEngine;

public class Show_Ads : MonoBehaviour {

	void OnEnable(){
		AdsManager.GetInstance ().InitiateAds ();
		AdsManager.OnEnable ();
		AdsManager.ShowBannerAd ();
		AdsManager.ShowBannerBC ();
		AdsManager.ShowAd ();
	}
}
