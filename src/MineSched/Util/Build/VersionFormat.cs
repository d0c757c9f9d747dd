namespace MineSched.Util.Build
{
    public enum VersionFormat
    {
        /// <summary>
        /// Every part of the version, e.g. "9.0.2514.0.release.1".
        /// </summary>
        Full,

        /// <summary>
        /// Major, minor, maintenance and revision only.
        /// </summary>
        JustFourNumbers,
    }
}
