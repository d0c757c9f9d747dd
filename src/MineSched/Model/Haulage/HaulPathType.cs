/*
 * Names the two haul path kinds, full and empty.
 */
using Localization = MineSched.Util.Localization;

namespace MineSched.Model.Haulage
{
    #region HaulPathType
    [Localization.NonLocalised()]
    public enum HaulPathType
    {
        Full,
        Empty
    }
    #endregion
}
