using GoogleMobileAds.Common;
namespace GoogleMobileAds.Api {
    /// Types of native ads.
    public enum NativeAdType {
        /// Native Ads with custom format.
        CustomTemplate
    }
}
