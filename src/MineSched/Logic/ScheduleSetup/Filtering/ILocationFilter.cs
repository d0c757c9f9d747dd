/*
 * Extends IScheduleItemFilter with an AcceptItem overload that takes a LocationDefinition.
 */
using MineSched.Model;

namespace MineSched.Logic.ScheduleSetup.Filtering {
    public interface ILocationFilter : IScheduleItemFilter {
        bool AcceptItem(LocationDefinition locationDefinition);
    }
}
