#region

using GoogleMobileAds.Common;

#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     Represents the desired banner ad position on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values run 0 to 5 in declaration order, so inserting a member shifts every member after
        /// it.
        /// </summary>
        Top,

        Bottom,

        TopLeft,

        TopRight,

        BottomLeft,

        BottomRight,
    }

    /// <summary>
    ///     Represents a gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset Gender reads as Unknown.
        /// </summary>
        Unknown,

        Male,

        Female,
    }
}

/// <summary>
///     Describes the sizes of the banner ad available for use.
/// </summary>
public enum BannerSizes
{
    // 320x50 Standard Banner for Phones and Tablets.
    Banner,

    // Screen width x 32|50|90 Smart Banner for Phones and Tablets.
    SmartBanner,
}
