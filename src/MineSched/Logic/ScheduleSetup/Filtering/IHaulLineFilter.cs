/*
 * Extends IScheduleItemFilter with an AcceptItem overload that takes a HaulLine.
 */
using MineSched.Model.Haulage;

namespace MineSched.Logic.ScheduleSetup.Filtering {
    public interface IHaulLineFilter : IScheduleItemFilter {
        bool AcceptItem(HaulLine haulLine);
    }
}
