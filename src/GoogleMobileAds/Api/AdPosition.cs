namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Location on the screen where the ad has to be placed.
    /// </summary>
    public enum AdPosition
    {
        // Center of the screen horizontally and top of the screen vertically.
        Top = 0,
        // Center of the screen horizontally and bottom of the screen vertically.
        Bottom = 1,
        // Top-left corner of the screen.
        TopLeft = 2,
        // Top-right corner of the screen.
        TopRight = 3,
        // Bottom-left corner of the screen.
        BottomLeft = 4,
        // Bottom-right corner of the screen.
        BottomRight = 5
    }
}
