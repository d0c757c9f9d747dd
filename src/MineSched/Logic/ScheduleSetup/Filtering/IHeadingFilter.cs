/*
 * A standalone filter with AcceptItem on a Heading; it does not derive from IScheduleItemFilter.
 */
using MineSched.Model.Development;

namespace MineSched.Logic.ScheduleSetup.Filtering {
    public interface IHeadingFilter {
        bool AcceptItem(Heading heading);
    }
}
