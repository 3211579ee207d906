using GoogleMobileAds.Api;
namespace GoogleMobileAds.Common {
    // Defines common interface for MobileAds client.
    public interface IMobileAdsClient {
        // Initializes the mobile ads SDK with the publisher's app_id.
        void Initialize(string appId);
    }
}
