namespace MineSched.Graphics3D
{
    /// <summary>
    /// Specifies the appearance of any arrows rendered at each end of a line.
    /// </summary>
    [MineSched.Util.Localization.NonLocalised]
    public enum EntityArrowStyle
    {
        /// <summary>
        /// Draw a single head in the middle of the line.
        /// </summary>
        Centered,

        /// <summary>
        /// Draw multiple heads across the line.
        /// </summary>
        Multiple,

        /// <summary>
        /// Draw a single head at the end of the line.
        /// </summary>
        End,

        /// <summary>
        /// Draw a single head near the end of the line.
        /// </summary>
        NearEnd,

        /// <summary>
        /// Draw no arrow.
        /// </summary>
        None,

        /// <summary>
        /// Draw a single head at the end of the line.
        /// </summary>
        AtEnd = End,

        /// <summary>
        /// Draw no arrow.
        /// </summary>
        NoHead = None,

        /// <summary>
        /// Draw a single solid (three-dimensional) head at the end of the line.
        /// </summary>
        ThreeDHead
    }
}
