namespace MineSched.Graphics3D
{
    /// <summary>
    /// Specifies the coordinate space in which an area of the screen will be projected into.
    /// </summary>
    [MineSched.Util.Localization.NonLocalised]
    public enum CoordinateSpace
    {
        /// <summary>
        /// A coordinate space in which the area will project into the world space.
        /// </summary>
        World,

        /// <summary>
        /// A coordinate space in which the area will project into the space of the current local coordinate.
        /// </summary>
        Local
    }
}
