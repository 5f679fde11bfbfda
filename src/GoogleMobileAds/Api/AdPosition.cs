namespace GoogleMobileAds.Api
{
    // The position at which banner ads will appear in the application.
    public enum AdPosition
    {
        // Banner will appear at the top of the screen.
        Top,

        // Banner will appear at the bottom of the screen.
        Bottom,

        // Banner will appear in the top left corner of the screen.
        TopLeft,

        // Banner will appear in the top right corner of the screen.
        TopRight,

        // Banner will appear in the bottom left corner of the screen.
        BottomLeft,

        // Banner will appear in the bottom right corner of the screen.
        BottomRight,

        // Banner will appear in the center of the screen.
        Center
    }
}
