/*
 * Loads a smart-size banner ad at the top of the screen when the object starts, and frees it when
 * the object is destroyed.
 */
using GoogleMobileAds.Api;
using UnityEngine;


public class Banner : MonoBehaviour {

	BannerView bannerView;

	void Start () {

		ShowBanner();

	}
	
	
	void Update () {
		
	}

	void OnDestroy () {
		// bannerView is only assigned in ShowBanner, which Start calls, so Start must have run
		// before this.
		bannerView.Destroy();
	}

void ShowBanner(){

		string AdUnitId = "ca-app-pub-0000000000000000/0000000000";

		AdRequest request = new AdRequest.Builder().Build();

		bannerView = new BannerView(AdUnitId, AdSize.SmartBanner, AdPosition.Top);



		bannerView.LoadAd (request);

	}
}
