// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). No ad network is reached: a video
// is ready at once, showing it prints one line, and it always ends Finished.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static void Show (string placementId, ShowOptions options = null) {
			Console.WriteLine ("Unity Ads: " + placementId + " shown");
			if (options != null && options.resultCallback != null) {
				options.resultCallback (ShowResult.Finished);
			}
		}
	}
}
