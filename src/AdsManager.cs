/*
 * Keeps the game's one link to the ad network: starts it once, keeps an interstitial loaded, and
 * shows a banner at the top or the bottom centre of the screen, or hides it.
 */

public class AdsManager {

	private static AdsManager instance;
	private static AdBanner banner;
	private bool isStarted;

	public static AdsManager GetInstance(){
		if(instance == null){
			instance = new AdsManager();
		}
		return instance;
	}

	public void InitiateAds(){
		if(!isStarted){
			isStarted = true;
			AdNetwork.Start();
		}
	}

	public static void OnEnable(){
		AdNetwork.LoadInterstitial();
	}

	public static void ShowBannerAd(){
		showBanner(AdVerticalPosition.TOP);
	}

	public static void ShowBannerBC(){
		showBanner(AdVerticalPosition.BOTTOM);
	}

	public static void HideBannerAd(){
		if(banner != null){
			banner.Hide();
		}
	}

	public static void ShowAd(){
		AdNetwork.ShowInterstitial();
		AdNetwork.LoadInterstitial();
	}

	static void showBanner(AdVerticalPosition position){
		banner = AdNetwork.ShowBanner(AdSize.BANNER, AdHorizontalPosition.CENTER_HORIZONTAL, position);
	}
}
