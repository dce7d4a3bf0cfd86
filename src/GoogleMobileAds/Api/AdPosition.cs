namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the positioning of a banner ad within the app's screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Position ad at top center.
        /// </summary>
        Top, 

        /// <summary>
        /// Position ad at bottom center.
        /// </summary>
        Bottom,
        
        /// <summary>
        /// Position ad at top left.
        /// </summary>
        TopLeft,
        
        /// <summary>
        /// Postion ad at top right.
        /// </summary>
        TopRight,
        
        /// <summary>
        /// Position ad at bottom left.
        /// </summary>
        BottomLeft,
        
        /// <summary>
        /// Position ad at bottom right.
        /// </summary>
        BottomRight,
        
        /// <summary>
        /// Position ad at center of the screen.
        /// </summary>
        Center
    }
}
