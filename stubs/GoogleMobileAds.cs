// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), an ad service that is not rebuilt here.
// There is no network: a banner prints that it shows and that it is gone, an interstitial loads at once and
// prints when it is shown, which uses it up.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition { Top }

	public class BannerView {
		bool shown;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
		}

		public void LoadAd (AdRequest request) {
			shown = true;
			Console.WriteLine ("banner shows");
		}

		public void Destroy () {
			if (shown)
				Console.WriteLine ("banner gone");
			shown = false;
		}
	}

	public class InterstitialAd {
		bool loaded;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			loaded = false;
			Console.WriteLine ("interstitial shows");
		}
	}
}
