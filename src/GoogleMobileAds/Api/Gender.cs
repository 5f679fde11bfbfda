namespace GoogleMobileAds.Api
{
    // User's gender.
    public enum Gender
    {
        // The user's gender is unknown.
        Unknown,

        // The user is male.
        Male,

        // The user is female.
        Female
    }
}
