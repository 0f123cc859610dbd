namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies an advertisement's requested gender. Setting the ad's gender information may help
    /// AdMob better provide relevant ads to your users.
    /// </summary>
    public enum Gender
    {
        // Gender is unknown.
        Unknown = 0,
        // User is Male.
        Male = 1,
        // User is female.
        Female = 2
    }
}
