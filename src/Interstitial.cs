/*
 * Requests an interstitial ad on Start, then on the first Update schedules showInterstitialAd for
 * three seconds later, which shows the ad only if loading has finished; the ad is destroyed with
 * the object.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;


public class Interstitial :  MonoBehaviour{

	bool hasShownAdOneTime = false;



	InterstitialAd interstitial;

	void Start () {

		RequestInterstitialAds ();

	}


	void Update () {
	// The flag makes the scheduling happen once per component; Invoke finds the method by its name
	// string, so renaming showInterstitialAd breaks it.
	if (hasShownAdOneTime == false) { 
			hasShownAdOneTime = true; 
			Invoke ("showInterstitialAd", 3.0f); } 

	}

	void OnDestroy () {
		interstitial.Destroy();
	}


public void showInterstitialAd(){

		// If the ad has not loaded within three seconds, nothing is shown and no retry is
		// scheduled.
		if (interstitial.IsLoaded()) { 
			interstitial.Show(); 
			Debug.Log("SHOW AD XXX"); 
			} 
}
	

	void RequestInterstitialAds()
    {
        string AdUnitId = "ca-app-pub-0000000000000000/0000000000";
        interstitial = new InterstitialAd(AdUnitId);
        AdRequest request = new AdRequest.Builder().Build();
 

 
        interstitial.OnAdClosed += Interstitial_OnAdClosed;
        interstitial.LoadAd(request);
		Debug.Log("AD LOADED XXX");

    }

    private void Interstitial_OnAdClosed(object sender, EventArgs e)
    {
    }
}
