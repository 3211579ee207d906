// Stand-in for the AdMob SDK (GoogleMobileAds.Api) types that AdsManager and src/GoogleMobileAds
// use. No ad network is reached: an ad loads at once, and loading, showing, hiding and destroying
// each print one line.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView {
		readonly Enum position;

		/// <summary>
		/// The position is the game's own AdPosition (src/GoogleMobileAds/Api/AdPosition.cs).
		/// </summary>
		public BannerView (Enum position) {
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
			Console.WriteLine ("AdMob: banner loaded at " + position);
		}

		public void Show () {
			Console.WriteLine ("AdMob: banner shown at " + position);
		}

		public void Hide () {
			Console.WriteLine ("AdMob: banner hidden");
		}

		public void Destroy () {
			Console.WriteLine ("AdMob: banner destroyed");
		}
	}

	public class InterstitialAd {
		bool loaded;

		public void LoadAd (AdRequest request) {
			loaded = true;
			Console.WriteLine ("AdMob: interstitial loaded");
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			Console.WriteLine ("AdMob: interstitial shown");
		}
	}
}
