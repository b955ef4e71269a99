namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes the gender of the user for ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset Gender defaults to it.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    /// <summary> Represents the formats of a native ad. </summary>
    public enum NativeAdType
    {
        CustomTemplate = 0
    }
}
