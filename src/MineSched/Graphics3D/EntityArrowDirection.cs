namespace MineSched.Graphics3D
{
    /// <summary>
    /// Specifies the direction arrows will be rendered in relative to the line.
    /// </summary>
    [MineSched.Util.Localization.NonLocalised]
    public enum EntityArrowDirection
    {
        /// <summary>
        /// Arrows will point from the start point to the end point.
        /// </summary>
        Forward,

        /// <summary>
        /// Arrows will point from the end point to the start point.
        /// </summary>
        Backward,

        /// <summary>
        /// Arrows will point from the start point to the end point.
        /// </summary>
        In = Forward,

        /// <summary>
        /// Arrows will point from the end point to the start point.
        /// </summary>
        Out = Backward
    }
}
