using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;

namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGrouping
{
    /// <summary>
    /// Groups instances of <see cref="IPlaceOfWorkInPeriod"/> by an integer id.
    /// </summary>
    public interface IPlaceOfWorkGrouping<in TPlaceOfWorkInPeriod> where TPlaceOfWorkInPeriod : IPlaceOfWorkInPeriod
    {
        /// <summary>
        /// Places that return the same id fall in one group.
        /// </summary>
        int GetGroupingId(TPlaceOfWorkInPeriod value);
    }
}
