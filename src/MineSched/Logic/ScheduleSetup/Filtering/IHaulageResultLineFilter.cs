/*
 * Extends IScheduleItemFilter with an AcceptItem overload that takes a HaulageResultLine.
 */
using MineSched.Model.Haulage;

namespace MineSched.Logic.ScheduleSetup.Filtering {
    public interface IHaulageResultLineFilter : IScheduleItemFilter {
        bool AcceptItem(HaulageResultLine haulResultLine);
    }
}
