using GoogleMobileAds.Common;
namespace GoogleMobileAds.Api {
    /// Represents the ad's position on the screen.
    public enum AdPosition {
        /// Top center.
        Top,

        /// Bottom center.
        Bottom,

        /// Upper left of the device.
        TopLeft,

        /// Upper right of the device.
        TopRight,

        /// Lower left of the device.
        BottomLeft,

        /// Lower right of the device.
        BottomRight,

        /// Center
        Center
    }
}
