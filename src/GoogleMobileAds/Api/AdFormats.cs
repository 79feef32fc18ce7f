namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enum with the various Ad Positions supported by BannerView.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Members take implicit values 0–6 in this order, so inserting one shifts the later
        /// values.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    public enum NativeAdType
    {
        CustomTemplate
    }

    /// <summary>
    /// The declared gender of the request.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset Gender reads as Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
