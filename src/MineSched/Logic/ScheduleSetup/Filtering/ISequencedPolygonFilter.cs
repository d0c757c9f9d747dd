/*
 * Extends IScheduleItemFilter with an AcceptItem overload that takes a SequencedObject.
 */
using MineSched.Model;

namespace MineSched.Logic.ScheduleSetup.Filtering {
    public interface ISequencedPolygonFilter : IScheduleItemFilter {
        bool AcceptItem(SequencedObject sequenced);
    }
}
