// A stand-in for the AdMob Android plugin: an ad service, not rebuilt. No ad is fetched or shown;
// each call is logged and answered, when the plugin's object next updates, with the event that
// the plugin would send.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AdMobAndroidAd { BANNER }

public enum AdMobAdPlacement { Top }

public static class AdMobAndroid {
	static bool interstitialReady;
	
	public static void init(string publisherId) {
		Debug.Log("AdMob: init " + publisherId);
	}
	
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) {
		Debug.Log("AdMob: createBanner " + type + " " + placement);
		AdMobAndroidManager.answer(AdMobAndroidManager.bannerReceived);
	}
	
	public static void requestInterstital(string unitId) {
		Debug.Log("AdMob: requestInterstital " + unitId);
		interstitialReady = true;
		AdMobAndroidManager.answer(AdMobAndroidManager.interstitialReceived);
	}
	
	// Shows the interstitial that a request loaded, once.
	public static void displayInterstital() {
		Debug.Log("AdMob: displayInterstital");
		if(!interstitialReady) return;
		interstitialReady = false;
		AdMobAndroidManager.answer(AdMobAndroidManager.interstitialShown);
	}
}

// The plugin's object in the scene that receives its answers and raises the events.
public class AdMobAndroidManager : MonoBehaviour {
#pragma warning disable 67 // the events of a user's tap on an ad or of a failed request
	public static event Action dismissingScreenEvent;
	public static event Action<string> failedToReceiveAdEvent;
	public static event Action leavingApplicationEvent;
	public static event Action presentingScreenEvent;
	public static event Action receivedAdEvent;
	public static event Action interstitialDismissingScreenEvent;
	public static event Action<string> interstitialFailedToReceiveAdEvent;
	public static event Action interstitialLeavingApplicationEvent;
	public static event Action interstitialPresentingScreenEvent;
	public static event Action interstitialReceivedAdEvent;
#pragma warning restore 67
	
	static readonly List<Action> answers = new List<Action>();
	
	internal static void answer(Action a) { answers.Add(a); }
	
	internal static void bannerReceived() { if(receivedAdEvent != null) receivedAdEvent(); }
	internal static void interstitialReceived() { if(interstitialReceivedAdEvent != null) interstitialReceivedAdEvent(); }
	
	internal static void interstitialShown() {
		if(interstitialPresentingScreenEvent != null) interstitialPresentingScreenEvent();
		if(interstitialDismissingScreenEvent != null) interstitialDismissingScreenEvent();
	}
	
	void Update () {
		Action[] now = answers.ToArray();
		answers.Clear();
		foreach(Action a in now) a();
	}
}
