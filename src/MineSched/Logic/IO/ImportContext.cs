using MineSched.Util.Localization;

namespace MineSched.Logic.IO
{
    /// <summary>
    /// Chooses how imported data is read, according to the kind of source being imported.
    /// </summary>
    [NonLocalised]
    public enum ImportContext
    {
        /// <summary>
        /// The import is for an 5.1.4 scenario.
        /// </summary>
        Workbook51,

        /// <summary>
        /// The import is for an 6.1 development scenario.
        /// </summary>
        DevScenario61,

        /// <summary>
        /// The import is for an 6.1 centrelines.
        /// </summary>
        Centrelines61,
    }
}
