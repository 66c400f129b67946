/*
 * Sets up ads when the scene starts: it initialises the AdMobAndroid plugin, creates a top banner
 * if useAds is set, and requests an interstitial only if useInterstitial is set and alreadyshow is
 * still false. Start also subscribes handlers to the banner and interstitial events of
 * AdMobAndroidManager. Every handler logs, and the interstitial received handler also sets
 * alreadyshow. Other code can set the static showInterstitialAgain; the next Update with
 * useInterstitial on then shows the loaded interstitial and requests another.
 */
using UnityEngine;

public class AdmobManager : MonoBehaviour {
	/// <summary>
	/// Static, so once an interstitial has been received, Start on a later instance skips the first
	/// request.
	/// </summary>
	public static bool alreadyshow = false;
	public static bool showInterstitialAgain = false;
	
	public bool useAds = false;
	public bool useInterstitial = false;
	
	private int ctd = 0;
		
	void Start () {
		AdMobAndroid.init("ADMOB_PUBLISHER_ID");
		
		if(useAds)
			AdMobAndroid.createBanner(AdMobAndroidAd.BANNER, AdMobAdPlacement.Top);
		
		if(!alreadyshow && useInterstitial)
			AdMobAndroid.requestInterstital("ADMOB_INTERSTITIAL_ID");
		
		AdMobAndroidManager.dismissingScreenEvent += dismissingScreenEvent;
		AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
		AdMobAndroidManager.leavingApplicationEvent += leavingApplicationEvent;
		AdMobAndroidManager.presentingScreenEvent += presentingScreenEvent;
		AdMobAndroidManager.receivedAdEvent += receivedAdEvent;
		
		AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
		AdMobAndroidManager.interstitialLeavingApplicationEvent += interstitialLeavingApplicationEvent;
		AdMobAndroidManager.interstitialPresentingScreenEvent += interstitialPresentingScreenEvent;
		AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
	}

	void Update () {
		ctd++;
		
		if(showInterstitialAgain && useInterstitial) {
			// The flag is cleared first, so one setting of it shows one interstitial; a new one is
			// requested straight after showing.
			showInterstitialAgain = false;
			AdMobAndroid.displayInterstital();
			AdMobAndroid.requestInterstital("ADMOB_INTERSTITIAL_ID");
		}
	}
	
	void dismissingScreenEvent() {
		Debug.Log("dismissingScreenEvent");
	}

	void failedToReceiveAdEvent( string error ) {
		Debug.Log("failedToReceiveAdEvent: " + error);
	}

	void leavingApplicationEvent() {
		Debug.Log("leavingApplicationEvent");
	}

	void presentingScreenEvent() {
		Debug.Log("presentingScreenEvent");
	}

	void receivedAdEvent() {
		Debug.Log("receivedAdEvent");
	}
	
	void interstitialDismissingScreenEvent() {
		Debug.Log("interstitialDismissingScreenEvent");
	}

	void interstitialFailedToReceiveAdEvent( string error ) {
		Debug.Log("interstitialFailedToReceiveAdEvent: " + error);
	}

	void interstitialLeavingApplicationEvent() {
		Debug.Log("interstitialLeavingApplicationEvent");
	}

	void interstitialPresentingScreenEvent() {
		Debug.Log("interstitialPresentingScreenEvent");
	}

	void interstitialReceivedAdEvent() {
		Debug.Log("interstitialReceivedAdEvent");
		alreadyshow = true;
	}
}
