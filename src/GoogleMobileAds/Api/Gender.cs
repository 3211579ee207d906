namespace GoogleMobileAds.Api {
    /// Represents the user's gender for demographic purposes.
    public enum Gender {
        /// The user's gender is unknown.
        Unknown,

        /// The user's gender is male.
        Male,

        /// The user's gender is female.
        Female
    }
}
