// Stand-in for the Google Mobile Ads plug-in: there is no ad network here, so an ad loads at once,
// a banner is shown by printing it, and an interstitial prints that it is shown, then closes. Each
// prints when it is destroyed.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {

		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public enum AdSize { SmartBanner }

	public enum AdPosition { Top }

	public class BannerView {
		readonly string adUnitId;
		readonly AdSize adSize;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request) {
			Console.WriteLine("Banner " + adUnitId + " shown: " + adSize + " at " + position);
		}

		public void Destroy() {
			Console.WriteLine("Banner " + adUnitId + " destroyed");
		}
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Destroy() {
			Console.WriteLine("Interstitial " + adUnitId + " destroyed");
		}

		// The user closes it at once.
		public void Show() {
			Console.WriteLine("Interstitial " + adUnitId + " shown");
			if (OnAdClosed != null) {
				OnAdClosed(this, EventArgs.Empty);
			}
		}
	}
}
